/*
 * Tests the equipment popups: paying for a draw in gold or magic stones, the gamble popup that
 * offers to wear a stronger item or break down a weaker one, and the material roulette. Each test
 * first registers the prefabs it needs through Prefabs, then opens popups with Create by PopupType
 * and drives them through their button methods. DataManager fields are set before a popup opens,
 * because the popup reads them to build its text. Labels are checked by fragments of the displayed
 * text.
 */
using System.IO;
using System.Linq;
using DefineEnum;
using HDPopup;
using UnityEngine;
using Xunit;

public class EquipmentTests : GameTest
{
    [Fact]
    public void A_draw_is_charged_in_gold_or_magic_stones_down_to_zero()
    {
        Prefabs.Popup<EquipBuyPopup>();
        DataManager data = DataManager.instance;

        // Gold set to exactly the draw cost of 1000 is enough, and the purchase leaves 0.
        data.m_nGold = data.m_nBuyEquipCost;
        PopupManager.instance.eEquipmentBuymethod = EquipmentBuyPaymentType.Gold;
        EquipBuyPopup popup = Create<EquipBuyPopup>(PopupType.EquipBuyPopup);
        Assert.EndsWith("(골드 1000원)", popup.TextLabel.text);
        popup.BuyEquipGamble();
        Assert.Equal(0, data.m_nGold);

        // The magic stone price comes from CH.BuyEquipCostToMagicStone, also 1000 here, and paying
        // it leaves 0 stones.
        data.m_nMagicStone = data.CH.BuyEquipCostToMagicStone;
        PopupManager.instance.eEquipmentBuymethod = EquipmentBuyPaymentType.MagicStone;
        popup = Create<EquipBuyPopup>(PopupType.EquipBuyPopup);
        Assert.EndsWith("(마법석 1000개)", popup.TextLabel.text);
        popup.BuyEquipGamble();
        Assert.Equal(0, data.m_nMagicStone);
    }

    [Fact]
    public void A_draw_without_enough_gold_shows_the_text_popup_and_charges_nothing()
    {
        Prefabs.Popup<EquipBuyPopup>();
        Prefabs.Popup<TextPopup>();
        DataManager data = DataManager.instance;
        // Gold is one short at 999, so the draw opens the text popup with the refusal message and
        // leaves the gold untouched.
        data.m_nGold = data.m_nBuyEquipCost - 1;
        PopupManager.instance.eEquipmentBuymethod = EquipmentBuyPaymentType.Gold;

        Create<EquipBuyPopup>(PopupType.EquipBuyPopup).BuyEquipGamble();

        Assert.Equal("돈없으면 꺼져", Object.FindObjectOfType<TextPopup>().TextLabel.text);
        Assert.Equal(data.m_nBuyEquipCost - 1, data.m_nGold);
    }

    [Fact]
    public void A_stronger_item_offers_wear_and_useEquip_equips_it()
    {
        // The drawn item value 2 beats the empty slot, so the popup shows the wear button, hides
        // the break-down button, and useEquip puts 2 into storage and closes the popup.
        Prefabs.EquipGamblePopup(2);
        EquipGamblePopup popup = Create<EquipGamblePopup>(PopupType.EquipGamblePopup);

        Assert.Contains("착용하시겠습니까", popup.MentLabel.text);
        Assert.True(popup.UseButtonObject.activeSelf);
        Assert.False(popup.WasteOkButtonObject.activeSelf);

        popup.useEquip();
        Assert.Equal(2, DataManager.instance.m_vEquipStorage[popup.eType]);
        Assert.Null(Object.FindObjectOfType<EquipGamblePopup>());
    }

    [Fact]
    public void A_weaker_item_of_any_kind_goes_to_break_down_and_WasteOkButton_saves_and_flags()
    {
        // Every slot already holds 2 and the draw gives 0, so each type drawn is weaker. Up to 60
        // popups are opened until all four types appear, and only the first popup of each type is
        // kept.
        Prefabs.EquipGamblePopup(0);
        DataManager data = DataManager.instance;
        foreach (EquipmentType type in new[] { EquipmentType.Weapon, EquipmentType.Armor, EquipmentType.Shield, EquipmentType.Helmet })
            data.SetEquip(type, 2);
        data.m_bEquipStatRefreshFlag = false;

        var drawn = new System.Collections.Generic.Dictionary<EquipmentType, EquipGamblePopup>();
        int helmets = 0;
        for (int i = 0; i < 60 && drawn.Count < 4; i++)
        {
            EquipGamblePopup popup = Create<EquipGamblePopup>(PopupType.EquipGamblePopup);
            drawn.TryAdd(popup.eType, popup);
            if (popup.eType == EquipmentType.Helmet) helmets++;
        }
        Assert.Equal(4, drawn.Count);
        EquipGamblePopup helmet = drawn[EquipmentType.Helmet];
        // The first helmet moved the level from 1 to 2, so its text shows 1.5 before and 1.8 now.
        // The 1.8 is vHeroStat row 1, shown in a red colour tag.
        Assert.Contains("분해 전 : 기본 치명타 + 1.5", helmet.MentLabel.text);
        Assert.Contains("현재 : 기본 치명타 + [ff0000]1.8", helmet.MentLabel.text);
        // Each helmet draw raises the critical level by one. With 3 helmets drawn, the level goes
        // from 1 to 4.
        Assert.Equal(1 + helmets, data.m_nHeroCriticalLevel);
        Assert.Contains(" + 장비 치명타 120", helmet.MentLabel.text);
        Assert.True(helmet.WasteOkButtonObject.activeSelf);
        Assert.False(helmet.UseButtonObject.activeSelf);
        Assert.False(helmet.WasteButtonObject.activeSelf);
        Assert.Contains("기본 공격력 20", drawn[EquipmentType.Weapon].MentLabel.text);

        // Breaking down the helmet saves to the persistent file and raises both refresh flags. The
        // equipped helmet stays at 2.
        helmet.WasteOkButton();
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "RealSaveData.Data")));
        Assert.True(data.m_bEquipStatRefreshFlag);
        Assert.True(data.m_bChangeCharacterStatRefreshFlag);
        Assert.Equal(2, data.m_vEquipStorage[EquipmentType.Helmet]);
    }

    [Fact]
    public void The_material_roulette_awards_a_material_rolls_its_digits_and_closes_only_when_done()
    {
        Prefabs.EquipmentMaterialPopup();
        DataManager data = DataManager.instance;
        int[] before = data.m_vHeroItemData.Select(item => item.nItemCount).ToArray();
        EquipmentMaterialPopup popup = Create<EquipmentMaterialPopup>(PopupType.EquipmentMaterialPopup);
        // The popup's panel must be drawn at depth 11.
        Assert.Equal(11, popup.CellPanel.depth);

        popup.GambleMaterial();
        // Exactly one of the four material counts changes, by between the item's
        // nMaterialNeedCount and ten times it, minus one.
        int kind = Enumerable.Range(0, 4).Single(i => data.m_vHeroItemData[i].nItemCount != before[i]);
        int amount = data.m_vHeroItemData[kind].nItemCount - before[kind];
        int need = data.GetEquipToIndex(kind).nMaterialNeedCount;
        Assert.InRange(amount, need, need * 10 - 1);

        EngineHost.RunFrames(300);
        popup.GetMaterial();
        // The first GetMaterial leaves the popup open.
        Assert.NotNull(Object.FindObjectOfType<EquipmentMaterialPopup>());

        EngineHost.RunFrames(300);
        // After the digits stop rolling, each label holds one digit of the amount: 37 shows "7" in
        // label 0 and "3" in label 1.
        Assert.Equal((amount % 10).ToString(), popup.MaterialCountLabel[0].text);
        Assert.Equal((amount / 10).ToString(), popup.MaterialCountLabel[1].text);
        string[] names = { "weapon materials", "armor materials", "shield materials", "helmet materials" };
        Assert.Equal("You got " + amount + " " + names[kind] + ".", popup.GetLabel.text);
        // The second GetMaterial, once rolling is done, closes the popup.
        popup.GetMaterial();
        Assert.Null(Object.FindObjectOfType<EquipmentMaterialPopup>());
    }
}
