/*
 * Asks the player to confirm an equipment draw and charges its price. InitializePopup reads the
 * payment type chosen on PopupManager and writes the prompt with either the gold cost from
 * DataManager or the magic stone cost from CommonHeader. BuyEquipGamble reads the same type to
 * check the balance and deduct that cost.
 */
using UnityEngine;
using HDTextLanguage;

public class EquipBuyPopup : HDPopup.PopupBase
{

    public UILabel TextLabel;
    public UILabel OKLabel;
    public UILabel CancelLabel;

	protected override void InitializePopup()
    {
        m_MeObject = gameObject;        
        SetAppearAnimationType(DefineEnum.PopupAnimationType.Scale2);

        // Only the Gold and MagicStone payment types set the prompt; any other value leaves
        // TextLabel with the text the prefab already holds.
        switch (HDPopup.PopupManager.instance.eEquipmentBuymethod)
        {
            case DefineEnum.EquipmentBuyPaymentType.Gold:
                TextLabel.text = "엄청 비싼데 아이템 뽑을래 말래" + "\n" + "(골드 " + DataManager.instance.m_nBuyEquipCost + "원)";
                break;
            case DefineEnum.EquipmentBuyPaymentType.MagicStone:
                TextLabel.text = "엄청 비싼데 아이템 뽑을래 말래" + "\n" + "(마법석 " + CommonHeader.GetInstance().BuyEquipCostToMagicStone + "개)";
                break;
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
    /// 장비 뽑기 Func
    /// </summary>
    public void BuyEquipGamble()
    {
        switch (HDPopup.PopupManager.instance.eEquipmentBuymethod)
        {
            case DefineEnum.EquipmentBuyPaymentType.Gold:
                // A balance equal to the cost passes, so 500 gold against a cost of 500 is spent
                // down to 0. A shortfall only shows a text popup layered over this one and charges
                // nothing; the magic stone branch below follows the same rule.
                if (DataManager.instance.m_nGold >= DataManager.instance.m_nBuyEquipCost)
                {
                    DataManager.instance.UseGold(DataManager.instance.m_nBuyEquipCost);
                   
                }
                else
                { HDPopup.PopupManager.instance.CreateTextPopup("돈없으면 꺼져", DefineEnum.PopupAddType.Overlap); }
                break;
            case DefineEnum.EquipmentBuyPaymentType.MagicStone:
                if (DataManager.instance.m_nMagicStone >= CommonHeader.GetInstance().BuyEquipCostToMagicStone)
                {
                    DataManager.instance.UseMagicStone(CommonHeader.GetInstance().BuyEquipCostToMagicStone);   
                }
                else
                { HDPopup.PopupManager.instance.CreateTextPopup("돈없으면 꺼져", DefineEnum.PopupAddType.Overlap); }
                break;
        }
    }

}
