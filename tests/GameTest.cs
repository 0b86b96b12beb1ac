/*
 * Gives every test class the same isolated starting point. The constructor resets the engine host,
 * the billing, server and crash-reporting fakes, seeds Random and switches to English. Dispose
 * undoes this: it resets the host again, restores the saved cultures and deletes the temp folder.
 * Parallel runs are turned off because all of these act on process-wide state.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from an empty scene whose data folders are a fresh temp folder, under an
/// English system language.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// The Guid suffix gives each test instance its own folder, so two tests never share saved
    /// data.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Both cultures are captured when the field is initialised, before SetLanguage changes them,
    /// so Dispose can put them back.
    /// </summary>
    private readonly CultureInfo culture = CultureInfo.CurrentCulture;
    private readonly CultureInfo uiCulture = CultureInfo.CurrentUICulture;

    protected GameTest()
    {
        EngineHost.Reset(folder);
        BillingService.Reset();
        GameServer.Reset();
        CrittercismAndroid.Reset();
        // A fixed seed of 7 makes every random draw repeat the same way on every run.
        UnityEngine.Random.InitState(7);
        SetLanguage("en");
    }

    protected static T Create<T>(DefineEnum.PopupType type) where T : Component
    {
        // Overlap stacks the new popup over any that are already open; PopupTests shows the depths
        // it produces.
        return HDPopup.PopupManager.instance.CreatePopup(type, DefineEnum.PopupAddType.Overlap).GetComponent<T>();
    }

    protected static void SetLanguage(string name)
    {
        // Setting both cultures together keeps number formatting and the chosen text language in
        // step.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(name);
    }

    public void Dispose()
    {
        EngineHost.Reset(folder);
        CultureInfo.CurrentCulture = culture;
        CultureInfo.CurrentUICulture = uiCulture;
        Directory.Delete(folder, true);
    }
}
