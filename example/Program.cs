/*
 * Drives the title scene from the command line. It resets the engine host, registers the exit
 * popup prefab and builds the scene, then applies each argument as one player action and prints
 * the title widgets, the exit popup's labels and the loaded scenes after it. Three frames run
 * after each action so the scene can react, and a quit request ends the loop.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Runs the title scene as the engine would: builds its objects, runs frames, and feeds the
/// player's actions given as arguments in order (back, cancel, ok, touch), printing what the
/// screen shows after each.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "game-example"));
        TitleScene.RegisterExitPopup();
        TitleManager title = TitleScene.Build();
        EngineHost.RunFrames(2);
        Show(title);

        foreach (string action in args)
        {
            Console.WriteLine("> " + action);
            // The popup is looked up again for each action, since it can appear or close during
            // the frames between actions. A null result means no popup is shown, and then cancel
            // and ok do nothing.
            ExitPopup popup = UnityEngine.Object.FindObjectOfType<ExitPopup>();
            switch (action)
            {
                case "back":
                    EngineHost.PressKey(KeyCode.Escape);
                    break;
                case "cancel":
                    if (popup != null) popup.CancelButtonClick();
                    break;
                case "ok":
                    if (popup != null) popup.OKButtonClick();
                    break;
                case "touch":
                    // Touch only goes through while ButtonCollider is active in the hierarchy.
                    if (title != null && title.ButtonCollider.activeInHierarchy) title.TouchNextScene();
                    break;
                default:
                    Console.WriteLine("unknown action: " + action + " (back, cancel, ok, touch)");
                    // An unknown action ends the run with exit code 2, and the arguments after it
                    // are not applied.
                    return 2;
            }
            EngineHost.RunFrames(3);
            // After a quit request the loop stops without printing again, and Main still returns
            // 0.
            if (EngineHost.quitRequested) break;
            Show(title);
        }
        return 0;
    }

    static void Show(TitleManager title)
    {
        if (title != null)
        {
            Console.WriteLine("[title] warning: " + title.WarningMessageLabel.text);
            Console.WriteLine("[title] title sprite " + title.TitleSprite.width + "x" + title.TitleSprite.height + " at " + title.TitleSprite.transform.localPosition
                + ", touch sprite " + title.TouchSprite.width + "x" + title.TouchSprite.height + " at " + title.TouchSprite.transform.localPosition);
            Console.WriteLine("[title] touch button " + (title.ButtonSprite.activeInHierarchy ? "shown, scale " + title.ButtonSprite.transform.localScale : "hidden"));
        }
        ExitPopup popup = UnityEngine.Object.FindObjectOfType<ExitPopup>();
        Console.WriteLine(popup == null ? "[exit popup] not shown" : "[exit popup] " + popup.ExitTopLabel.text + " | " + popup.ExitTextLabel.text
            + " | " + popup.ExitBottomLabel.text + " | [" + popup.ExitButtonLabel.text + "] [" + popup.ExitCancelLabel.text + "]");
        Console.WriteLine("[scenes loaded] " + (EngineHost.LoadedScenes.Count == 0 ? "none" : string.Join(", ", EngineHost.LoadedScenes)));
    }
}
