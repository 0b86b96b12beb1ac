/*
 * Builds the title scene's objects and the exit popup prefab in code, wiring each named child
 * widget into the fields of TitleManager and ExitPopup through Child.
 */
using UnityEngine;

/// <summary>
/// The title scene's objects and the exit popup's prefab, built in code as the scene and the
/// prefab hold them.
/// </summary>
public static class TitleScene
{
    public static TitleManager Build()
    {
        new GameObject("Crittercism").AddComponent<Crittercism>();

        var root = new GameObject("UI Root");
        // The root is inactive while its fields are filled. Unity delays Awake and OnEnable of
        // components on an inactive object until it is activated at the end, so TitleManager
        // starts with every reference already set.
        root.SetActive(false);
        TitleManager title = root.AddComponent<TitleManager>();
        title.TitleSprite = Child<UI2DSprite>(root, "TitleSprite");
        title.TitleSprite.width = 520;
        title.TitleSprite.height = 320;
        title.TouchSprite = Child<UI2DSprite>(root, "TouchSprite");
        title.TouchSprite.width = 320;
        title.TouchSprite.height = 64;
        title.WarningMessageLabel = Child<UILabel>(root, "WarningMessageLabel");
        title.ButtonSprite = Child<Transform>(root, "ButtonSprite").gameObject;
        title.ButtonCollider = Child<Transform>(root, "ButtonCollider").gameObject;
        root.SetActive(true);
        return title;
    }

    public static void RegisterExitPopup()
    {
        GameObject prefab = EngineHost.CreatePrefab("Popup/ExitPopup", "ExitPopup");
        prefab.AddComponent<UIPanel>();
        ExitPopup popup = prefab.AddComponent<ExitPopup>();
        popup.ExitTopLabel = Child<UILabel>(prefab, "ExitTopLabel");
        popup.ExitTextLabel = Child<UILabel>(prefab, "ExitTextLabel");
        popup.ExitBottomLabel = Child<UILabel>(prefab, "ExitBottomLabel");
        popup.ExitButtonLabel = Child<UILabel>(prefab, "ExitButtonLabel");
        popup.ExitCancelLabel = Child<UILabel>(prefab, "ExitCancelLabel");
    }

    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        // Every new GameObject already has a Transform, so for Transform GetComponent returns that
        // one, and other types are added.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }
}
