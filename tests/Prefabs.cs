using HDPopup;
using UnityEngine;
using static TitleScene;

/// <summary>The popups' prefabs, built in code as the prefabs hold them.</summary>
public static partial class Prefabs
{
    static GameObject Popup(string name)
    {
        GameObject prefab = EngineHost.CreatePrefab("Popup/" + name, name);
        prefab.AddComponent<UIPanel>().depth = 10;
        return prefab;
    }

    public static void TextPopup()
    {
        TextPopup popup = Popup("TextPopup").AddComponent<TextPopup>();
        popup.TextLabel = Child<UILabel>(popup.gameObject, "TextLabel");
        popup.CloseLabel = Child<UILabel>(popup.gameObject, "CloseLabel");
    }

    public static void EquipBuyPopup()
    {
        EquipBuyPopup popup = Popup("EquipBuyPopup").AddComponent<EquipBuyPopup>();
        popup.TextLabel = Child<UILabel>(popup.gameObject, "TextLabel");
        popup.OKLabel = Child<UILabel>(popup.gameObject, "OKLabel");
        popup.CancelLabel = Child<UILabel>(popup.gameObject, "CancelLabel");
    }

    public static void EquipGamblePopup(int equipIndex)
    {
        EquipGamblePopup popup = Popup("EquipGamblePopup").AddComponent<EquipGamblePopup>();
        popup.m_nEquipIndex = equipIndex;
        popup.EquipName = Child<UILabel>(popup.gameObject, "EquipName");
        popup.MentLabel = Child<UILabel>(popup.gameObject, "MentLabel");
        popup.UseButtonObject = Child<Transform>(popup.gameObject, "UseButton").gameObject;
        popup.UseButtonLabel = Child<UILabel>(popup.UseButtonObject, "Label");
        popup.WasteButtonObject = Child<Transform>(popup.gameObject, "WasteButton").gameObject;
        popup.WasteButtonLabel = Child<UILabel>(popup.WasteButtonObject, "Label");
        popup.WasteOkButtonObject = Child<Transform>(popup.gameObject, "WasteOkButton").gameObject;
        popup.WasteOkButtonObject.SetActive(false);
    }

    public static void EquipmentMaterialPopup()
    {
        EquipmentMaterialPopup popup = Popup("EquipmentMaterialPopup").AddComponent<EquipmentMaterialPopup>();
        popup.EquipBackgroundSprite = Child<UISprite>(popup.gameObject, "Background");
        popup.EquipBackgroundSprite.width = 300;
        popup.GetLabel = Child<UILabel>(popup.gameObject, "GetLabel");
        popup.CellPanel = Child<UIPanel>(popup.gameObject, "CellPanel");
        popup.EquipmentMaterialSprites = new UISprite[4];
        popup.EquipmentMaterialsTransform = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            popup.EquipmentMaterialSprites[i] = Child<UISprite>(popup.CellPanel.gameObject, "Material" + i);
            popup.EquipmentMaterialSprites[i].height = 132;
            popup.EquipmentMaterialsTransform[i] = popup.EquipmentMaterialSprites[i].transform;
        }
        popup.MaterialCountLabel = new UILabel[6];
        for (int i = 0; i < 6; i++) popup.MaterialCountLabel[i] = Child<UILabel>(popup.gameObject, "Count" + i);
    }
}

public static partial class Prefabs
{
    public static void FairyChangePopup()
    {
        GameObject cell = EngineHost.CreatePrefab("Cell/FairyCell", "FairyCell");
        cell.AddComponent<UIWidget>().height = 100;
        cell.AddComponent<FairyCellObject>();

        GameObject prefab = EngineHost.CreatePrefab("Popup/FairyChangePopup", "FairyChangePopup");
        UIPanel panel = prefab.AddComponent<UIPanel>();
        panel.depth = 10;
        FairyChangePopup popup = prefab.AddComponent<FairyChangePopup>();
        popup.CellObject = cell;
        popup.TitleLabel = Child<UILabel>(prefab, "TitleLabel");
        popup.TextLabel = Child<UILabel>(prefab, "TextLabel");
        popup.AbilityLabel = Child<UILabel>(prefab, "AbilityLabel");
        popup.AbilityCommentLabel = Child<UILabel>(prefab, "AbilityCommentLabel");
        popup.AbilityOnLabel = Child<UILabel>(prefab, "AbilityOnLabel");
        popup.CellPanel = Child<UIPanel>(prefab, "CellPanel");
        popup.CellPanel.gameObject.AddComponent<UIScrollView>();
        popup.SkillSprite = new UISprite[5];
        popup.SkillLabel = new UILabel[5];
        for (int i = 0; i < 5; i++)
        {
            popup.SkillSprite[i] = Child<UISprite>(prefab, "SkillSprite" + i);
            popup.SkillLabel[i] = Child<UILabel>(prefab, "SkillLabel" + i);
        }
    }
}

public static partial class Prefabs
{
    /// <summary>A popup prefab with the tweens and the BackgroundPanel child the store popups look up.</summary>
    static T StorePopup<T>(string name) where T : PopupBase
    {
        GameObject prefab = Popup(name);
        Child<TweenScale>(prefab, "Tween");
        Child<Transform>(prefab, "BackgroundPanel");
        return prefab.AddComponent<T>();
    }

    public static void GoldBuyPopup()
    {
        GoldBuyPopup popup = StorePopup<GoldBuyPopup>("GoldBuyPopup");
        popup.GoldSprite = Child<Transform>(popup.gameObject, "GoldSprite");
        popup.GoldLabel = Child<UILabel>(popup.gameObject, "GoldLabel");
        popup.BackLight = Child<UITexture>(popup.gameObject, "BackLight").gameObject;
        popup.CloseLabel = Child<UILabel>(popup.gameObject, "CloseLabel");
    }

    public static void GotoStorePopup()
    {
        GotoStorePopup popup = StorePopup<GotoStorePopup>("GotoStorePopup");
        popup.TextLabel = Child<UILabel>(popup.gameObject, "TextLabel");
        popup.GotoButtonLabel = Child<UILabel>(popup.gameObject, "GotoButtonLabel");
        popup.CloseLabel = Child<UILabel>(popup.gameObject, "CloseLabel");
    }

    public static void HudleRewardPopup()
    {
        HudleRewardPopup popup = StorePopup<HudleRewardPopup>("HudleRewardPopup");
        popup.TitleLabel = Child<UILabel>(popup.gameObject, "TitleLabel");
        popup.RewardLabel = Child<UILabel>(popup.gameObject, "RewardLabel");
        popup.TextLabel = Child<UILabel>(popup.gameObject, "TextLabel");
    }

    public static void PackagePopup()
    {
        PackagePopup popup = StorePopup<PackagePopup>("PackagePopup");
        GameObject root = popup.gameObject;
        popup.ProductSprite1 = Child<UISprite>(root, "ProductSprite1");
        popup.ProductSprite2 = Child<UISprite>(root, "ProductSprite2");
        popup.ProductSprite3 = Child<UISprite>(root, "ProductSprite3");
        popup.TitleLabel = Child<UILabel>(root, "TitleLabel");
        popup.PackageTitleLabel = Child<UILabel>(root, "PackageTitleLabel");
        popup.SaleCostLabel = Child<UILabel>(root, "SaleCostLabel");
        popup.PackageCommentLabel = Child<UILabel>(root, "PackageCommentLabel");
        popup.LeftTopSprite = Child<UISprite>(root, "LeftTopSprite");
        popup.CenterRebonSprite = Child<Transform>(root, "CenterRebonSprite").gameObject;
        popup.LowCostCommentSprite = Child<Transform>(root, "LowCostCommentSprite").gameObject;
        popup.LowCostCommentSprite.SetActive(false);
        popup.GetLabel = Child<UILabel>(root, "GetLabel");
        popup.BackLight = Child<Transform>(root, "BackLight").gameObject;
        popup.LeftTopRebonLabel = Child<UILabel>(root, "LeftTopRebonLabel");
        popup.CostBackground = Child<Transform>(root, "CostBackground").gameObject;
        popup.CostBackgroundKR = Child<Transform>(root, "CostBackgroundKR").gameObject;
        popup.PrevCostLabelKR = Child<UILabel>(root, "PrevCostLabelKR");
        popup.SaleCostLabelKR = Child<UILabel>(root, "SaleCostLabelKR");
    }
}
