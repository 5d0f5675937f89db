// Drives the example's scenes for the tests: the ad server stand-in runs once for all of them, and
// each test starts the game afresh, with its save in a file of its own.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    static Game()
    {
        var ads = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ads.dll") + " 0") { RedirectStandardOutput = true });
        AppDomain.CurrentDomain.ProcessExit += (_, _) => ads.Kill();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ads.StandardOutput.ReadLine().Split(' ')[2]);
        PlayerPrefs.path = Path.GetTempFileName();
        Scenes.Register();
    }

    public static void Start(int width = 1280, int height = 720, bool fresh = true)
    {
        if (fresh) File.Delete(PlayerPrefs.path);
        // The game's statics start as in a new process.
        (carGo.sped, carGo.gear, EnemyBehaviour.sped, EnemyBehaviour.gear) = (0, 1, 1.5f, 1);
        Screen.width = width;
        Screen.height = height;
        Player.Start("startScene");
    }

    public static void ToMenu(int width = 1280, int height = 720)
    {
        Start(width, height);
        PlayerPrefs.SetInt("terms", 1);
        Run("wait 0.1");
    }

    // Terms accepted and the intro seen, to the garage.
    public static void ToGarage(int width = 1280, int height = 720)
    {
        ToMenu(width, height);
        PlayerPrefs.SetInt("movie", 1);
        Tap("career");
        Run("wait 0.1");
    }

    // Through the garage, where the bike is taken, to the map.
    public static void ToMap(int width = 1280, int height = 720, string bike = "falcon")
    {
        ToGarage(width, height);
        Run("press " + bike, "wait 0.1", "press map", "wait 0.1");
    }

    public static void ToRace(int width = 1280, int height = 720, string bike = "falcon")
    {
        ToMap(width, height, bike);
        Tap("dk");
        Tap("race");
        Run("wait 9.6");
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    // Taps the middle of the button drawn last frame with that texture.
    public static void Tap(string texture)
    {
        var rect = GUI.drawn.First(d => d.kind == "button" && d.label == texture).rect;
        Run($"click {rect.x + rect.width / 2} {rect.y + rect.height / 2}");
    }

    public static bool Drawn(string label) => GUI.drawn.Any(d => d.label == label);

    public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
