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
