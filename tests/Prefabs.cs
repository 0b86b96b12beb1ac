/*
 * Builds popup and cell prefabs with EngineHost.CreatePrefab under paths such as "Popup/Name",
 * where PopupManager finds them when Create is called. Popup<T> does the shared setup: a panel at
 * depth 10, a disabled tween child, a BackgroundPanel child and the wired fields. The named
 * methods then add what Wire cannot produce, such as arrays of sprites and labels, sizes and cell
 * prefabs. Wire is also used by ScreenTests to set up plain screens.
 */
using System.Reflection;
using HDPopup;
using UnityEngine;
using static TitleScene;

/// <summary>The popups' prefabs, built in code as the prefabs hold them.</summary>
public static class Prefabs
{
    /// <summary>Gives each of the script's own object and widget fields a child named after the field.</summary>
    public static void Wire(MonoBehaviour script)
    {
        // DeclaredOnly limits wiring to public instance fields declared on the script's own class;
        // fields inherited from a base class are left alone.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Array fields such as UISprite[] fail both checks and are skipped, which is why the
            // methods below fill them by hand.
            if (field.FieldType != typeof(GameObject) && !typeof(Component).IsAssignableFrom(field.FieldType)) continue;
            Transform child = Child<Transform>(script.gameObject, field.Name);
            // A GameObject field gets the child itself, a Transform field gets the child's
            // transform, and any other component type is added to the child. For example, a
            // UILabel field named TitleLabel gets a child "TitleLabel" carrying a new UILabel.
            field.SetValue(script, field.FieldType == typeof(GameObject) ? child.gameObject
                : field.FieldType == typeof(Transform) ? child : (object)child.gameObject.AddComponent(field.FieldType));
        }
    }

    /// <summary>
    /// A popup prefab: a panel, a tween waiting to be played and a BackgroundPanel child, and the
    /// popup's own fields wired.
    /// </summary>
    public static T Popup<T>() where T : PopupBase
    {
        string name = typeof(T).Name;
        GameObject prefab = EngineHost.CreatePrefab("Popup/" + name, name);
        // Depth 10 is the base from which stacked popups count upward in PopupTests.
        prefab.AddComponent<UIPanel>().depth = 10;
        // The tween is left disabled on the prefab. The tween test in PopupTests shows the created
        // copy running it and then disabling it again.
        Child<TweenScale>(prefab, "Tween").enabled = false;
        Child<Transform>(prefab, "BackgroundPanel");
        T popup = prefab.AddComponent<T>();
        Wire(popup);
        return popup;
    }

    public static void EquipGamblePopup(int equipIndex)
    {
        EquipGamblePopup popup = Popup<EquipGamblePopup>();
        popup.m_nEquipIndex = equipIndex;
        popup.WasteOkButtonObject.SetActive(false);
    }

    public static void EquipmentMaterialPopup()
    {
        EquipmentMaterialPopup popup = Popup<EquipmentMaterialPopup>();
        popup.EquipBackgroundSprite.width = 300;
        // Four material sprites, each 132 high, are created under the cell panel, and their
        // transforms are kept in a parallel array at the same indices.
        popup.EquipmentMaterialSprites = new UISprite[4];
        popup.EquipmentMaterialsTransform = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            popup.EquipmentMaterialSprites[i] = Child<UISprite>(popup.CellPanel.gameObject, "Material" + i);
            popup.EquipmentMaterialSprites[i].height = 132;
            popup.EquipmentMaterialsTransform[i] = popup.EquipmentMaterialSprites[i].transform;
        }
        popup.MaterialCountLabel = new UILabel[6];
        // Six count labels sit directly under the popup rather than under the cell panel.
        for (int i = 0; i < 6; i++) popup.MaterialCountLabel[i] = Child<UILabel>(popup.gameObject, "Count" + i);
    }

    public static void FairyChangePopup()
    {
        // This cell prefab, 100 high, is the object the fairy list copies; FairyTests finds the
        // copies 108 apart, each with a FairyCellObject.
        GameObject cell = EngineHost.CreatePrefab("Cell/FairyCell", "FairyCell");
        cell.AddComponent<UIWidget>().height = 100;
        cell.AddComponent<FairyCellObject>();

        FairyChangePopup popup = Popup<FairyChangePopup>();
        popup.CellObject = cell;
        popup.CellPanel.gameObject.AddComponent<UIScrollView>();
        popup.SkillSprite = new UISprite[5];
        popup.SkillLabel = new UILabel[5];
        for (int i = 0; i < 5; i++)
        {
            // Sprite i and label i are made together, so skill i always has a sprite and a label
            // at the same index.
            popup.SkillSprite[i] = Child<UISprite>(popup.gameObject, "SkillSprite" + i);
            popup.SkillLabel[i] = Child<UILabel>(popup.gameObject, "SkillLabel" + i);
        }
    }

    public static void GoldBuyPopup()
    {
        // BackLight is wired as a GameObject, so the UITexture is added by hand; StoreTests reads
        // its alpha to see the fade finish.
        Popup<GoldBuyPopup>().BackLight.AddComponent<UITexture>();
    }

    public static void PackagePopup()
    {
        Popup<PackagePopup>().LowCostCommentSprite.SetActive(false);
    }
}
