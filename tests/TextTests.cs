/*
 * Checks that TextManager chooses its table by the system language. Texts are added under country
 * codes, LoadText reads the current culture to choose one, and GetText returns an empty string for
 * an unknown key.
 */
using DefineEnum;
using HDTextLanguage;
using Xunit;

public class TextTests : GameTest
{
    [Fact]
    public void LoadText_serves_the_system_language_and_unknown_keys_give_empty()
    {
        SetLanguage("ko");
        TextManager.instance.AddText(HDCountryCode.KR, "Greeting", "안녕하세요");
        TextManager.instance.AddText(HDCountryCode.US, "Greeting", "Hello");
        TextManager.instance.LoadText();
        Assert.Equal("안녕하세요", TextManager.instance.GetText("Greeting"));
        Assert.Equal("", TextManager.instance.GetText("NoSuchKey"));

        SetLanguage("en");
        // Reset clears the loaded table, so the texts are added again and LoadText runs anew under
        // English, this time serving the US text.
        TextManager.instance.Reset();
        TextManager.instance.AddText(HDCountryCode.KR, "Greeting", "안녕하세요");
        TextManager.instance.AddText(HDCountryCode.US, "Greeting", "Hello");
        TextManager.instance.LoadText();
        Assert.Equal("Hello", TextManager.instance.GetText("Greeting"));
    }
}
