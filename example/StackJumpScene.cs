/*
 * Builds the Stack Jump scene: a ground box, a physics character with three trigger sensors and a
 * kinematic block prefab. It also makes the HUD, a pause screen, an end screen and a double-coins
 * offer. The block-holder object is made early, but its fields are filled only at the end, once
 * every part it points to exists. The character's model and turn animators both feed one
 * StackJumpModelAnimator, which the holder receives as its character.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Build index 6: Stack Jump. The character stands on the ground at (0, 0.5); blocks slide in at its height.
    static partial void StackJump()
    {
        Camera camera = Obj("Main Camera").AddComponent<Camera>();
        AudioSource click = Add<AudioSource>("KlikZvuk");
        GameObject loader = MiniGameParts.Loader();
        KontrolaBlokova holder = Add<KontrolaBlokova>("StackJumpHolder");

        testPozadina background = Add<testPozadina>("Pozadina");
        background.grupa1Poz = Obj("PozadinaGrupa1", background.gameObject).AddComponent<RectTransform>();
        background.grupa2Poz = Obj("PozadinaGrupa2", background.gameObject).AddComponent<RectTransform>();

        // The 4 x 1 ground centred at y -0.5 has its top edge at y 0, where the character at y 0.5
        // stands.
        Obj("Osnova", null, 0, -0.5f).AddComponent<BoxCollider2D>().size = new Vector2(4, 1);
        GameObject hero = Obj("Karakter", null, 0, 0.5f);
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<BoxCollider2D>();
        StackJumpModelAnimator model = hero.AddComponent<StackJumpModelAnimator>();
        model.animator = Obj("KarakterModel", hero, 0, 0.5f).AddComponent<Animator>();
        GameObject turn = Obj("KarakterOkret", hero, 0, 0.5f);
        model.animator2 = turn.AddComponent<Animator>();
        // The turn object reports back to the same model script that holds both animators.
        turn.AddComponent<zavrsioAnimOkret>().animModela = model;
        // The side sensors sit at x ±0.55, each 0.1 wide and 0.8 tall around y 0.6, so they cover
        // y 0.2 to 1.0.
        Sensor("levo", hero, -0.55f, 0.6f, 0.1f, 0.8f);
        Sensor("desno", hero, 0.55f, 0.6f, 0.1f, 0.8f);
        // The bottom sensor is 0.4 x 0.2 around y -0.15, so it covers y -0.25 to -0.05.
        Sensor("dole", hero, 0, -0.15f, 0.4f, 0.2f);

        GameObject block = Host.Prefab("Blok");
        // The block prefab is kinematic, so it moves only under its own script and gravity does
        // not pull it.
        block.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        block.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        block.AddComponent<KretanjeBlokova>();
        // The three ship parts are children of the prefab, so each copy carries its own.
        block.AddComponent<PodesiGrafikuZaBrod>().deloviBroda = new[] { Obj("Brod1", block), Obj("Brod2", block), Obj("Brod3", block) };

        GameObject hud = Obj("HUD");
        Text scoreText = Label("scoreTXT", hud);
        Button("PauseDugme", hud, 8, 8);

        GameObject pause = Obj("PauseStackJump", null, 0, 0, false);
        PauseScriptStackJump pauseScript = pause.AddComponent<PauseScriptStackJump>();
        pauseScript.KlikZvuk = click;
        pauseScript.loader = loader;
        pauseScript.HudCamera = camera;
        MiniGameParts.PauseButtons(pause);
        Button("ResumeDugme1", pause, 6, 4);
        string[] promo = { "emmaDugme", "mashaDugme", "oscarDugme", "ladyDogDugme" };
        // The cross-promo buttons form a row at x -6, -4, -2 and 0 on y 2, under the pause row at
        // y 4.
        for (int i = 0; i < promo.Length; i++) Button(promo[i], pause, -6 + 2 * i, 2);

        MiniGameParts.EndParts end = MiniGameParts.EndScreen("KrajIgreStackJump", "nativeAdDugme", "adchoiceDugme", "DoubleCoinsDugme");
        KrajIgriceStackJump kraj = end.Fill<KrajIgriceStackJump>(camera, click, loader);
        kraj.KojaIgrica = 0;

        // The end screen is passed both as the offer's end screen and as its next screen.
        GameObject doubleCoins = MiniGameParts.Offer("DoubleCoinsStackJump", camera, click, loader, end.screen, end.screen).gameObject;

        // The holder is wired last because it needs the block, the model, the HUD, the pause
        // screen, the offer and the end screen.
        holder.HudCamera = camera;
        holder.blokPrefab = block;
        holder.karakter = model;
        holder.scoreTXT = scoreText;
        holder.HUD = hud;
        holder.pausaObjekat = pause;
        holder.doubleCoinsObjekat = doubleCoins;
        holder.krajIgreObjekat = end.screen;
        holder.KlikZvuk = click;

        // A trigger box on the character, at world (x, y) while it stands on the ground.
        void Sensor(string name, GameObject parent, float x, float y, float width, float height)
        {
            // Every sensor is a trigger, so it detects contact without pushing the character.
            BoxCollider2D box = Obj(name, parent, x, y).AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = true;
        }
    }
}
