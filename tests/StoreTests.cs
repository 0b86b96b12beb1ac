/*
 * Covers the store popups: the gold purchase and its closing ceremony, the jump to the store tab,
 * stage rewards, and package pricing, failure and grant. Package(index) builds a package holding
 * one content of each of twelve kinds. The tests fake billing through BillingService, listing
 * prices and approving or refusing purchases. They switch the language to choose between won and
 * dollar price labels.
 */
using System.Collections.Generic;
using DefineEnum;
using DefineStruct;
using HDPopup;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void Gold_purchase_adds_the_last_waves_gold_times_the_store_rate_and_closes_after_the_ceremony()
    {
        Prefabs.GoldBuyPopup();
        DataManager data = DataManager.instance;
        data.m_nLastPlayWave = 2;
        GoldBuyPopup popup = Create<GoldBuyPopup>(PopupType.GoldBuyPopup);

        // Under English the 23,000 gold is printed with a thousands separator.
        Assert.Equal("You got 23,000 gold!", popup.GoldLabel.text);
        // Gold and accumulated gold are checked only after 61 frames.
        EngineHost.RunFrames(61);
        Assert.Equal(23000, data.m_nGold);
        Assert.Equal(23000, data.m_nAccGold);
        // Clicking complete before the ceremony ends leaves the popup open. After 180 more frames
        // the back light has faded to alpha 0, the same click closes it, and no extra gold is
        // granted.
        popup.CompleteButtonClick();
        Assert.NotNull(Object.FindObjectOfType<GoldBuyPopup>());

        EngineHost.RunFrames(180);
        Assert.Equal(0f, popup.BackLight.GetComponent<UITexture>().alpha);
        popup.CompleteButtonClick();
        Assert.Null(Object.FindObjectOfType<GoldBuyPopup>());
        Assert.Equal(23000, data.m_nGold);

        data.m_nLastPlayWave = 9;
        // The expected value at wave 9 is written as the sum 75 + 150, which is 225.
        Assert.Equal(75 + 150, data.GetLastWaveTotalGold());
    }

    [Fact]
    public void Go_to_store_opens_the_store_tab_shows_the_tabs_and_closes_every_popup()
    {
        Prefabs.Popup<GotoStorePopup>();
        Prefabs.Popup<TextPopup>();
        var main = new GameObject("GameManager");
        GameManager gm = main.AddComponent<GameManager>();
        // All three store fields are components on one object; only the toggle's value is read
        // back.
        gm.StoreToggleObject = main.AddComponent<UIToggle>();
        gm.StoreScrollView = main.AddComponent<UIScrollView>();
        gm.StoreScrollGrid = main.AddComponent<UIReuseGrid>();
        // The flag is set beforehand so the test can show that the store jump clears it.
        DataManager.instance.m_bHideFlag = true;
        // A text popup is opened first to show that the jump closes every popup, not just its own.
        PopupManager.instance.CreateTextPopup("first", PopupAddType.Overlap);
        GotoStorePopup popup = Create<GotoStorePopup>(PopupType.GotoStorePopup);
        Assert.Equal("To the store", popup.GotoButtonLabel.text);

        popup.GotoStoreButtonClick();

        Assert.True(gm.StoreToggleObject.value);
        Assert.Equal(ActiveTabType.Store, DataManager.instance.m_eActiveTabType);
        Assert.False(DataManager.instance.m_bHideFlag);
        // The back-key check returning false goes with no popup remaining open, which the next
        // line also confirms for the text popup.
        Assert.False(PopupManager.instance.AndroidBackKeyPopupCheck());
        Assert.Null(Object.FindObjectOfType<TextPopup>());
    }

    [Fact]
    public void Each_stage_reward_kind_lands()
    {
        Prefabs.Popup<HudleRewardPopup>();
        DataManager data = DataManager.instance;
        HudleRewardPopup popup = Create<HudleRewardPopup>(PopupType.HudleRewardPopup);
        Assert.Equal("Stage reward", popup.TitleLabel.text);

        // One reward of each kind. The four material kinds land in m_vHeroItemData in the order
        // weapon, armor, shield, helmet, giving counts 1 to 4. Magic stone raises both the current
        // and the accumulated totals.
        popup.RewardSetting(new List<HudleRewardInfo>
        {
            new HudleRewardInfo { eRewardType = HudleRewardType.Gold, eRewardValue = 700 },
            new HudleRewardInfo { eRewardType = HudleRewardType.WeaponMaterial, eRewardValue = 1 },
            new HudleRewardInfo { eRewardType = HudleRewardType.ArmorMaterial, eRewardValue = 2 },
            new HudleRewardInfo { eRewardType = HudleRewardType.ShieldMaterial, eRewardValue = 3 },
            new HudleRewardInfo { eRewardType = HudleRewardType.HelmetMaterial, eRewardValue = 4 },
            new HudleRewardInfo { eRewardType = HudleRewardType.MagicStone, eRewardValue = 9 },
        });

        Assert.Equal(700, data.m_nGold);
        Assert.Equal(new[] { 1, 2, 3, 4 }, data.m_vHeroItemData.ConvertAll(item => item.nItemCount));
        Assert.Equal(9, data.m_nMagicStone);
        Assert.Equal(9, data.m_nAccMagicStone);
    }

    static PackageProductData Package(int index)
    {
        var contents = new List<PackageProductInfo>();
        // Kinds and values are parallel arrays, so value i belongs to kind i; for example,
        // GoldBuff gets 1800 and AutoFairyHealBuff gets 900.
        PackageProductType[] kinds =
        {
            PackageProductType.Gold, PackageProductType.GoldBuff, PackageProductType.MagicStone, PackageProductType.EquipWeapon,
            PackageProductType.EquipArmor, PackageProductType.EquipShield, PackageProductType.EquipHelmet, PackageProductType.CharacterLevelUp,
            PackageProductType.AttackFairy, PackageProductType.HealFairy, PackageProductType.AutoFairyAttackBuff, PackageProductType.AutoFairyHealBuff,
        };
        int[] values = { 50000, 1800, 100, 10, 20, 30, 40, 20, 4, 2, 600, 900 };
        for (int i = 0; i < kinds.Length; i++) contents.Add(new PackageProductInfo { eProductType = kinds[i], eProductValue = values[i] });
        return new PackageProductData { nPackageIndex = index, strPackageTitle = "Starter", strPackageLittleTitle = "For new heroes", PackageProductInfo = contents };
    }

    [Fact]
    public void Package_prices_come_in_won_under_Korean_from_the_store_or_in_dollars_as_a_fallback()
    {
        Prefabs.PackagePopup();
        SetLanguage("ko");
        PackagePopup popup = Create<PackagePopup>(PopupType.PackagePopup);
        popup.PackageSetting(Package(0));
        // Under Korean the KR labels show won with a thousands separator, and the old price is
        // wrapped in [s] strike tags.
        Assert.Equal("[s]17,940[/s]원", popup.PrevCostLabelKR.text);
        Assert.Equal("11,000원", popup.SaleCostLabelKR.text);
        Assert.True(popup.CostBackgroundKR.activeSelf);
        // Opening the package pauses the game; the paid test below shows a grant clearing the
        // pause.
        Assert.True(DataManager.instance.m_bGamePauseFlag);

        // Switching to English between two PackageSetting calls changes the same KR labels to
        // dollar prices with two decimals. The currency is therefore chosen on each call, not when
        // the popup is created.
        SetLanguage("en");
        popup.PackageSetting(Package(1));
        Assert.Equal("[s]43.18[/s]$", popup.PrevCostLabelKR.text);
        Assert.Equal("32.99$", popup.SaleCostLabelKR.text);
        // The literals 100, 50000 and 30 match the magic stone, gold and EquipShield values in
        // Package.
        Assert.Equal(string.Format(HDTextLanguage.TextManager.instance.GetText("Popup_PackageProductText"), 100, 50000, 30, DataManager.instance.GetPackageStatUpgradeCost()),
            popup.PackageCommentLabel.text);
        // 186 × 15 + 186 × 5 × 15 = 2,790 + 13,950 = 16,740.
        Assert.Equal(186 * 15 + 186 * 5 * 15, DataManager.instance.GetPackageStatUpgradeCost());
    }

    [Fact]
    public void Package_price_from_the_store_gets_a_backslash_before_a_won_sign()
    {
        Prefabs.PackagePopup();
        // Each product is listed under its lowercased enum name at $9.49, except PACKAGE_FAIRY_1,
        // which is given a won-sign price.
        foreach (Purchaser.IAPProduct product in System.Enum.GetValues(typeof(Purchaser.IAPProduct)))
            BillingService.ListProduct(product.ToString().ToLowerInvariant(), product == Purchaser.IAPProduct.PACKAGE_FAIRY_1 ? "\u20a93,000" : "$9.49");
        PackagePopup popup = Create<PackagePopup>(PopupType.PackagePopup);

        popup.PackageSetting(Package(2));
        // A price listed in the store goes to the non-KR label and shows CostBackground.
        Assert.True(popup.CostBackground.activeSelf);
        Assert.Equal("$9.49", popup.SaleCostLabel.text);

        PackageProductData fairies = Package(4);
        // Inserting an AttackFairy at the front changes the product sprite and the comment to
        // "Fairy No. 4". With the won price, the label gains a backslash before the sign.
        fairies.PackageProductInfo.Insert(0, new PackageProductInfo { eProductType = PackageProductType.AttackFairy, eProductValue = 4 });
        popup.PackageSetting(fairies);
        Assert.Equal("\\\u20a93,000", popup.SaleCostLabel.text);
        Assert.Equal("ui_package_19", popup.ProductSprite1.spriteName);
        Assert.Equal("Fairy No. 4", popup.PackageCommentLabel.text);
    }

    [Fact]
    public void Buying_unpaid_shows_the_failure_text_and_grants_nothing()
    {
        Prefabs.PackagePopup();
        Prefabs.Popup<TextPopup>();
        PackagePopup popup = Create<PackagePopup>(PopupType.PackagePopup);
        PackageProductData package = Package(0);
        popup.PackageSetting(package);

        // No approval is set, so the fake billing refuses the purchase and only the failure text
        // popup appears.
        popup.BuyPackage();

        Assert.Equal("The purchase failed.", Object.FindObjectOfType<TextPopup>().TextLabel.text);
        Assert.Equal(0, DataManager.instance.m_nGold);
        Assert.False(package.bPackageBuyFlag);
        // Both the store's buying flag and the indicator are expected to be cleared once the
        // failure is handled.
        Assert.False(HDStore.StoreManager.instance.m_bNowBuyFlag);
        Assert.False(Indicator.instance.m_bIndicatorFlag);
        Assert.NotNull(Object.FindObjectOfType<PackagePopup>());
    }

    [Fact]
    public void A_paid_package_grants_every_content_kind_marks_it_bought_and_unpauses()
    {
        Prefabs.PackagePopup();
        foreach (Purchaser.IAPProduct product in System.Enum.GetValues(typeof(Purchaser.IAPProduct)))
            BillingService.ListProduct(product.ToString().ToLowerInvariant(), "$9.49");
        // Approval lets BuyPackage finish within the call, since the checks follow it with no
        // frames run.
        BillingService.ApprovePurchasesForTest(true);
        DataManager data = DataManager.instance;
        PackagePopup popup = Create<PackagePopup>(PopupType.PackagePopup);
        PackageProductData package = Package(5);
        popup.PackageSetting(package);

        popup.BuyPackage();

        Assert.Equal(50000, data.m_nGold);
        // Buff times are stored by StoreBuffType index. The GoldBuff, AutoFairyAttackBuff and
        // AutoFairyHealBuff contents become the Gold, AutoSword and AutoHeal buffs.
        Assert.Equal(1800f, data.m_vStoreBuffData[(int)StoreBuffType.Gold].fTime);
        Assert.Equal(600f, data.m_vStoreBuffData[(int)StoreBuffType.AutoSword].fTime);
        Assert.Equal(900f, data.m_vStoreBuffData[(int)StoreBuffType.AutoHeal].fTime);
        Assert.Equal(100, data.m_nMagicStone);
        // Bought magic stone raises the current count but not the accumulated one, unlike the
        // stage reward above.
        Assert.Equal(0, data.m_nAccMagicStone);
        Assert.Equal(new[] { 10, 20, 30, 40 }, data.m_vHeroItemData.ConvertAll(item => item.nItemCount));
        // CharacterLevelUp 20 lifts attack, recovery and HP from 1 to 21.
        Assert.Equal(21, data.m_nHeroAttLevel);
        Assert.Equal(21, data.m_nHeroRecoveryLevel);
        Assert.Equal(1, data.m_nHeroHpLevel - 20);
        // The fairy values choose which entry is bought: AttackFairy 4 marks attacker entry 4 and
        // HealFairy 2 marks healer entry 2.
        Assert.Equal(FairyState.Purchase, data.vAttackerFairyInfo[4].ePurchaseState);
        Assert.Equal(FairyState.Purchase, data.vHealerFairyInfo[2].ePurchaseState);
        Assert.True(data.m_bChangeCharacterStatRefreshFlag);
        Assert.True(data.m_vNewButtonActive[GameNewButtonUIType.CHARACTER]);
        Assert.True(package.bPackageBuyFlag);
        // The grant also ends the pause, sets timeScale back to 1 and closes the popup.
        Assert.False(data.m_bGamePauseFlag);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Object.FindObjectOfType<PackagePopup>());
    }
}
