/*
 * Registers the scene builders by build index and provides the helpers they use to create objects.
 * Boot builds index 0. Host calls a builder when its scene loads. Obj is the base helper: Add,
 * Button and Label each go through it, so every object is named, parented, placed in world space
 * and then set active or inactive.
 */
using UnityEngine;
using UnityEngine.UI;

// The scene files and build settings: one builder per build index, laying out what the scene holds.
public static partial class Scenes
{
    /// <summary>
    /// Only indexes 0, 3 to 9 and 11 get a builder; 1, 2 and 10 are not registered.
    /// </summary>
    public static void RegisterAll()
    {
        Host.RegisterScene(0, "1.Boot", Boot);
        Host.RegisterScene(3, "4.MainScene", () => MainScene());
        Host.RegisterScene(4, "5.JuicySplash", () => JuicySplash());
        Host.RegisterScene(5, "6.DrawLines", () => DrawLines());
        Host.RegisterScene(6, "7.StackJump", () => StackJump());
        Host.RegisterScene(7, "8.TapTheColor", () => TapTheColor());
        Host.RegisterScene(8, "9.ClashOfPets", () => ClashOfPets());
        Host.RegisterScene(9, "10.Tower", () => Tower());
        Host.RegisterScene(11, "12.CatchTheCake", () => CatchTheCake());
    }

    // Each scene's builder stands in its own file.
    static partial void MainScene();
    static partial void JuicySplash();
    static partial void DrawLines();
    static partial void StackJump();
    static partial void TapTheColor();
    static partial void ClashOfPets();
    static partial void Tower();
    static partial void CatchTheCake();

    /// <summary>
    /// The parent is set first and the world position second, so x and y are world coordinates
    /// whatever the parent's place. Activity is set last.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null) made.transform.SetParent(parent.transform);
        made.transform.position = new Vector3(x, y, 0);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// Creating the object through Obj means a component added with active false lands on an
    /// inactive object.
    /// </summary>
    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, 0, 0, active).AddComponent<T>();
    }

    // A tappable object: a box collider of one unit around (x, y).
    public static GameObject Button(string name, GameObject parent, float x, float y, bool active = true)
    {
        GameObject made = Obj(name, parent, x, y, active);
        // The box keeps its default zero center, so Game.Tap touches exactly the object's
        // position.
        made.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        return made;
    }

    public static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        // The label's object is created with the given activity, and its text defaults to empty.
        Text label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    // Build index 0: the bridge to the phone, kept across scenes, and its loader.
    static void Boot()
    {
        Obj("Main Camera").AddComponent<Camera>();
        GameObject bridge = Obj("Komunikacija");
        // Game.Argument scans this component's assembly for a receiver's parameter type.
        Komunikacija komunikacija = bridge.AddComponent<Komunikacija>();
        bridge.AddComponent<LanguageControlScript>();
        bridge.AddComponent<MissionsMainController>();
        // The loader starts inactive and carries its own Loader component.
        komunikacija.loader = Obj("loader", null, 0, 0, false);
        komunikacija.loader.AddComponent<Loader>();
        komunikacija.watermark = new Texture2D(64, 64);
        komunikacija.nativeAdInterstitial = Obj("NativeAdInterstitial", bridge, 0, 0, false);
        komunikacija.nativeAdInterstitialDialog = Obj("NativeAdInterstitialDialog", bridge, 0, 0, false);
        komunikacija.gplaySkripta = Add<GooglePlayScript>("GooglePlay");
        // Six leaderboard ids are given by name.
        komunikacija.gplaySkripta.leaderboardIds = new[] { "StackJump", "CatchTheCake", "TapTheColor", "JuicySplash", "DrawLines", "BigGuyJumps" };
        Add<CheckExternalApps>("CheckExternalApps");
    }
}
