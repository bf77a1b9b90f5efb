using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs and plays the example's scenes with the player's
/// commands; what the game prints is kept in output.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        File.Delete(prefs);
        Scenes.Register();
        EndlessSystem.isEndless = false;
        EndlessSystem.rakip = 0;
        karakterSec.id = 0;
        karakterSec.rakip = 0;
        AdmobMainMenu.izlendi = false;
        Amr_Scene.isWatched = false;
        Console.SetOut(output);
    }

    // The player opens the app on this scene, as the example does on MainMenu.
    protected static void Start(string scene)
    {
        Host.Reset();
        Host.Load(Host.SceneIndex(scene));
        Host.Frame();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Commands.Run(command);
    }

    protected static GameObject Find(string name) => Host.FindAny(name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static float AlphaOf(string name) => Find(name).GetComponent<CanvasGroup>().alpha;

    // A carousel slot's owned tick.
    protected static float TickOf(string slot) => Find(slot).transform.GetChild(1).GetComponent<CanvasGroup>().alpha;

    // The opponent panels' names, "???????" where locked.
    protected static string[] PanelTexts() =>
        Enumerable.Range(0, Scenes.Opponents.Length).Select(i => Find("Panel (" + i + ")").transform.Find("Text").GetComponent<Text>().text).ToArray();

    protected static int Coins => PlayerPrefs.GetInt("UserMoney");

    protected int Printed(string line) => output.ToString().Split('\n').Count(l => l == line);

    public void Dispose() => Console.SetOut(console);
}
