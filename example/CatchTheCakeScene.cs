/*
 * Builds the Catch the Cake scene and ties its parts together through public fields. It makes a
 * camera, a loader and a sound holder whose music starts at once. The gameplay controller gets the
 * score text, the launch point and three shot prefabs, and two walking monkeys sit between trigger
 * borders. An inactive end screen gets the camera, the sounds, the loader and its dialogs and
 * buttons. A screen switcher built last lists the HUD and the end screen.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Build index 11: Catch the Cake. A banana waits at (0, -6) and flies straight up; "MajmunDole" walks left on
    // y 0, "MajmunGore" right on y 3, turning at the side borders (x -4, 4); "Granica" above them catches a miss.
    static partial void CatchTheCake()
    {
        Camera camera = Obj("Main Camera").AddComponent<Camera>();
        GameObject loader = MiniGameParts.Loader();

        kontrolaZvukaMajmuni sounds = Add<kontrolaZvukaMajmuni>("Zvuci");
        sounds.Zvuci = new[] { Obj("PozadinskaMuzika", sounds.gameObject), Obj("KlikZvuk", sounds.gameObject) };
        foreach (GameObject sound in sounds.Zvuci) sound.AddComponent<AudioSource>();
        sounds.Zvuci[0].GetComponent<AudioSource>().Play();

        GameObject hud = Obj("HUD");
        kontrolaMajmuni play = Add<kontrolaMajmuni>("GamePlay");
        play.scoreTXT = Add<TextMesh>("scoreTXT", hud);
        // The launch point is a bare transform at (0, -6), below both monkey lines.
        play.pozicijaMetka = Obj("PozicijaMetka", null, 0, -6).transform;
        play.metci = new[] { Shot("Banana"), Shot("Bomba"), Shot("BananaSmanji") };

        // MajmunDole stands at (0, 0) and starts with levo set; MajmunGore at (2, 3) starts with
        // desno set.
        Monkey("MajmunDole", 0, 0, false);
        Monkey("MajmunGore", 2, 3, true);
        // Each side border is 0.2 wide and 6 high around y 1.5, so it covers y -1.5 to 4.5 and
        // both monkey lines (y 0 and y 3).
        Border("KolGranicaLevo", -4, 1.5f, 0.2f, 6);
        Border("KolGranicaDesno", 4, 1.5f, 0.2f, 6);
        // This border is 20 wide and 0.5 high at y 8, so it spans x -10 to 10 and y 7.75 to 8.25,
        // above the upper monkey.
        Border("Granica", 0, 8, 20, 0.5f);

        // The end screen is made inactive, so it stays hidden until the game switches it on.
        GameObject endScreen = Obj("KrajIgreEkran", null, 0, 0, false);
        KrajIgreEkran end = endScreen.AddComponent<KrajIgreEkran>();
        end.HudCamera = camera;
        end.KojaIgrica = 1;
        end.pustiZvuk = sounds;
        end.loader = loader;
        end.dialogRegular = Obj("DialogRegular", endScreen);
        end.dialogNative = Obj("DialogNative", endScreen, 0, 0, false);
        end.tekstovi = Obj("Tekstovi", endScreen).transform;
        end.lastScoreTXT = Add<TextMesh>("lastScoreTXT", end.tekstovi.gameObject);
        end.highScoreTXT = Add<TextMesh>("highScoreTXT", end.tekstovi.gameObject);
        end.CoinsScoreTXT = Add<TextMesh>("CoinsScoreTXT", end.tekstovi.gameObject);
        end.isprekidanaObjekat = Obj("Isprekidana", endScreen).transform;
        end.wonObjekat = Obj("Won", endScreen).transform;
        // Only the quit button's transform is kept, because closeDugme is a Transform field.
        end.closeDugme = Button("QuitDugme", endScreen, 4, 4).transform;
        end.leaderBoardDugme = Button("LeaderboardDugme", endScreen, -2, -4);
        end.restartDugme = Button("RestartDugme", endScreen, 2, -4);
        end.leaderBoardOkvir = Obj("LeaderboardOkvir", end.dialogRegular);
        end.restartOkvir = Obj("RestartOkvir", end.dialogRegular);
        end.leaderBoardOkvirNative = Obj("LeaderboardOkvirNative", end.dialogNative);
        end.restartOkvirNative = Obj("RestartOkvirNative", end.dialogNative);
        // These three buttons are stored in no field, so Game.Tap and Game.Send can reach them
        // only by name.
        Button("DoubleCoinsDugme", endScreen, 0, -6);
        Button("NativeInstallDugme", end.dialogNative, -2, -8);
        Button("AdSenceDugme", end.dialogNative, 2, -8);

        // The switcher gets the HUD at index 0 and the end screen at index 1.
        Add<kontrolaEkrana>("EkraniMajmuni").Ekrani = new[] { hud, endScreen };

        // A shot: its flight and a small trigger box (which kind it is, the game's flags tell).
        GameObject Shot(string name)
        {
            GameObject shot = Host.Prefab(name);
            // The 0.5 x 0.5 box is a trigger, so a shot reports overlaps without bouncing off a
            // monkey.
            shot.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
            shot.GetComponent<BoxCollider2D>().isTrigger = true;
            shot.AddComponent<KretanjeBanana>();
            return shot;
        }

        void Monkey(string name, float x, float y, bool right)
        {
            GameObject monkey = Obj(name, null, x, y);
            kretanjeMajmunaDole walk = monkey.AddComponent<kretanjeMajmunaDole>();
            walk.majmun = monkey;
            walk.desno = right;
            // levo and desno are set as opposites, so a monkey starts moving in exactly one
            // direction.
            walk.levo = !right;
            walk.kolMajmun = monkey.AddComponent<BoxCollider2D>();
            walk.kolMajmun.size = new Vector2(1.6f, 0.64f);
            // The 0.32 offset is half of the 0.64 height, so the box's bottom edge sits on the
            // monkey's y; at MajmunGore's y 3 it covers y 3 to 3.64.
            walk.kolMajmun.offset = new Vector2(0, 0.32f);
            walk.kolMajmun.isTrigger = true;
            // Each monkey gets its own child "Bomba" sprite.
            walk.bomba = Add<SpriteRenderer>("Bomba", monkey);
        }

        void Border(string name, float x, float y, float width, float height)
        {
            // Borders have no parent, so they stay put while the monkeys move.
            BoxCollider2D box = Obj(name, null, x, y).AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = true;
        }
    }
}
