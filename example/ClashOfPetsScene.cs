using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Build index 8: Clash of Pets (Watch Out). Two pets run at each other on one line (y 1.01): a tap on the left half
    // (x < 0) jumps the left one, on the right half the right one. The line "Desno" hangs under a holder at x 20, as
    // the scene turns it round: its pets start at x 12.55, the left ones at -12.55.
    static partial void ClashOfPets()
    {
        Camera camera = Obj("Main Camera").AddComponent<Camera>();
        AudioSource click = Add<AudioSource>("KlikZvuk");
        AudioSource music = Add<AudioSource>("PozadinskaMuzika");
        music.Play();
        GameObject loader = MiniGameParts.Loader();

        KontrolaWatchOut kontrola = Add<KontrolaWatchOut>("Kontrola");
        kontrola.hudCamera = camera;
        kontrola.NovcicSound = Add<AudioSource>("NovcicZvuk");
        kontrola.GameOver = Add<AudioSource>("GameOverZvuk");
        kontrola.Jump = Add<AudioSource>("SkokZvuk");
        kontrola.dugme = click;
        kontrola.Belo = Add<SpriteRenderer>("Belo");
        kontrola.Sivo = Add<SpriteRenderer>("Sivo");
        kontrola.Belo2 = Add<SpriteRenderer>("Belo2");
        kontrola.Sivo2 = Add<SpriteRenderer>("Sivo2");
        kontrola.PrvaPozadina = Obj("PrvaPozadina");
        kontrola.DrugaPozadina = Obj("DrugaPozadina");
        // Three colours: white, a light blue and a light orange.
        kontrola.Boje = new[] { new Color(1, 1, 1), new Color(0.5f, 0.8f, 1), new Color(1, 0.8f, 0.5f) };
        kontrola.Brojka = Add<TextMesh>("Brojka");
        // The counter shows "0" before the play first updates it.
        kontrola.Brojka.text = "0";

        kontrola.Levo = Obj("Levo", null, -10, 1.01f).transform;
        kontrola.Desno = Obj("Desno", Obj("DesnoHolder", null, 20, 0), 10, 1.01f).transform;
        GameObject leftBig = Pet("LeviVeliki", kontrola.Levo, -12.55f, true);
        GameObject leftSmall = Pet("LeviMali", kontrola.Levo, -12.55f, true);
        GameObject rightBig = Pet("DesniVeliki", kontrola.Desno, 12.55f, false);
        GameObject rightSmall = Pet("DesniMali", kontrola.Desno, 12.55f, false);
        // The order is fixed: left big, left small, right big, right small.
        kontrola.Delovi = new[] { leftBig, leftSmall, rightBig, rightSmall };
        kontrola.leviAnimatorVeliki = leftBig.GetComponent<Animator>();
        kontrola.leviAnimatorMali = leftSmall.GetComponent<Animator>();
        kontrola.desniAnimatorVeliki = rightBig.GetComponent<Animator>();
        kontrola.desniAnimatorMali = rightSmall.GetComponent<Animator>();
        kontrola.Levo1 = Obj("Levo1", leftBig, -12.55f, 1.01f);
        kontrola.Levo2 = Obj("Levo2", leftSmall, -12.55f, 1.01f);
        kontrola.Desno1 = Obj("Desno1", rightBig, 12.55f, 1.01f);
        kontrola.Desno2 = Obj("Desno2", rightSmall, 12.55f, 1.01f);

        kontrola.novcic = Obj("Novcic", null, 0, 1.01f, false);
        Obj("NovcicSlika", kontrola.novcic, 0, 1.01f);
        kontrola.zvezdice = Host.Prefab("HolderZaZvezdiceWatchOut");
        Obj("Zvezdice", kontrola.zvezdice);

        GameObject hud = Obj("HUD");
        HUDClashOfPets hudScript = hud.AddComponent<HUDClashOfPets>();
        // The same Text goes to both the HUD script and kontrola, so both write to one label.
        hudScript.scoreTXT = kontrola.ScoreText = Label("ScoreText", hud);
        hudScript.coinsTXT = kontrola.BrojkaCoins = Label("BrojkaCoins", hud);
        kontrola.HighscoreText = Label("HighscoreText", hud);
        Button("PauzaDugme", hud, 8, 8).AddComponent<Animator>();
        kontrola.HUD = hud;

        GameObject pause = Obj("PauzaEkran", null, 0, 0, false);
        MiniGameParts.Pause(pause, click, hud, camera, loader);
        pause.AddComponent<KontrolaPozadinskogZvuka>().pozadinskaMuz = music;
        MiniGameParts.PauseButtons(pause);
        kontrola.PauzaEkran = pause;

        MiniGameParts.EndParts end = MiniGameParts.EndScreen("KrajEkran", "nativeAdDugme", "adchoiceDugme", "DoubleCoinsDugme");
        KrajIgriceClashOfPets kraj = end.Fill<KrajIgriceClashOfPets>(camera, click, loader);
        kraj.pozadinskiZvuk = music;
        // The Clash of Pets value; the other scenes use 0 to 4.
        kraj.KojaIgrica = 5;
        end.screen.AddComponent<KontrolaPozadinskogZvuka>().pozadinskaMuz = music;
        kontrola.KrajEkran = end.screen;

        // The double-coins offers (a video doubles the coins): the second one comes after "No" every other play.
        GameObject second = Offer("ReviveEkran2", end.screen);
        GameObject first = Offer("ReviveEkran", second);
        kontrola.BrojkaCoinsFinal = Label("BrojkaCoinsFinal", first);
        kontrola.revivveEkran = first;
        kontrola.revivveEkran2 = second;

        // A pet: its jump (Animation "Skok": 0.8 s up over the other pet), its animator; the left ones carry the contact that
        // ends the play.
        GameObject Pet(string name, Transform line, float x, bool left)
        {
            GameObject pet = Obj(name, line.gameObject, x, 1.01f);
            pet.AddComponent<Animation>().AddClip(new AnimationClip { length = 0.8f, lift = new Vector3(0, 2, 0) }, "Skok");
            pet.AddComponent<Animator>();
            // Only the left pets' boxes are triggers, and only the left pets get SudarWatchOut.
            // The right pets keep solid boxes.
            pet.AddComponent<BoxCollider2D>().isTrigger = left;
            if (left) pet.AddComponent<SudarWatchOut>();
            return pet;
        }

        GameObject Offer(string name, GameObject next)
        {
            DoubleCoinsScriptClash offer = MiniGameParts.Offer(name, camera, click, loader, end.screen, next);
            offer.kontrola = kontrola;
            offer.gameObject.AddComponent<KontrolaPozadinskogZvuka>().pozadinskaMuz = music;
            return offer.gameObject;
        }
    }
}
