// The host's part, which Unity's editor and player would do: each scene's objects with the
// components and inspector fields their scripts read, and the uGUI buttons wired to their handlers.
// Textures, sounds, fonts and sprites are blank placeholders named after their fields.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // The uGUI buttons by object name; pressing one calls its handler.
    public static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    /// <summary>
    /// These names serve both as the garage's button objects and as the Starter scene's bikes,
    /// placed 3 units apart along x in this order.
    /// </summary>
    public static readonly string[] bikes = { "falcon", "raven" };

    /// <summary>
    /// Each entry is a builder that Player.Load runs after dropping the objects not kept, so the
    /// fields set here are in place before Load sends Awake and Main to the new behaviours.
    /// </summary>
    public static void Register()
    {
        Player.scenes["startScene"] = StartScene;
        Player.scenes["menu"] = () => Add<Textures>(Make("Textures")).isTitle = true;
        Player.scenes["movie"] = Movie;
        Player.scenes["garage"] = Garage;
        Player.scenes["map"] = () =>
        {
            Make("carbon").AddComponent<GUITexture>();
            var cork = Make("cork");
            cork.AddComponent<GUITexture>();
            Add<cork>(cork);
        };
        Player.scenes["starter"] = Starter;
        Player.scenes["afterraace"] = () => Make("rezultat").AddComponent<Renderer>();
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z end up relative to the parent; the tag
    /// is set at creation so tag lookups see it at once.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    // Adds a component and fills its empty art, sound and font fields with placeholders.
    static T Add<T>(GameObject gameObject) where T : Component, new()
    {
        var component = gameObject.AddComponent<T>();
        // Only public fields are visited, and a field of any type but Texture, Texture2D, Sprite,
        // AudioClip or Font gets no placeholder.
        foreach (var field in typeof(T).GetFields())
        {
            var type = field.FieldType;
            UnityEngine.Object blank = type == typeof(Texture) || type == typeof(Texture2D) ? new Texture2D(1, 1)
                : type == typeof(Sprite) ? Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0, 0))
                : type == typeof(AudioClip) ? new AudioClip() : type == typeof(Font) ? new Font() : null;
            // A field that already holds a value is left as it is; a placeholder takes the field's
            // name, so output that names it shows the field it fills.
            if (blank == null || field.GetValue(component) != null) continue;
            blank.name = field.Name;
            field.SetValue(component, blank);
        }
        return component;
    }

    static AudioSource Sound(GameObject gameObject, string clip)
    {
        var source = gameObject.AddComponent<AudioSource>();
        // The clip's name is what the player prints when the source plays, as in sound engine.
        source.clip = new AudioClip { name = clip };
        return source;
    }

    // The persistent objects are made here, once, where the game starts.
    static void StartScene()
    {
        var activity = Make("activity");
        Add<activity>(activity);
        activity.AddComponent<AudioSource>();
        Add<emi>(Make("emi"));
        var sageata = Add<sageata>(Make("sageata"));
        var status = Make("status");
        status.AddComponent<GUITexture>();
        Add<status>(status);
        var layers = Make("setLayers");
        Add<setLayers>(layers);
        // The canvases hang under setLayers, so they share its root and stay with it if that
        // object is kept across loads.
        var exitCanvas = Make("ExitCanvas", parent: layers.transform);
        exitCanvas.AddComponent<Canvas>();
        var exit = Add<ExitScript>(exitCanvas);
        Make("newGameExit", parent: exitCanvas.transform).AddComponent<Image>();
        var sageataCanvas = Make("SageataCanvas", parent: layers.transform);
        sageataCanvas.AddComponent<Canvas>();
        var background = Make("SageataBackground", parent: sageataCanvas.transform);
        Make("SageataImage", parent: background.transform).AddComponent<Image>();
        Make("SageataLeft", parent: sageataCanvas.transform);
        Make("SageataRight", parent: background.transform);
        // The keys are the objects' names, because the host presses a button only while an object
        // of that name exists in the scene.
        buttons["SageataLeft"] = sageata.OnSageataLeft;
        buttons["SageataRight"] = sageata.OnSageataRight;
        buttons["SageataImage"] = sageata.OnImage;
        buttons["newGameExit"] = exit.OnNewGame;

        var terms = Add<controlTerms>(Make("controlTerms"));
        Make("Canvas").AddComponent<Image>();
        var link = Make("link");
        link.AddComponent<Text>();
        link.AddComponent<RectTransform>();
        Make("noThanksButton").AddComponent<RectTransform>();
        Make("iAgreeButton").AddComponent<RectTransform>();
        buttons["link"] = terms.OnLink;
        buttons["noThanksButton"] = terms.OnDisagree;
        buttons["iAgreeButton"] = terms.OnAgree;
    }

    static void Movie()
    {
        // The MainCamera tag lets Camera.main find this camera.
        var camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        Sound(camera, "engine");
        // control sits on the camera object itself, beside its engine sound.
        var control = Add<control>(camera);
        control.camera1 = Make("camera1", 2, 1.5f, -4);
        control.camera2 = Make("camera2", -3, 1.2f, 2);
        Make("man", 1, 0, 0);
        var fum = Make("fum");
        fum.AddComponent<ParticleSystem>();
        Add<fum>(fum);
    }

    static void Garage()
    {
        var garage = Add<garage>(Make("garage"));
        foreach (var bike in bikes)
        {
            Make(bike);
            // Each pass of foreach has its own bike variable, so pressing raven calls OnBike with
            // raven, not with the last name.
            buttons[bike] = () => garage.OnBike(bike);
        }
        Make("map");
        buttons["map"] = garage.OnMap;
    }

    static void Starter()
    {
        // The main camera stands one unit behind the bikes, and camera2 at the finish line's z.
        var camera = Make("Main Camera", 0, 5, -120, tag: "MainCamera");
        camera.AddComponent<Camera>();
        var camera2 = Make("camera2", 6, 2, 283);
        camera2.AddComponent<Camera>();
        // The bikes stand at 270 degrees, where carGo's wheelie sum is zero.
        for (int i = 0; i < bikes.Length; i++)
        {
            // With i of 0 and 1 the bikes stand at x 0 and -3, z -119, both tagged me. Each gets a
            // collider, so the trigger check follows its z.
            var bike = Make(bikes[i], -3 * i, 0, -119, tag: "me");
            bike.transform.localEulerAngles = new Vector3(270, 0, 0);
            bike.AddComponent<Collider>();
            Sound(bike, "engine");
            // Wheels are placed relative to their bike, 0.4 up and 1 ahead or behind, with names
            // such as wheelffalcon.
            Make("wheelf" + bikes[i], 0, 0.4f, 1, bike.transform);
            Make("wheelb" + bikes[i], 0, 0.4f, -1, bike.transform);
        }
        // The enemy starts level with the bikes at x 3, under its own tag.
        var enemy = Make("enemy", 3, 0, -119, tag: "bruno");
        enemy.transform.localEulerAngles = new Vector3(270, 0, 0);
        enemy.AddComponent<Collider>();
        // The script that moves the enemy lives on a separate object and reaches the bike through
        // enemycar.
        Add<EnemyBehaviour>(Make("starter")).enemycar = enemy;
        var lever = Make("Gars");
        lever.AddComponent<GUITexture>();
        // Textures and Gears share the lever, so a tap on its GUITexture sends OnMouseDown to
        // both.
        Add<Textures>(lever).isDShift = true;
        Add<Gears>(lever);
        // Each gauge gets its own Textures with one flag set by reflection, so turometruS gets
        // isLRpm.
        foreach (var (name, flag) in new[] { ("turometru", "isRpm"), ("turometruS", "isLRpm"), ("turometruD", "isRRpm") })
        {
            var gauge = Make(name);
            gauge.AddComponent<GUITexture>();
            typeof(Textures).GetField(flag).SetValue(Add<Textures>(gauge), true);
        }
        Make("change", 0.5f, 0.6f).AddComponent<Text>();
        // Twenty-eight lights, light1 to light28.
        for (int i = 1; i <= 28; i++) Make("light" + i).AddComponent<Image>();
        var road = Add<carGo>(Make("road"));
        // Three road pieces, 242 units apart along z.
        road.harti = new[] { Make("road1", 0, 0, -242), Make("road2"), Make("road3", 0, 0, 242) };
        Add<disappear>(Make("disappear"));
        // The finish line lies across the road a quarter mile (402 units) from the start. It is made
        // after carGo, so that its reset of the speeds and gears is the last word in its frame.
        var line = Make("finish", 0, 0, 283);
        // As a trigger, the line is left out of the moving colliders whose z the player tracks,
        // and a mover crossing its z sends it OnTriggerEnter.
        line.AddComponent<Collider>().isTrigger = true;
        var finish = Add<finish>(line);
        finish.camera1 = camera;
        finish.camera2 = camera2;
    }
}
