/*
 * Builds the Draw Lines scene's camera, loader, HUD, pause screen, end screen and two revive
 * screens. It then hands them to a level selector and a timer. The second revive screen is made
 * before the first, so the first can point to it through missingBonus. The timer and the selector
 * both get the first revive screen and the end screen, and the first revive screen also gets the
 * HUD's pause button.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Build index 5: Draw Lines. The drawing play is not in the files; its timer, HUD and screens are.
    static partial void DrawLines()
    {
        Camera camera = Obj("Main Camera").AddComponent<Camera>();
        AudioSource click = Add<AudioSource>("KlikZvuk");
        GameObject loader = MiniGameParts.Loader();
        UIEvents events = Add<UIEvents>("UIEvents");
        GameObject topCanvas = Obj("TopCanvas");

        GameObject hud = Obj("HUD");
        HudKontrola hudKontrola = hud.AddComponent<HudKontrola>();
        hudKontrola.novciciTXT = Add<TextMesh>("novciciTXT", hud);
        hudKontrola.poeniTXT = Add<TextMesh>("poeniTXT", hud);
        // The timer text sits in the HUD but is kept in no field.
        Add<TextMesh>("tajmerTXT", hud);
        Obj("LoaderSkale", hud);
        GameObject pauseButton = Button("PauseDugme", hud, 8, 8);
        // A Button component is added to the pause button's object, next to whatever the Button
        // helper made.
        pauseButton.AddComponent<Button>();

        GameObject pause = Obj("PauseDrawLines", null, 0, 0, false);
        PauseDrawLines pauseScript = pause.AddComponent<PauseDrawLines>();
        pauseScript.KlikZvuk = click;
        pauseScript.HUD = hud;
        pauseScript.HUDCamera = camera;
        pauseScript.loader = loader;
        pauseScript.eventsSkripta = events;
        MiniGameParts.PauseButtons(pause);
        // ResumeDugme1 at x 6 comes after the shared row at x -6, -4, -2 and the sound button at
        // 2.
        Button("ResumeDugme1", pause, 6, 4);

        MiniGameParts.EndParts end = MiniGameParts.EndScreen("KrajIgreDrawLines", "nativeAdDugme", "adchoiceDugme", "DoubleCoinsDugme");
        KrajIgriceDrawLines kraj = end.Fill<KrajIgriceDrawLines>(camera, click, loader);
        kraj.KojaIgrica = 4;
        kraj.topCanvas = topCanvas;

        // Both revive screens start inactive and point back to the end screen.
        GameObject second = Obj("RevievEkranDrugi", null, 0, 0, false);
        RevievEkranDrugi secondScript = second.AddComponent<RevievEkranDrugi>();
        secondScript.HudCamera = camera;
        secondScript.krajEkran = end.screen;
        Button("YesDugme", second, -2, -4);
        Button("NoDugme", second, 2, -4);

        GameObject first = Obj("RevievEkranPrvi", null, 0, 0, false);
        RevievEkranPrvi firstScript = first.AddComponent<RevievEkranPrvi>();
        firstScript.HudCamera = camera;
        firstScript.krajEkran = end.screen;
        // Holding the second screen here is why it has to be built first.
        firstScript.missingBonus = second;
        firstScript.pauseDugme = pauseButton;
        Button("YesDugme", first, -2, -4);
        Button("NoDugme", first, 2, -4);

        SelectLevelManualy select = Add<SelectLevelManualy>("SelectLevelManualy");
        select.revievEkranPrvi = first;
        select.revievEkranDrugi = second;
        select.krajEkran = end.screen;

        NoviTajmer timer = Add<NoviTajmer>("NoviTajmer");
        timer.pocetniObjekat = Obj("PocetniObjekat");
        timer.revievEkran = first;
        timer.krajEkran = end.screen;
        timer.hudCeo = hud;
        // The death sound plays from the timer's own object.
        timer.poginuoZvuk = timer.gameObject.AddComponent<AudioSource>();
    }
}
