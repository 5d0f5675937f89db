// The example: does the host's part for the game's scripts. It starts at startScene and reads
// commands, one a line: wait S, click X Y, press NAME, key escape, show.
// Usage: dotnet run --project example [-- WIDTHxHEIGHT]
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // A size such as 1920x1080 splits into width and height, and with no argument the screen
        // is 1280x720. A size without an x throws before any scene is built.
        var size = (args.Length > 0 ? args[0] : "1280x720").Split('x');
        Screen.width = int.Parse(size[0]);
        Screen.height = int.Parse(size[1]);
        // Scenes must be registered first, since Player.Start looks up startScene in Player.scenes
        // to build it.
        Scenes.Register();
        Player.Start("startScene");
        string line;
        while (!Player.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // One frame is 1/50 s, so wait 1.5 runs 75 frames. The count rounds to even, so
                // wait 0.01 gives 0.5 and runs none, and the loop stops early once the game quits.
                for (int i = (int)Math.Round(double.Parse(words[1]) * 50); i > 0 && !Player.quit; i--) Player.Frame();
                break;
            case "click":
                // The tap lives for this one frame: an OnGUI button or a GUITexture under it takes
                // it, and Frame clears it anyway.
                Player.tap = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
                Player.Frame();
                break;
            // When no object has that name or it has no handler, the guard fails and the line
            // falls to default, printing unknown.
            case "press" when GameObject.Find(words[1]) != null && Scenes.buttons.ContainsKey(words[1]):
                Player.pressed = Scenes.buttons[words[1]];
                Player.Frame();
                break;
            case "key" when words[1] == "escape":
                Player.key = KeyCode.Escape;
                Player.Frame();
                break;
            case "show":
                Show();
                break;
            // A blank line has no first word and does nothing.
            case null:
                break;
            default:
                Console.WriteLine("unknown: " + line);
                break;
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        // GUI.drawn holds only the last frame's repaint pass, since Frame clears it just before
        // that pass.
        foreach (var (kind, rect, label) in GUI.drawn)
            Console.WriteLine($"{kind} {Format(rect)} {label}");
        foreach (var o in Player.objects)
        {
            if (o.GetComponent<Text>() is Text text) Console.WriteLine($"text {o.name} \"{text.text}\"");
            if (o.GetComponent<Image>() is Image image && image.sprite != null) Console.WriteLine($"image {o.name} {image.sprite.name}");
            if (o.GetComponent<GUITexture>() is GUITexture t) Console.WriteLine($"inset {o.name} {Format(t.pixelInset)}");
            if (o.GetComponent<Renderer>() is Renderer renderer) Console.WriteLine($"renderer {o.name} {renderer.material.mainTexture?.name}");
            if (o.GetComponent<Canvas>() is Canvas canvas) Console.WriteLine($"canvas {o.name} {canvas.sortingOrder}");
        }
        // Prefs are read from the file, so a value set but never saved does not show.
        if (File.Exists(PlayerPrefs.path))
            foreach (var pref in File.ReadAllLines(PlayerPrefs.path)) Console.WriteLine("pref " + pref.Replace('\t', ' '));
    }

    /// <summary>
    /// At most one decimal, so 12.34 prints as 12.3 and 10 as 10.
    /// </summary>
    static string Format(Rect rect) => $"{rect.x:0.#},{rect.y:0.#} {rect.width:0.#}x{rect.height:0.#}";
}
