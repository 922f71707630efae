using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Build index 4: Juicy Splash. The match-3 play is not in the files; its end screen is "MenuFailed".
    static partial void JuicySplash()
    {
        Camera camera = Obj("Main Camera").AddComponent<Camera>();
        AudioSource click = Add<AudioSource>("KlikZvuk");
        GameObject loader = MiniGameParts.Loader();
        Add<LevelManager>("LevelManager");

        MiniGameParts.EndParts end = MiniGameParts.EndScreen("MenuFailed", "nativeAdDugme", "adchoiceDugme", "DoubleCoinsDugme");
        KrajIgriceConnect kraj = end.Fill<KrajIgriceConnect>(camera, click, loader);
        kraj.KojaIgrica = 3;
    }

    // What the mini-game scenes share: the loader back to the main scene, the end screen layout, the sound button.
    static class MiniGameParts
    {
        public class EndParts
        {
            public GameObject screen, nativeAd, crossPromo;
            /// <summary>
            /// Four slots, one per cross-promo button that EndScreen creates. A fifth promo name
            /// would overrun this array.
            /// </summary>
            public GameObject[] games = new GameObject[4];
            public Text coins, score, highScore, title, callToAction, description;
            public Image icon;
            public RectTransform panel;

            // The end screens' classes name these fields alike but share no base class: the scene file fills them by name.
            public T Fill<T>(Camera camera, AudioSource click, GameObject loader) where T : Component
            {
                T script = screen.AddComponent<T>();
                // values and names are parallel arrays, index for index, and both have 16 entries.
                // camera fills both "smashCamera" and "hudCamera", and coins fills both
                // "brojKoina" and "brojCoina", since the classes spell these differently. An entry
                // added to one array must go at the same index in the other. The loop counts
                // names, so a shorter values array throws IndexOutOfRangeException.
                object[] values = { camera, camera, click, loader, coins, coins, score, highScore, panel, nativeAd, callToAction, title, description, icon, crossPromo, games };
                string[] names = { "smashCamera", "hudCamera", "KlikZvuk", "loader", "brojKoina", "brojCoina", "score", "highScore", "panelTransform",
                    "nativeAdCeo", "callToActionTXT", "titleTXT", "descriptionTXT", "ikonica", "crossPromoCeo", "games" };
                // GetField without flags finds public fields only. A name T lacks gives null and
                // is skipped, while a field of another type makes SetValue throw.
                for (int i = 0; i < names.Length; i++) typeof(T).GetField(names[i])?.SetValue(script, values[i]);
                return script;
            }
        }

        // The double-coins offer (inactive): Yes asks for the video, No goes on to the next screen.
        public static DoubleCoinsScriptClash Offer(string name, Camera camera, AudioSource click, GameObject loader, GameObject end, GameObject next)
        {
            DoubleCoinsScriptClash offer = Add<DoubleCoinsScriptClash>(name, null, false);
            offer.hudKamera = camera;
            offer.KlikZvuk = click;
            offer.loader = loader;
            offer.krajEkran = end;
            offer.drugiEkranZaVideo = next;
            Button("YesDugme", offer.gameObject, -2, -4);
            Button("NoDugme", offer.gameObject, 2, -4);
            return offer;
        }

        public static GameObject Loader()
        {
            GameObject loader = Obj("loader", null, 0, 0, false);
            loader.AddComponent<Loader>();
            return loader;
        }

        // An end screen (inactive): coins, score, high score, its buttons in a row at y -6, native ad or cross-promo at y -8.
        public static EndParts EndScreen(string name, string nativeButton, string adChoiceButton, params string[] more)
        {
            EndParts end = new EndParts();
            end.screen = Obj(name, null, 0, 0, false);
            end.coins = Label("brojKoina", end.screen);
            end.score = Label("score", end.screen);
            end.highScore = Label("highScore", end.screen);
            end.panel = Obj("Panel", end.screen).AddComponent<RectTransform>();
            string[] buttons = { "LeaderboardDugme", "RestartDugme", "QuitDugme", "ReturnToMenuButton" };
            // i 0 to 3 gives x -6, -4, -2, 0 on y -6. The extra buttons continue from x 2.
            for (int i = 0; i < buttons.Length; i++) Button(buttons[i], end.screen, -6 + 2 * i, -6);
            for (int i = 0; i < more.Length; i++) Button(more[i], end.screen, 2 + 2 * i, -6);

            end.nativeAd = Obj("NativeAd", end.screen);
            end.title = Label("titleTXT", end.nativeAd);
            end.callToAction = Label("callToActionTXT", end.nativeAd);
            end.description = Label("descriptionTXT", end.nativeAd);
            end.icon = Add<Image>("ikonica", end.nativeAd);
            // The native ad buttons sit at x -6 and -4 on y -8. The promo buttons below take x 0,
            // 2, 4, 6 on that row.
            Button(nativeButton, end.nativeAd, -6, -8);
            Button(adChoiceButton, end.nativeAd, -4, -8);

            end.crossPromo = Obj("CrossPromo", end.screen);
            string[] promo = { "emmaDugme", "mashaDugme", "oscarDugme", "ladyDogDugme" };
            for (int i = 0; i < promo.Length; i++)
            {
                end.games[i] = Obj("CrossPromoGame" + i, end.crossPromo);
                Button(promo[i], end.games[i], 2 * i, -8);
            }
            return end;
        }

        public static GameObject SoundButton(GameObject parent, float x, float y)
        {
            GameObject button = Button("SoundOnOffDugme", parent, x, y);
            MiniGamesSoundButton sound = button.AddComponent<MiniGamesSoundButton>();
            // Both icons sit at the button's own position. On and Off overlap, so only one should
            // be visible at a time.
            sound.ikonicaZvukOn = Obj("ZvukOn", button, x, y);
            sound.ikonicaZvukOff = Obj("ZvukOff", button, x, y);
            return button;
        }

        // The PauseScript of a pause screen (Clash of Pets, Tap the Color, the Tower): its click, HUD, camera and loader.
        public static PauseScript Pause(GameObject pause, AudioSource click, GameObject hud, Camera camera, GameObject loader)
        {
            PauseScript pauseScript = pause.AddComponent<PauseScript>();
            pauseScript.KlikZvuk = click;
            pauseScript.HUD = hud;
            pauseScript.HUDCamera = camera;
            pauseScript.loader = loader;
            return pauseScript;
        }

        // A pause screen's buttons in a row at y 4.
        public static void PauseButtons(GameObject parent)
        {
            Button("ResumeDugme", parent, -6, 4);
            Button("RestartDugme", parent, -4, 4);
            Button("ExitDugme", parent, -2, 4);
            // The sound button takes x 2 and leaves x 0 free. Callers add their own buttons at 4
            // or 6.
            SoundButton(parent, 2, 4);
        }
    }
}
