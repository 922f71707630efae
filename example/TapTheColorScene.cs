/*
 * Builds the Tap the Color scene: HUD, an inactive main screen holding two frog elements, a
 * tutorial and a pause screen. It also makes the colour controller, an end screen and two revive
 * screens. The tutorial gets the main screen and the HUD. The end screen and both revive screens
 * point to the controller. The second revive screen is built before the first so the first can
 * point to it, and the controller gets both revive screens and the end screen.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Build index 7 ("8.TapTheColor"). The colour play is not in the files; its tutorial, elements, pause, revive and end screens are.
    static partial void TapTheColor()
    {
        Camera camera = Obj("Main Camera").AddComponent<Camera>();
        AudioSource click = Add<AudioSource>("KlikZvuk");
        GameObject loader = MiniGameParts.Loader();

        GameObject hud = Obj("HUD");
        Label("scoreTXT", hud);
        Button("PauseDugme", hud, 8, 8);

        // The main screen starts inactive; both elements are its children.
        GameObject main = Obj("GlavniEkran", null, 0, 0, false);
        Element("ElementPlavi", -2);
        Element("ElementCrveni", 2);

        PodesiNaPocetkuTapTheColor tutorial = Add<PodesiNaPocetkuTapTheColor>("Tutorial");
        tutorial.glavniEkran = main;
        // The HUD is the tutorial's only UI object.
        tutorial.UIObjects = new[] { hud };

        // Made before the holder, so the holder is still there when the pause screen goes with the scene.
        GameObject pause = Obj("PauseTapTheColor", null, 0, 0, false);
        PauseScript pauseScript = MiniGameParts.Pause(pause, click, hud, camera, loader);
        pauseScript.mraz = pause.AddComponent<AudioSource>();
        pauseScript.sveMaster = Obj("SveMaster", pause);
        // SveMaster starts active with the normal buttons, and SveMasterTut starts inactive with
        // only ResumeDugme1.
        pauseScript.sveMasterTut = Obj("SveMasterTut", pause, 0, 0, false);
        MiniGameParts.PauseButtons(pauseScript.sveMaster);
        Button("HowToDugme", pauseScript.sveMaster, 4, 4);
        Button("ResumeDugme1", pauseScript.sveMasterTut, 6, 4);

        TapTheColorKontroler holder = Add<TapTheColorKontroler>("HolderTapTheColor");

        MiniGameParts.EndParts end = MiniGameParts.EndScreen("KrajIgreTapTheColor", "NativeInstallDugme", "AdSenceDugme", "DoubleCoinsDugme");
        KrajIgrice kraj = end.Fill<KrajIgrice>(camera, click, loader);
        kraj.KojaIgrica = 2;
        // The end screen's script also gets the controller.
        kraj.tapController = holder;

        ReviveEkranTapTheColor second = Revive("ReviveEkranDrugi", false);
        // Only the second revive screen carries a bonus-coins label.
        second.brojKoinaBonus = Label("brojKoinaBonus", second.gameObject);
        ReviveEkranTapTheColor first = Revive("ReviveEkranPrvi", true);
        first.missingBonus = second.gameObject;

        holder.reviveEkranPrvi = first.gameObject;
        holder.reviveEkranDrugi = second.gameObject;
        holder.krajEkran = end.screen;

        // A frog: its model (child 0, with the idle animation) holds the twelve coloured parts.
        void Element(string name, float x)
        {
            // Each element has its own StanjeElementa and sits under the main screen at x -2 or 2.
            GameObject element = Obj(name, main, x, 0);
            element.AddComponent<StanjeElementa>();
            GameObject model = Obj("Zaba", element, x, 0);
            model.AddComponent<Animation>();
            // The parts are named Deo0 to Deo11, each with its own SpriteRenderer.
            for (int i = 0; i < 12; i++) Obj("Deo" + i, model, x, 0).AddComponent<SpriteRenderer>();
        }

        ReviveEkranTapTheColor Revive(string name, bool firstScreen)
        {
            ReviveEkranTapTheColor screen = Add<ReviveEkranTapTheColor>(name, null, false);
            // prviEkran is true only for the screen built with firstScreen set, ReviveEkranPrvi.
            screen.prviEkran = firstScreen;
            screen.HudCamera = camera;
            screen.kontrola = holder;
            Button("YesDugme", screen.gameObject, -2, -4);
            Button("NoDugme", screen.gameObject, 2, -4);
            Button("xDugme", screen.gameObject, 4, -4);
            return screen;
        }
    }
}
