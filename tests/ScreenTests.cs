/*
 * Drives button animations and simple screens frame by frame through EngineHost. The button tests
 * send messages such as OnPress, OnDragOut and OnClick, then read localScale after a set number of
 * frames. The stat-button tests hold the press long enough to repeat upgrades and then check
 * level, gold and the level label. Screen<T> wires a script on an inactive object before
 * activating it. The ExamplePopup test checks that the popup's references point into the created
 * copy.
 */
using System.Linq;
using DefineEnum;
using HDPopup;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    /// <summary>
    /// The frames run first, so the value returned is the scale after them.
    /// </summary>
    static float ScaleAfter(GameObject button, int frames)
    {
        EngineHost.RunFrames(frames);
        return button.transform.localScale.x;
    }

    [Fact]
    public void A_press_shrinks_the_button_a_release_resets_it_and_a_click_bounces_it()
    {
        var button = new GameObject("Button");
        button.AddComponent<ButtonAnimationScript>();
        // One frame lets the new component start before any message is sent.
        EngineHost.RunFrame();

        button.SendMessage("OnPress", true);
        // Five frames are enough for the press to settle at 0.93.
        Assert.Equal(0.93f, ScaleAfter(button, 5), 3);
        // Dragging out snaps the scale straight back to 1 without running any frames, and dragging
        // back over shrinks it again.
        button.SendMessage("OnDragOut");
        Assert.Equal(1f, button.transform.localScale.x);
        button.SendMessage("OnDragOver");
        Assert.Equal(0.93f, ScaleAfter(button, 5), 3);

        button.SendMessage("OnPress", false);
        Assert.Equal(1f, button.transform.localScale.x);
        button.SendMessage("OnClick");
        // The scale is sampled after each of six frames and the largest value kept, because the
        // bounce peaks at 1.05 and falls back. Ten more frames then return it to exactly 1.
        float largest = Enumerable.Range(0, 6).Select(i => ScaleAfter(button, 1)).Max();
        Assert.Equal(1.05f, largest, 3);
        Assert.Equal(1f, ScaleAfter(button, 10));
    }

    static (StatUpButtonAnim, CharacterCellObject) StatButton()
    {
        // Builds an attack-stat cell with a level label and an upgrade button child whose
        // parentObject points back to the cell.
        var cellObject = new GameObject("AttackCell");
        CharacterCellObject cell = cellObject.AddComponent<CharacterCellObject>();
        cell.eStatType = HeroStatType.Att;
        cell.LevelLabel = TitleScene.Child<UILabel>(cellObject, "LevelLabel");
        StatUpButtonAnim button = TitleScene.Child<StatUpButtonAnim>(cellObject, "UpgradeButton");
        button.parentObject = cell;
        // One frame lets both components start before the test presses anything.
        EngineHost.RunFrame();
        return (button, cell);
    }

    [Fact]
    public void Holding_the_stat_button_for_a_second_past_wave_5_upgrades_twice()
    {
        var (button, cell) = StatButton();
        DataManager data = DataManager.instance;
        data.m_nGold = 1000;
        // Wave 6 is above 5; the next test shows that at wave 5 the same hold does nothing.
        data.m_nLastPlayWave = 6;

        button.gameObject.SendMessage("OnPress", true);
        Assert.Equal(0.93f, ScaleAfter(button.gameObject, 59), 3);
        button.gameObject.SendMessage("OnPress", false);
        // The level goes from 1 to 3, two upgrades costing 26 and then 52, so gold ends at 1000 −
        // 78 = 922 and the label reads "Lv.3".
        EngineHost.RunFrames(30);

        Assert.Equal(3, data.m_nHeroAttLevel);
        Assert.Equal(1000 - 26 - 52, data.m_nGold);
        Assert.Equal("Lv.3", cell.LevelLabel.text);
    }

    [Fact]
    public void Holding_the_stat_button_at_wave_5_or_without_gold_upgrades_nothing()
    {
        var (button, cell) = StatButton();
        DataManager data = DataManager.instance;
        data.m_nGold = 1000;
        // Exactly wave 5 upgrades nothing, so the hold needs a last wave strictly above 5.
        data.m_nLastPlayWave = 5;

        button.gameObject.SendMessage("OnPress", true);
        EngineHost.RunFrames(59);
        button.gameObject.SendMessage("OnPress", false);
        Assert.Equal(1, data.m_nHeroAttLevel);

        // 25 gold is one less than the 26 the first upgrade cost above, so a direct click leaves
        // both the level and the gold unchanged.
        data.m_nGold = 25;
        cell.UpgradeButtonClick();
        Assert.Equal(1, data.m_nHeroAttLevel);
        Assert.Equal(25, data.m_nGold);
    }

    static T Screen<T>() where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name);
        // Adding a component to an inactive object defers its Awake until SetActive(true), so the
        // fields Wire sets are already there when it runs.
        go.SetActive(false);
        T screen = go.AddComponent<T>();
        Prefabs.Wire(screen);
        go.SetActive(true);
        // One frame lets Start run so the labels are filled before they are read.
        EngineHost.RunFrame();
        return screen;
    }

    [Fact]
    public void Story_and_ending_screens_show_their_texts_and_fixed_lines()
    {
        Story9_1 story = Screen<Story9_1>();
        Assert.Equal("Story 9-1, line 1-1", story.Label2.text);
        Assert.Equal("......\n(Story 9-1, line 4)", story.Label5.text);
        Assert.Equal("Story 9-1, line 13", story.Label14.text);

        ending_1 ending = Screen<ending_1>();
        Assert.Equal("Ending 1, line 1", ending.Label1.text);
        Assert.Equal("!!!", ending.Label2.text);
        Assert.Equal("!!?", ending.Label6.text);
        Assert.Equal("Ending 1, line 5", ending.Label7.text);
    }

    [Fact]
    public void ExamplePopup_finds_its_tweens_panel_and_background_in_its_own_copy()
    {
        // Built by hand so the four tweens sit on a "Tweens" child. Assert.Same against the
        // created copy then shows that the popup's references point into the copy, not into the
        // prefab.
        GameObject prefab = EngineHost.CreatePrefab("Popup/ExamplePopup", "ExamplePopup");
        prefab.AddComponent<UIPanel>();
        GameObject tweens = TitleScene.Child<Transform>(prefab, "Tweens").gameObject;
        tweens.AddComponent<TweenPosition>();
        tweens.AddComponent<TweenRotation>();
        tweens.AddComponent<TweenScale>();
        tweens.AddComponent<TweenAlpha>();
        TitleScene.Child<Transform>(prefab, "BackgroundPanel");
        prefab.AddComponent<ExamplePopup>();

        ExamplePopup popup = Create<ExamplePopup>(PopupType.ExamplePopup);

        Assert.Same(popup.GetComponent<UIPanel>(), popup.m_Panel);
        Assert.Same(popup.gameObject, popup.m_MeObject);
        Assert.Same(popup.transform, popup.BackgroundObject.transform.parent);
        Transform copiedTweens = popup.transform.FindChild("Tweens");
        Assert.Same(copiedTweens.GetComponent<TweenPosition>(), popup.m_TweenPosition);
        Assert.Same(copiedTweens.GetComponent<TweenRotation>(), popup.m_TweenRotation);
        Assert.Same(copiedTweens.GetComponent<TweenScale>(), popup.m_TweenScale);
        Assert.Same(copiedTweens.GetComponent<TweenAlpha>(), popup.m_TweenAlpha);
    }
}
