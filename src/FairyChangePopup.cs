/*
 * Shows the attacker or healer fairies as a scrolling list of cells and marks with icons which
 * fairy skills are owned. DataSetting, given the fairy type, builds one cell per fairy from
 * DataManager and stacks the cells with CellRePosition. It then registers them with ListManager
 * under the matching list type and fills the skill icons; DisablePopup removes that same list type
 * again. DataUpdate redraws only the skill icons and relies on the eFairyType that DataSetting
 * stored.
 */
using UnityEngine;
using HDTextLanguage;
using System.Collections.Generic;


public class FairyChangePopup : HDPopup.PopupBase
{
    public UILabel TitleLabel;
    public UILabel TextLabel;
    public UILabel AbilityLabel;
    public UIPanel CellPanel;
    public GameObject CellObject;
    /// <summary>
    /// Cells built by the last DataSetting call, in DataManager's fairy order. It is null until
    /// DataSetting runs, and CellRePosition reads it.
    /// </summary>
    List<GameObject> CellObjectList;
    public DefineEnum.FairyType eFairyType;
    
    /// <summary>
    /// One slot per skill for fairies 1 to 5, filled at index minus one, so both arrays need at
    /// least five entries.
    /// </summary>
    public UISprite[] SkillSprite;
    public UILabel[] SkillLabel;

    public UILabel AbilityCommentLabel;
    public UILabel AbilityOnLabel;

    protected override void InitializePopup()
    {
        m_MeObject = gameObject;

        SetAppearAnimationType(DefineEnum.PopupAnimationType.Left);
    }

    protected override void CreateInit()
    {
        // Puts the cell panel above the popup's own panel in depth and render queue, so the
        // scrolled cells draw over it.
        CellPanel.depth = GetComponent<UIPanel>().depth + 1;
        CellPanel.startingRenderQueue = GetComponent<UIPanel>().startingRenderQueue + 20;

        // Pins the popup at y -287 in its parent while keeping its x.
        transform.localPosition = new Vector3(transform.localPosition.x, -287.0f, 0.0f);

        // The labels are looked up by localized text key once, when the popup is created.
        AbilityOnLabel.text = TextManager.instance.GetText("PetChangePopup_UseAbility");
        AbilityCommentLabel.text = TextManager.instance.GetText("PetChangePopup_Comment");
    }

    protected override void StartPopup()
    {
    }

    protected override void EnablePopup()
    {
    }

    protected override void DisablePopup()
    {
            // Removes the list that DataSetting registered. The same type test picks the key, so
            // add and delete use one list type.
            ListManager.GetInstance().deleteList(
               (eFairyType == DefineEnum.FairyType.Attaker ?
               DefineEnum.ListViewType.AttackerFairyChange :
               DefineEnum.ListViewType.HealerFairyChange));
    }

    protected override void UpdatePopup()
    {
    }

    protected override void LateUpdatePopup()
    {
    }

    /// <summary>
    /// 데이터 셋팅
    /// </summary>
    /// <param name="type">펫의 타입 (공격 / 힐)</param>
    public void DataSetting(DefineEnum.FairyType type)
    {
        // eFairyType is stored first because the cells, the ListManager key and the later
        // DataUpdate and DisablePopup calls all read it.
        eFairyType = type;
        switch (eFairyType)
        {
            case DefineEnum.FairyType.Attaker:
                TitleLabel.text = TextManager.instance.GetText("PetChangePopup_Title1");
                CellObjectList = new List<GameObject>();
                for (int i = 0; i < DataManager.instance.vAttackerFairyInfo.Count; i++)
                {
                    // Each cell is cloned from the template, given its type, index and this popup,
                    // then enabled.
                    GameObject temp = Instantiate(CellObject);
                    temp.GetComponent<FairyCellObject>().DataSetting(eFairyType, i, this);
                    temp.SetActive(true);
                    // Setting the parent keeps the world transform, so scale and local position
                    // are reset afterwards to sit inside the panel. CellRePosition later moves
                    // every cell except the first.
                    temp.transform.parent = CellPanel.transform;
                    temp.transform.localScale = Vector3.one;
                    temp.transform.localPosition = new Vector3(0, 0, 0);
                    // The width is 98% of 720 scaled by FixedRatio, truncated: a ratio of 1 gives
                    // 705.6, stored as 705.
                    temp.GetComponent<UIWidget>().width = (int)(720.0f * Util.instance.FixedRatio * 0.98f);
                    // Kept in fairy order, which both CellRePosition and ListManager receive.
                    CellObjectList.Add(temp);

                    // A fairy counts as owned when it is bought or in use. Owned fairies with a
                    // nonzero skill type get the coloured icon; a skill type of 0 leaves the slot
                    // as the prefab has it.
                    if(DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Purchase ||
                        DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            // The fairy index picks the slot and tier: fairies 1 to 3 share the
                            // first-tier icon and title, 4 gets the second and 5 the third. Fairy
                            // 0 and any fairy beyond 5 have no slot.
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle1");
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle2");
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle3");
                                    break;

                            }
                            
                        }
                    }
                    else
                    {
                        // Fairies neither bought nor in use get the gray icon but the same title.
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1_gray";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle1");
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2_gray";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle2");
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3_gray";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle3");
                                    break;

                            }

                        }
                    }
                }
                break;
            // Same build as the attacker branch, with healer data, healer icons and the fourth to
            // sixth titles.
            case DefineEnum.FairyType.Healer:
                TitleLabel.text = TextManager.instance.GetText("PetChangePopup_Title2");
                CellObjectList = new List<GameObject>();
                for (int i = 0; i < DataManager.instance.vHealerFairyInfo.Count; i++)
                {
                    GameObject temp = Instantiate(CellObject);
                    temp.GetComponent<FairyCellObject>().DataSetting(eFairyType, i, this);
                    temp.SetActive(true);
                    temp.transform.parent = CellPanel.transform;
                    temp.transform.localScale = Vector3.one;
                    temp.transform.localPosition = new Vector3(0, 0, 0);
                    temp.GetComponent<UIWidget>().width = (int)(720.0f * Util.instance.FixedRatio * 0.98f);
                    CellObjectList.Add(temp);

                    if (DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Purchase ||
                        DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle4");
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle5");
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle6");
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1_gray";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle4");
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2_gray";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle5");
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3_gray";
                                    SkillLabel[i - 1].text = TextManager.instance.GetText("PetAbilityTitle6");
                                    break;
                            }
                        }
                    }
                }
                break;
        }



        // ResetPosition returns the scroll view to its start before the new cells are stacked. The
        // list is then registered under the key that DisablePopup deletes.
        CellPanel.GetComponent<UIScrollView>().ResetPosition();
        CellRePosition();

        ListManager.GetInstance().addList((eFairyType == DefineEnum.FairyType.Attaker ?
            DefineEnum.ListViewType.AttackerFairyChange : 
            DefineEnum.ListViewType.HealerFairyChange), CellObjectList);

    }

    /// <summary>
    /// 착용중인 펫 리프레쉬
    /// </summary>
    public void DataUpdate()
    {
        // Recolours the skill icons with the same owned-or-gray rule as DataSetting but leaves the
        // labels and cells alone. It therefore suits a change of purchase state after the list is
        // built.
        switch (eFairyType)
        {
            case DefineEnum.FairyType.Attaker:
                for (int i = 0; i < DataManager.instance.vAttackerFairyInfo.Count; i++)
                {
                    if (DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Purchase ||
                        DataManager.instance.vAttackerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            // Same fairy-index-to-tier mapping as DataSetting: 1 to 3 give tier
                            // one, 4 tier two and 5 tier three.
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3";
                                    break;

                            }

                        }
                    }
                    else
                    {
                        if (DataManager.instance.vAttackerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_1_gray";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_2_gray";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyattackupgrade_3_gray";
                                    break;

                            }

                        }
                    }
                }
                break;
            // Healer branch of the same rule, using the healer icon set.
            case DefineEnum.FairyType.Healer:
                for (int i = 0; i < DataManager.instance.vHealerFairyInfo.Count; i++)
                {
                    if (DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Purchase ||
                        DataManager.instance.vHealerFairyInfo[i].ePurchaseState == DefineEnum.FairyState.Use)
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3";
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (DataManager.instance.vHealerFairyInfo[i].nFairySkillType != 0)
                        {
                            switch (i)
                            {
                                case 1:
                                case 2:
                                case 3:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_1_gray";
                                    break;
                                case 4:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_2_gray";
                                    break;
                                case 5:
                                    SkillSprite[i - 1].spriteName = "fairyhealupgrade_3_gray";
                                    break;
                            }
                        }
                    }
                }
                break;
        }
    }

    void CellRePosition()
    {
        // Stacks each cell under the previous one by half of each height plus an 8-unit gap,
        // measured between centres. With cells 100 high and the first at 0, the next ones sit at
        // -108 and -216.
        for (int i = 1; i < CellObjectList.Count; i++)
        {
            CellObjectList[i].transform.localPosition = 
                new Vector3(0, 
                    CellObjectList[i - 1].transform.localPosition.y - 
                    (CellObjectList[i - 1].GetComponent<UIWidget>().height * 0.5f) - 
                    ((CellObjectList[i].GetComponent<UIWidget>().height * 0.5f) + 8.0f), 
                    0);
        }
    }

}
