using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's scene from an empty scene and cleared PlayerPrefs, through the commands of the start.
public abstract class SceneTest
{
    protected SceneTest()
    {
        // Prefs are cleared before the scene is built, so values from an earlier run cannot unlock
        // kids or change first-run behaviour.
        PlayerPrefs.DeleteAll();
        NewScene();
    }

    // PlayerPrefs stay, as on the game's next run
    protected static void NewScene()
    {
        // Engine state is static and shared by every test, which is why parallel runs are turned
        // off for the assembly.
        Engine.Reset();
        Program.BuildScene();
        // One second of frames lets Awake, Start and the first panel settle before a test's
        // commands.
        Engine.Run(1f);
    }

    // runs the commands and returns what they printed
    protected static string Play(params string[] lines)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The console is restored in finally, so a failing command does not leave later output
        // captured.
        try { foreach (string line in lines) Program.Command(line); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// The oldest panel comes first, as in "MainMenu SelectionScene GamePlay".
    /// </summary>
    protected static string Panels() { return string.Join(" ", GameNavigationController.Instance.openPanels.Reverse().Select(p => p.name)); }
}
