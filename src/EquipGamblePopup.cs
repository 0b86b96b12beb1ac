/*
 * Draws a random piece of equipment and lets the player either wear it or break it down for a
 * permanent stat rise. InitializePopup picks the slot type, loads that item for m_nEquipIndex and
 * compares its ability with what the slot already gives. A better item gets a comparison text for
 * the use and waste buttons, and anything not better goes straight to the breakdown path. Breaking
 * down raises the hero stat at once in SetDeactivateMode, and WasteOkButton saves the data and
 * raises the refresh flags afterwards; useEquip instead equips the item through DataManager and
 * closes.
 */
using UnityEngine;
using HDTextLanguage;
using System.Text;

public class EquipGamblePopup : HDPopup.PopupBase
{
    public UILabel EquipName;
    public GameObject WasteOkButtonObject;
    public GameObject WasteButtonObject;
    public GameObject UseButtonObject;
    public UILabel UseButtonLabel;
    public UILabel WasteButtonLabel;
    public UILabel MentLabel;
    /// <summary>
    /// Item drawn in InitializePopup. SetDeactivateMode reads its name, so it must be loaded first.
    /// </summary>
    DefineStruct.EquipmentData GambleData;
    public DefineEnum.EquipmentType eType;
    /// <summary>
    /// Item index within the drawn slot type, read by InitializePopup and useEquip. Whatever value
    /// it holds when InitializePopup runs decides which item is drawn.
    /// </summary>
    public int m_nEquipIndex;

    protected override void InitializePopup()
    {
        m_MeObject = gameObject;
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        // Random.Range with int arguments excludes the upper bound, so any of the four
        // EquipmentType values (0 to 3) can be drawn.
        eType = (DefineEnum.EquipmentType)Random.Range(0, 4);
        // eType and m_nEquipIndex together pick the item's local data. eType is also kept for
        // useEquip and to choose which hero stat rises on breakdown.
        GambleData = DataManager.instance.GetEquipLocalData(eType, m_nEquipIndex);

        EquipName.text = GambleData.strName;
        
        // Only a strictly higher ability offers the item. With the slot currently giving 30, a
        // drawn 31 is offered, while a drawn 30 or lower is broken down at once with no choice.
        if(GambleData.nAbilityValue > DataManager.instance.GetEquipAbility((int)eType))
        {
            // The text shows the current slot ability, then the new value inside an NGUI colour
            // tag that the closing [-] ends.
            StringBuilder MentString = new StringBuilder();
            MentString.Append("축하합니다.\n\n");
            MentString.Append(GambleData.strName);
            MentString.Append("를 획득 하였습니다. \n 착용하시겠습니까? \n\n ");

            // Each slot type writes the same two-line before-and-after layout with its own stat
            // caption.
            switch (eType)
            {
                case DefineEnum.EquipmentType.Weapon:
                    MentString.Append("현재 : 공격력 + ");
                    MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                    MentString.Append("\n착용후 : 공격력 + [ff0000]");
                    MentString.Append(GambleData.nAbilityValue);
                    MentString.Append("[-]");
                    break;
                case DefineEnum.EquipmentType.Armor:
                    MentString.Append("현재 : 체력 + ");
                    MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                    MentString.Append("\n착용후 : 체력 + [ff0000]");
                    MentString.Append(GambleData.nAbilityValue);
                    MentString.Append("[-]");
                    break;
                case DefineEnum.EquipmentType.Shield:
                    MentString.Append("현재 : 방어력 + ");
                    MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                    MentString.Append("\n착용후 : 방어력 + [ff0000]");
                    MentString.Append(GambleData.nAbilityValue);
                    MentString.Append("[-]");
                    break;
                case DefineEnum.EquipmentType.Helmet:
                    MentString.Append("현재 : 치명타 + ");
                    MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                    MentString.Append("\n착용후 : 치명타 + [ff0000]");
                    MentString.Append(GambleData.nAbilityValue);
                    MentString.Append("[-]");
                    break;
            }
            MentLabel.text = MentString.ToString();
        }
        else
        {
            // The item is not better than the equipped one, so the breakdown runs right away and
            // the popup opens in the waste-confirm state.
            wasteEquip();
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

    /// <summary>
    /// Breaks the item down: raises the base stat of its kind by one level, and builds the text
    /// that shows that stat before and after, beside the equipped item's stat.
    /// </summary>
    void SetDeactivateMode()
    {
        
        StringBuilder MentString = new StringBuilder();
        MentString.Append("멋져요!\n\n");
        MentString.Append(GambleData.strName);

        // The stat rises between the before and after lines, so the after line shows the new value.
        switch (eType)
        {
            case DefineEnum.EquipmentType.Weapon:
                MentString.Append("를 분해하여 공격력이 영구적으로 상승했습니다.\n\n");
                MentString.Append("분해 전 : 기본 공격력 ");
                MentString.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Att));
                MentString.Append(" + 장비 공격력 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                // The level-up is applied here, before the player presses the confirm button, and
                // always by exactly one level. It reaches the save file only when WasteOkButton
                // runs.
                DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Att, 1);
                MentString.Append("\n현재 : 기본 공격력 + [ff0000]");
                MentString.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Att));
                MentString.Append("[-]");
                MentString.Append(" + 장비 공격력 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
            case DefineEnum.EquipmentType.Armor:
                MentString.Append("를 분해하여 체력이 영구적으로 상승했습니다.\n\n");
                MentString.Append("분해 전 : 기본 체력 ");
                MentString.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Hp));
                MentString.Append(" + 장비 체력 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Hp, 1);
                MentString.Append("\n현재 : 기본 체력 + [ff0000]");
                MentString.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Hp));
                MentString.Append("[-]");
                MentString.Append(" + 장비 체력 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
            case DefineEnum.EquipmentType.Shield:
                MentString.Append("를 분해하여 방어력이 영구적으로 상승했습니다.\n\n");
                MentString.Append("분해 전 : 기본 방어력 ");
                MentString.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Def));
                MentString.Append(" + 장비 방어력 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.Def, 1);
                MentString.Append("\n현재 : 기본 방어력 + [ff0000]");
                MentString.Append(DataManager.instance.GetHeroStatToLevel(DefineEnum.HeroStatType.Def));
                MentString.Append("[-]");
                MentString.Append(" + 장비 방어력 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
            case DefineEnum.EquipmentType.Helmet:
                MentString.Append("를 분해하여 치명타이 영구적으로 상승했습니다.\n\n");
                MentString.Append("분해 전 : 기본 치명타 + ");
                MentString.Append(DataManager.instance.GetHeroStatToLevel());
                MentString.Append(" + 장비 치명타 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                DataManager.instance.CharacterStatLevelUp(DefineEnum.HeroStatType.CtPower, 1);
                MentString.Append("\n현재 : 기본 치명타 + [ff0000]");
                MentString.Append(DataManager.instance.GetHeroStatToLevel());
                MentString.Append("[-]");
                MentString.Append(" + 장비 치명타 ");
                MentString.Append(DataManager.instance.GetEquipAbility((int)eType));
                break;
        }
      
        MentLabel.text = MentString.ToString();
    }
    
    public void useEquip()
    {
        // Equips by the same eType and m_nEquipIndex that InitializePopup used to load GambleData,
        // so neither may change between the draw and this button.
        DataManager.instance.SetEquip(eType, m_nEquipIndex);
        ClosePopup();
    }

    public void wasteEquip()
    {
        // The stat is raised first. The buttons then switch so that only the confirm button
        // remains and the item can no longer be worn.
        SetDeactivateMode();
        WasteOkButtonObject.SetActive(true);
        WasteButtonObject.SetActive(false);
        UseButtonObject.SetActive(false);
    }

    public void WasteOkButton()
    {
        // Persists the stat level-up done in SetDeactivateMode, then sets the equipment and
        // character stat refresh flags on DataManager before closing.
        DataManager.instance.SaveDataFile();
        DataManager.instance.m_bEquipStatRefreshFlag = true;
        DataManager.instance.m_bChangeCharacterStatRefreshFlag = true;
        ClosePopup();
    }
}
