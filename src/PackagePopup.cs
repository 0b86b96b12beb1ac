/*
 * Sells a bundled in-app package. PackageSetting must run first: it pauses the game, stores the
 * PackageProductData that BuyPackage and PurchaseDelegator later read, and fills the price and
 * content labels. BuyPackage maps the package index to a Purchaser product and starts the
 * purchase, and PurchaseDelegator handles the result. On success PurchaseDelegator grants every
 * product through DataManager, marks the package bought and closes through ExitButton, which also
 * unpauses. A failed purchase shows a message and leaves the popup open and the game paused.
 * UpdatePopup spins BackLight every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;
using HDPopup;



public class PackagePopup : PopupBase
{
    public UISprite ProductSprite1;
    public UISprite ProductSprite2;
    public UISprite ProductSprite3;

    public UILabel TitleLabel;
    public UILabel PackageTitleLabel;
    public UILabel SaleCostLabel;
    public UILabel PackageCommentLabel;
    private PackageProductData PackageInfo;

    public UISprite LeftTopSprite;
    public GameObject CenterRebonSprite;

    public GameObject LowCostCommentSprite;
    public UILabel GetLabel;
    public GameObject BackLight;
    public UILabel LeftTopRebonLabel;

    public GameObject CostBackground;
    public GameObject CostBackgroundKR;
    public UILabel PrevCostLabelKR;
    public UILabel SaleCostLabelKR;
    /// <summary>
    /// Only the first character is used. PackageSetting compares it with the first character of the
    /// store's localized price.
    /// </summary>
    private string Korean = "\x20a9" + "1,000";



    protected override void InitializePopup()
    {
        m_MeObject = this.gameObject;
        m_TweenPosition = GetComponentInChildren<TweenPosition>();
        m_TweenRotation = GetComponentInChildren<TweenRotation>();
        m_TweenScale = GetComponentInChildren<TweenScale>();
        m_TweenAlpha = GetComponentInChildren<TweenAlpha>();
        m_Panel = GetComponent<UIPanel>();
        BackgroundObject = transform.FindChild("BackgroundPanel").gameObject;


        SetAppearAnimationType(PopupAnimationType.Scale2);

        GetLabel.text = TextManager.instance.GetText("Popup_PackageBuyButtonText");
        LeftTopRebonLabel.text = TextManager.instance.GetText("PackagePopup_LeftTopRebonText");
    }


    protected override void StartPopup()
    {
        
    }


    protected override void EnablePopup()
    {
        
    }


    protected override void DisablePopup()
    {
        
    }


    protected override void UpdatePopup()
    {
        // Rotates every frame on unscaled time, so the spin does not depend on Time.timeScale.
        BackLight.transform.Rotate(new Vector3(0, 0, -1 * 20 * Time.unscaledDeltaTime));
    }


    protected override void LateUpdatePopup()
    {

    }




    public void ExitButton()
    {
        // The only place that undoes the pause from PackageSetting; it runs on close and after a
        // successful purchase.
        DataManager.instance.GamePause(false);
        ClosePopup();
    }



    public void PurchaseDelegator(Purchaser.IAPProduct product, bool succeed) 
    {
        if(succeed)
        {
            // Each entry is applied by its type, with eProductValue passed as that call's numeric
            // argument. Types missing from the switch are skipped.
            for(int i=0; i<PackageInfo.PackageProductInfo.Count; i++)
            {
                switch(PackageInfo.PackageProductInfo[i].eProductType)
                {
                    case PackageProductType.Gold:
                            {
                                DataManager.instance.StoreAndAchievAddGold(PackageInfo.PackageProductInfo[i].eProductValue);
                            }
                        break;
                    case PackageProductType.GoldBuff:
                            {
                                DataManager.instance.UseBuffItem(StoreBuffType.Gold, PackageInfo.PackageProductInfo[i].eProductValue, false);
                            }
                        break;
                    case PackageProductType.EquipArmor:
                            {
                                // Slot indexes match HudleRewardPopup: 0 weapon, 1 armor, 2
                                // shield, 3 helmet.
                                DataManager.instance.AddDropItem(1, PackageInfo.PackageProductInfo[i].eProductValue);
                            }
                        break;
                    case PackageProductType.EquipHelmet:
                            {
                                DataManager.instance.AddDropItem(3, PackageInfo.PackageProductInfo[i].eProductValue);
                            }
                        break;
                    case PackageProductType.EquipShield:
                            {
                                DataManager.instance.AddDropItem(2, PackageInfo.PackageProductInfo[i].eProductValue);
                            }
                        break;
                    case PackageProductType.EquipWeapon:
                            {
                                DataManager.instance.AddDropItem(0, PackageInfo.PackageProductInfo[i].eProductValue);
                            }
                        break;
                    case PackageProductType.MagicStone:
                            {
                                DataManager.instance.AddMagicStone(PackageInfo.PackageProductInfo[i].eProductValue, true);
                            }
                        break;
                    case PackageProductType.CharacterLevelUp:
                            {
                                // Raises all six stats by the same value, then rechecks skill
                                // unlocks and rebuilds hero data. The two lists and the character
                                // new-button badge are refreshed afterwards so they read the new
                                // levels.
                                DataManager.instance.CharacterStatLevelUp(HeroStatType.Att, PackageInfo.PackageProductInfo[i].eProductValue);
                                DataManager.instance.CharacterStatLevelUp(HeroStatType.Def, PackageInfo.PackageProductInfo[i].eProductValue);
                                DataManager.instance.CharacterStatLevelUp(HeroStatType.Heal, PackageInfo.PackageProductInfo[i].eProductValue);
                                DataManager.instance.CharacterStatLevelUp(HeroStatType.Hp, PackageInfo.PackageProductInfo[i].eProductValue);
                                DataManager.instance.CharacterStatLevelUp(HeroStatType.CtPower, PackageInfo.PackageProductInfo[i].eProductValue);
                                DataManager.instance.CharacterStatLevelUp(HeroStatType.SwordAtt, PackageInfo.PackageProductInfo[i].eProductValue);
                                DataManager.instance.CheckSkillUnlock();
                                DataManager.instance.GameHeroDataInit(true);
                                ListManager.GetInstance().UpgradeAllCell(ListViewType.CharacterStatTab);
                                ListManager.GetInstance().UpgradeAllCell(ListViewType.SkillUnlockCheck);
                                DataManager.instance.SetNewButtonActive(GameNewButtonUIType.CHARACTER, DataManager.instance.isUpgradePossible());
                            }
                        break;

                    case PackageProductType.AttackFairy:
                        {
                            DataManager.instance.FairyBuy(FairyType.Attaker, PackageInfo.PackageProductInfo[i].eProductValue);
                        }
                        break;
                    case PackageProductType.HealFairy:
                        {
                            DataManager.instance.FairyBuy(FairyType.Healer, PackageInfo.PackageProductInfo[i].eProductValue);
                        }
                        break;
                    case PackageProductType.AutoFairyAttackBuff:
                        {
                            DataManager.instance.UseBuffItem(StoreBuffType.AutoSword, PackageInfo.PackageProductInfo[i].eProductValue, false);
                        }
                        break;
                    case PackageProductType.AutoFairyHealBuff:
                        {
                            DataManager.instance.UseBuffItem(StoreBuffType.AutoHeal, PackageInfo.PackageProductInfo[i].eProductValue, false);
                        }
                        break;
                }
            }
            // Runs once after all entries, on success only. bPackageBuyFlag is set before
            // ExitButton unpauses and closes the popup.
            ListManager.GetInstance().UpgradeAllCell(ListViewType.EquipmentAll);
            PackageInfo.bPackageBuyFlag = true;
            ExitButton();
        }
        else
        {
            // On failure nothing is granted; the popup stays open and the game stays paused so the
            // player can retry or exit.
            PopupManager.instance.CreateTextPopup(TextManager.instance.GetText("StoreCell_FailedText"), PopupAddType.Overlap);
        }
    }

    public void BuyPackage()
    {
        // The busy flag, indicator and purchase delegate are set up before BuyProduct is called.
        HDStore.StoreManager.instance.m_bNowBuyFlag = true;
        Indicator.instance.SetIndicator(true);
        HDStore.StoreManager.instance.SetPurchaseDelegate();
        // Indexes 4 and 5 have their own products; any other index is an offset from
        // PACKAGE_TRIAL_1, so index 2 gives the enum value two past it. PackageSetting repeats
        // this mapping for the price lookup, so both must change together.
        if (PackageInfo.nPackageIndex == 4)
            Purchaser.Instance.BuyProduct(Purchaser.IAPProduct.PACKAGE_FAIRY_1);
        else if (PackageInfo.nPackageIndex == 5)
            Purchaser.Instance.BuyProduct(Purchaser.IAPProduct.PACKAGE_EVENT_1);
        else
            Purchaser.Instance.BuyProduct((Purchaser.IAPProduct)((int)Purchaser.IAPProduct.PACKAGE_TRIAL_1 + PackageInfo.nPackageIndex));
    }

    public void PackageSetting(PackageProductData Data)
    {
        DataManager.instance.GamePause(true);

        // Kept for BuyPackage and PurchaseDelegator, which read it without a null check.
        PackageInfo = Data;

        TitleLabel.text = Data.strPackageTitle;
        PackageTitleLabel.text = Data.strPackageLittleTitle;

        StringBuilder sb = new StringBuilder();
        // On a Korean-language system the Android price tables are formatted with GoldFormat and
        // followed by the Common_Money text. The previous price is wrapped in NGUI [s] tags so it
        // renders struck through.
        if(Application.systemLanguage == SystemLanguage.Korean)
        {
            CostBackground.SetActive(false);
            CostBackgroundKR.SetActive(true);
            sb.Append("[s]");
            // The price tables are indexed by nPackageIndex, so each table needs an entry for
            // every package index in use.
            sb.Append(string.Format(CommonHeader.GetInstance().GoldFormat, CommonHeader.GetInstance().AndroidPackageSalePrevCost[Data.nPackageIndex]));
            sb.Append("[/s]");
            sb.Append(TextManager.instance.GetText("Common_Money"));
            PrevCostLabelKR.text = sb.ToString();
            sb.Remove(0, sb.Length);
            sb.Append(string.Format(CommonHeader.GetInstance().GoldFormat, CommonHeader.GetInstance().AndroidPackageSaleCost[Data.nPackageIndex]));
            sb.Append(TextManager.instance.GetText("Common_Money"));
            SaleCostLabelKR.text = sb.ToString();
        }
        else
        {
            CostBackground.SetActive(true);
            CostBackgroundKR.SetActive(false);
            // With an initialized store the label shows the store's localized price. A backslash
            // is prepended when the price's first character equals the first character of Korean.
            if(Purchaser.Instance.IsInitialized())
            {
                string koreaText = Korean.Substring(0,1);
                if(PackageInfo.nPackageIndex == 4)
                {
                    string getText = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1).Substring(0, 1);

                    if (string.Compare(getText, koreaText) == 0 )
                        SaleCostLabel.text = "\\" + Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1);
                    else
                        SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_FAIRY_1);
                }
                else if(PackageInfo.nPackageIndex == 5)
                {
                    string getText = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1).Substring(0, 1);

                    if (string.Compare(getText, koreaText) == 0)
                        SaleCostLabel.text = "\\" + Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1);
                    else
                        SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice(Purchaser.IAPProduct.PACKAGE_EVENT_1);
                }
                else
                {
                    string getText = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(Purchaser.IAPProduct.PACKAGE_TRIAL_1 + PackageInfo.nPackageIndex))
                                                            .Substring(0, 1);

                    if (string.Compare(getText, koreaText) == 0)
                        SaleCostLabel.text = "\\" + Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(Purchaser.IAPProduct.PACKAGE_TRIAL_1 + PackageInfo.nPackageIndex));
                    else
                        SaleCostLabel.text = Purchaser.Instance.GetLocalizePrice((Purchaser.IAPProduct)(Purchaser.IAPProduct.PACKAGE_TRIAL_1 + PackageInfo.nPackageIndex));
                }
                
            }
            else
            {
                // Without an initialized store the fallback uses the iOS price tables with a
                // trailing dollar sign, reusing the KR background and labels.
                CostBackground.SetActive(false);
                CostBackgroundKR.SetActive(true);
                sb.Append("[s]");
                sb.Append(CommonHeader.GetInstance().iOSPackageSalePrevCost[Data.nPackageIndex]);
                sb.Append("[/s]$");
                PrevCostLabelKR.text = sb.ToString();
                sb.Remove(0, sb.Length);
                sb.Append(CommonHeader.GetInstance().iOSPackageSaleCost[Data.nPackageIndex]);
                sb.Append("$");
                SaleCostLabelKR.text = sb.ToString();
                sb.Remove(0, sb.Length);
            }
        }
        
        // Empties the builder whichever price branch ran.
        sb.Remove(0, sb.Length);

        // Each case reads fixed positions in PackageProductInfo and throws if the list is shorter:
        // indexes 0 to 3 need three entries, index 4 needs one. Any index outside 0 to 5 leaves
        // the comment label and sprites unchanged.
        switch (Data.nPackageIndex)
        {
            case 0:
                {
                    // Indexes 0 to 3 share one format: entry 2, entry 0, entry 1 divided by 60
                    // with integer division (1800 gives 30, 90 gives 1), and DataManager's stat
                    // upgrade cost.
                    PackageCommentLabel.text = string.Format(TextManager.instance.GetText("Popup_PackageProductText"), 
                                                             Data.PackageProductInfo[2].eProductValue,
                                                             Data.PackageProductInfo[0].eProductValue,
                                                             Data.PackageProductInfo[1].eProductValue / 60,
                                                             DataManager.instance.GetPackageStatUpgradeCost());
                }
                break;
            case 1:
                {
                    PackageCommentLabel.text = string.Format(TextManager.instance.GetText("Popup_PackageProductText"), 
                                                             Data.PackageProductInfo[2].eProductValue,
                                                             Data.PackageProductInfo[0].eProductValue,
                                                             Data.PackageProductInfo[1].eProductValue / 60,
                                                             DataManager.instance.GetPackageStatUpgradeCost());
                }
                break;
            case 2:
                {
                    PackageCommentLabel.text = string.Format(TextManager.instance.GetText("Popup_PackageProductText"), 
                                                             Data.PackageProductInfo[2].eProductValue,
                                                             Data.PackageProductInfo[0].eProductValue,
                                                             Data.PackageProductInfo[1].eProductValue / 60,
                                                             DataManager.instance.GetPackageStatUpgradeCost());
                }
                break;
            case 3:
                {
                    PackageCommentLabel.text = string.Format(TextManager.instance.GetText("Popup_PackageProductText"),
                                                             Data.PackageProductInfo[2].eProductValue,
                                                             Data.PackageProductInfo[0].eProductValue,
                                                             Data.PackageProductInfo[1].eProductValue / 60,
                                                             DataManager.instance.GetPackageStatUpgradeCost());
                }
                break;
            case 4:
                {

                    // Index 4 swaps in its own three product sprites and uses a second text format
                    // filled only with entry 0.
                    ProductSprite1.spriteName = "ui_package_19";
                    ProductSprite2.spriteName = "ui_package_20";
                    ProductSprite3.spriteName = "ui_package_21";
                    PackageCommentLabel.text = string.Format(TextManager.instance.GetText("Popup_PackageProductText2"),
                                                             Data.PackageProductInfo[0].eProductValue);
                }
                break;
            case 5:
                {
                    // Index 5 shows no content text. It swaps the product and corner sprites,
                    // hides the centre ribbon and shows the low-cost comment sprite instead.
                    ProductSprite1.spriteName = "ui_packagepopup_2";
                    ProductSprite2.spriteName = "ui_packagepopup_3";
                    ProductSprite3.spriteName = "ui_packagepopup_1";

                    PackageCommentLabel.gameObject.SetActive(false);
                    LeftTopSprite.spriteName = "ui_packagepopup_5";
                    CenterRebonSprite.SetActive(false);
                    LowCostCommentSprite.SetActive(true);
                }
                break;
        }
    }
}
