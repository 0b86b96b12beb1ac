/*
 * Shows a reward screen whose three labels come from fixed TextManager keys and never show the
 * amounts. A caller grants the rewards by passing them to RewardSetting, which only changes
 * DataManager state and does not touch the labels. Gold, four kinds of equipment material and
 * magic stones are handled.
 */
using UnityEngine;
using System.Collections.Generic;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;
using HDPopup;

public class HudleRewardPopup : PopupBase
{
    public UILabel TitleLabel;
    public UILabel RewardLabel;
    public UILabel TextLabel;



    /// <summary>
    /// Caches the tweens, panel and BackgroundPanel child for PopupBase's Scale2 appear animation.
    /// If no child named BackgroundPanel exists, FindChild yields null and the .gameObject access
    /// throws.
    /// </summary>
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

        TitleLabel.text = TextManager.instance.GetText("Popup_HudleTitle");
        RewardLabel.text = TextManager.instance.GetText("Popup_HudleMainText2");
        TextLabel.text = TextManager.instance.GetText("Popup_HudleMainText");
    }


    /// <summary>
    /// Applies each entry in list order. An empty list grants nothing, a null list throws, and
    /// reward types missing from the switch are skipped silently.
    /// </summary>
    public void RewardSetting(List<HudleRewardInfo> rewardInfo)
    {
        for(int i=0; i<rewardInfo.Count; i++)
        {
            switch(rewardInfo[i].eRewardType)
            {
                case HudleRewardType.Gold:
                    {
                        // Gold goes through StoreAndAchievAddGold, the same call PackagePopup uses
                        // for purchased gold.
                        DataManager.instance.StoreAndAchievAddGold(rewardInfo[i].eRewardValue);
                    }
                    break;
                case HudleRewardType.WeaponMaterial:
                    {
                        // AddDropItem's first argument selects the equipment slot: 0 weapon, 1
                        // armor, 2 shield, 3 helmet. PackagePopup uses the same mapping, so both
                        // must stay aligned.
                        DataManager.instance.AddDropItem(0, rewardInfo[i].eRewardValue);
                    }
                    break;
                case HudleRewardType.ArmorMaterial:
                    {
                        DataManager.instance.AddDropItem(1, rewardInfo[i].eRewardValue);
                    }
                    break;
                case HudleRewardType.ShieldMaterial:
                    {
                        DataManager.instance.AddDropItem(2, rewardInfo[i].eRewardValue);
                    }
                    break;
                case HudleRewardType.HelmetMaterial:
                    {
                        DataManager.instance.AddDropItem(3, rewardInfo[i].eRewardValue);
                    }
                    break;
                case HudleRewardType.MagicStone:
                    {
                        // Passes false as the second argument, where PackagePopup passes true to
                        // the same method.
                        DataManager.instance.AddMagicStone(rewardInfo[i].eRewardValue, false);
                    }
                    break;

            }
        }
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
        
    }


    protected override void LateUpdatePopup()
    {

    }


}
