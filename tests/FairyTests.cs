/*
 * Checks the fairy-change popup from start to finish. Purchase states are set in DataManager
 * before the popup is created. DataSetting then fills the title, the skill sprites and labels, and
 * the list cells for one fairy type. A purchase followed by DataUpdate refreshes the sprites, and
 * closing the popup removes its list from ListManager. The healer test follows the same steps with
 * the healer data and its own list type.
 */
using System.Linq;
using DefineEnum;
using HDPopup;
using UnityEngine;
using Xunit;

public class FairyTests : GameTest
{
    [Fact]
    public void The_fairy_list_shows_owned_skills_coloured_others_gray_and_follows_purchases()
    {
        Prefabs.FairyChangePopup();
        DataManager data = DataManager.instance;
        // The states must be in place before DataSetting, which is when the expected sprite names
        // are checked. Three attacker entries are marked owned, one of them in use, and the
        // sprites below show three coloured skills and two gray ones.
        data.vAttackerFairyInfo[1].ePurchaseState = FairyState.Purchase;
        data.vAttackerFairyInfo[2].ePurchaseState = FairyState.Purchase;
        data.vAttackerFairyInfo[3].ePurchaseState = FairyState.Use;

        FairyChangePopup popup = Create<FairyChangePopup>(PopupType.FairyChangePopup);
        // Depth 11 and queue 3020 follow from the depth of 10 that Prefabs.Popup gives the popup
        // panel, with the cell panel one step above it.
        Assert.Equal(11, popup.CellPanel.depth);
        Assert.Equal(3020, popup.CellPanel.startingRenderQueue);
        Assert.Equal(-287f, popup.transform.localPosition.y);
        Assert.Equal("Active ability", popup.AbilityOnLabel.text);

        popup.DataSetting(FairyType.Attaker);
        Assert.Equal("Attack fairies", popup.TitleLabel.text);
        Assert.Equal(new[] { "fairyattackupgrade_1", "fairyattackupgrade_1", "fairyattackupgrade_1", "fairyattackupgrade_2_gray", "fairyattackupgrade_3_gray" },
            popup.SkillSprite.Select(s => s.spriteName));
        Assert.Equal("Critical up", popup.SkillLabel[3].text);

        var cells = ListManager.GetInstance().m_vListData[ListViewType.AttackerFairyChange];
        Assert.Equal(6, cells.Count);
        // Cells are spaced 108 apart starting at zero, so the sixth cell sits at 5 × -108 = -540.
        Assert.Equal(new[] { 0f, -108f, -216f, -324f, -432f, -540f }, cells.Select(c => c.transform.localPosition.y));
        Assert.All(cells, c => Assert.Equal(705, c.GetComponent<UIWidget>().width));
        Assert.All(cells, c => Assert.Same(popup.CellPanel.transform, c.transform.parent));
        // Cell 4 holding fairy index 4 shows that each cell's index matches its position in the
        // list.
        Assert.Equal(4, cells[4].GetComponent<FairyCellObject>().m_nFairyIndex);

        // After entry 4 is bought, the fourth sprite turns coloured and the fifth stays gray. This
        // shows that DataUpdate reads the purchase state again rather than keeping what
        // DataSetting drew.
        data.FairyBuy(FairyType.Attaker, 4);
        popup.DataUpdate();
        Assert.Equal("fairyattackupgrade_2", popup.SkillSprite[3].spriteName);
        Assert.Equal("fairyattackupgrade_3_gray", popup.SkillSprite[4].spriteName);

        popup.ClosePopup();
        // Closing the popup must drop the list entry, or the next popup of this type would find
        // the old cells registered.
        Assert.False(ListManager.GetInstance().m_vListData.ContainsKey(ListViewType.AttackerFairyChange));
    }

    [Fact]
    public void The_healer_list_registers_under_its_own_type()
    {
        Prefabs.FairyChangePopup();
        // Only healer entry 5 is owned, so the first skill is expected gray and the last coloured.
        DataManager.instance.vHealerFairyInfo[5].ePurchaseState = FairyState.Purchase;

        FairyChangePopup popup = Create<FairyChangePopup>(PopupType.FairyChangePopup);
        popup.DataSetting(FairyType.Healer);

        Assert.Equal("Healing fairies", popup.TitleLabel.text);
        Assert.Equal("fairyhealupgrade_1_gray", popup.SkillSprite[0].spriteName);
        Assert.Equal("fairyhealupgrade_3", popup.SkillSprite[4].spriteName);
        Assert.Equal(6, ListManager.GetInstance().m_vListData[ListViewType.HealerFairyChange].Count);
        popup.ClosePopup();
        Assert.False(ListManager.GetInstance().m_vListData.ContainsKey(ListViewType.HealerFairyChange));
    }
}
