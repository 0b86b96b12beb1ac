/*
 * Exercises the title scene that TitleScene.Build creates. After the start-up frames it checks
 * localized labels and sprite layout, sign-in, push-token registration and the scheduled reminder,
 * then the touch-to-start flow. The back-key tests press Escape through EngineHost to open the
 * exit popup and use its buttons. The last test checks that the crash-reporting starter runs once
 * and removes itself.
 */
using System.Linq;
using HDTextLanguage;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void Title_signs_in_registers_the_token_schedules_a_reminder_and_touch_loads_Main_once()
    {
        TitleManager title = TitleScene.Build();
        // Two frames are enough for sign-in, token registration and the reminder to be in place.
        EngineHost.RunFrames(2);

        Assert.Equal("Quit game", title.WarningMessageLabel.text);
        Assert.Equal(650, title.TitleSprite.width);
        Assert.Equal(390, title.TitleSprite.height);
        Assert.Equal(390f, title.TitleSprite.transform.localPosition.y);
        Assert.Equal(360, title.TouchSprite.width);
        Assert.Equal(-390f, title.TouchSprite.transform.localPosition.y);
        Assert.True(DataManager.instance.bSignFlag);
        // The token reaches the server exactly once and equals the messaging service's
        // registration id.
        Assert.Equal(new[] { DataManager.instance.m_strToken }, GameServer.PushTokens);
        Assert.Equal(SA_Singleton<GoogleCloudMessageService>.Instance.registrationId, DataManager.instance.m_strToken);
        LocalNotificationTemplate reminder = Assert.Single(SA_Singleton<AndroidNotificationManager>.Instance.Scheduled);
        // A single reminder is scheduled 86,400 seconds (24 hours) ahead, and its message is one
        // of the three localized texts.
        Assert.Equal(86400, reminder.DelaySeconds);
        Assert.Equal("Hero's Day", reminder.Title);
        Assert.Contains(reminder.Message, new[] { 0, 1, 2 }.Select(i => TextManager.instance.GetText("LocalNotification_" + i)));

        Assert.True(title.ButtonSprite.activeSelf);
        Assert.True(title.ButtonCollider.activeSelf);
        Vector3 before = title.ButtonSprite.transform.localScale;
        EngineHost.RunFrames(10);
        // The touch button's scale grows over ten frames, so it is animating by itself.
        Assert.True(title.ButtonSprite.transform.localScale.x > before.x);

        // Two quick touches, then a third after five frames, still load Main only once; the
        // indicator is up after the touches.
        title.TouchNextScene();
        title.TouchNextScene();
        Assert.True(Indicator.instance.m_bIndicatorFlag);
        EngineHost.RunFrames(5);
        title.TouchNextScene();
        EngineHost.RunFrames(5);

        Assert.Equal(new[] { "Main" }, EngineHost.LoadedScenes);
    }

    [Fact]
    public void Under_Korean_the_scene_sprites_keep_their_size_and_are_placed()
    {
        SetLanguage("ko");
        TitleManager title = TitleScene.Build();
        EngineHost.RunFrames(1);

        Assert.Equal("게임 종료", title.WarningMessageLabel.text);
        // Under Korean, TitleSprite has no sprite2D and is 520 wide, yet both sprites keep the
        // same vertical positions as under English.
        Assert.Null(title.TitleSprite.sprite2D);
        Assert.Equal(520, title.TitleSprite.width);
        Assert.Equal(390f, title.TitleSprite.transform.localPosition.y);
        Assert.Equal(-390f, title.TouchSprite.transform.localPosition.y);
    }

    [Fact]
    public void Back_key_opens_one_exit_popup_and_cancel_closes_it_and_unpauses()
    {
        TitleScene.RegisterExitPopup();
        TitleScene.Build();
        EngineHost.RunFrames(1);

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame();
        ExitPopup popup = Object.FindObjectOfType<ExitPopup>();
        Assert.NotNull(popup);
        Assert.Equal("Do you want to quit the game?", popup.ExitTextLabel.text);
        Assert.Equal("Exit", popup.ExitButtonLabel.text);
        Assert.Equal("Cancel", popup.ExitCancelLabel.text);

        // A second Escape while the popup is open does not add another one; a single cancel leaves
        // none behind.
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame();
        // The game is paused just before cancel, to show that cancel unpauses it and restores
        // timeScale to 1.
        DataManager.instance.GamePause(true);
        popup.CancelButtonClick();

        Assert.Null(Object.FindObjectOfType<ExitPopup>());
        Assert.False(DataManager.instance.m_bGamePauseFlag);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Back_key_is_ignored_while_the_indicator_is_up_and_OK_quits()
    {
        TitleScene.RegisterExitPopup();
        TitleScene.Build();
        EngineHost.RunFrames(1);

        // While the indicator is up, Escape is ignored. Once it is cleared, the next Escape opens
        // the popup, whose OK asks the host to quit.
        Indicator.instance.SetIndicator(true);
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame();
        Assert.Null(Object.FindObjectOfType<ExitPopup>());

        Indicator.instance.SetIndicator(false);
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.RunFrame();
        Object.FindObjectOfType<ExitPopup>().OKButtonClick();
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void Crittercism_starts_crash_reporting_once_and_removes_itself()
    {
        var holder = new GameObject("Crittercism");
        holder.AddComponent<Crittercism>();
        // After two frames, InitCount 1 shows that reporting started once. The component removes
        // itself while its object stays active.
        EngineHost.RunFrames(2);

        Assert.Equal(1, CrittercismAndroid.InitCount);
        Assert.Equal("Development", CrittercismAndroid.VersionName);
        Assert.Null(holder.GetComponent<Crittercism>());
        Assert.True(holder.activeInHierarchy);
    }
}
