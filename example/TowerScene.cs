/*
 * Builds the Tower scene around the TowerHolder object, which parents the camera, the crane and
 * the "Dizalica" animator. It adds the ground, the base, two block prefabs, a HUD, a pause screen,
 * an end screen and a double-coins offer. The TowerHolder script receives almost every part. The
 * crane holder gets one KranSaBlokom child for each block prefab, so that count follows the prefab
 * array.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Build index 9 ("10.Tower"). The base (2 x 1) stands at (0, 0) on the ground; the crane swings at y 6 between
    // x -3 and 3 and drops a block (1 x 1, later 1 x 0.5) where it is. "TowerHolder" carries the crane and the camera up.
    static partial void Tower()
    {
        GameObject holderObject = Obj("TowerHolder");
        // The camera is a child of TowerHolder, so it moves with it.
        Camera camera = Obj("Main Camera", holderObject).AddComponent<Camera>();
        AudioSource click = Add<AudioSource>("KlikZvuk");
        GameObject loader = MiniGameParts.Loader();
        TowerHolder holder = holderObject.AddComponent<TowerHolder>();
        holder.HudCamera = camera;
        // lerpTime is set to 2 on the holder script.
        holder.lerpTime = 2;

        GameObject crane = Obj("Crane", holderObject, 0, 6);
        moveLeftRight swing = crane.AddComponent<moveLeftRight>();
        swing.leftLimit = -3;
        swing.rightLimit = 3;
        holder.Crane = crane.transform;
        holder.cranAnimator = crane.AddComponent<Animator>();
        // CraneHolder is a child of the crane, so it follows the crane's swing.
        GameObject craneHolder = Obj("CraneHolder", crane, 0, 6);
        holder.CraneHolder = craneHolder.transform;
        // Dizalica is a child of TowerHolder, not of the crane, so it does not swing.
        holder.dizalicaAnimator = Obj("Dizalica", holderObject, 0, 7).AddComponent<Animator>();
        holder.Container = Obj("Container").transform;

        GameObject floor = Obj("Osnova");
        floor.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
        floor.AddComponent<MeshFilter>().mesh = new Mesh { name = "Osnova" };
        holder.osnova = floor.transform;
        // The ground is 40 x 1 at y -1, so it spans y -1.5 to -0.5; the base at y 0 with height 1
        // spans -0.5 to 0.5 and rests right on it.
        Obj("Zemlja", null, 0, -1).AddComponent<BoxCollider2D>().size = new Vector2(40, 1);

        holder.prefabObjekati = new[] { Block("Blok", 1), Block("BlokNizak", 0.5f) };
        // With two prefabs this makes KranSaBlokom0 and KranSaBlokom1.
        for (int i = 0; i < holder.prefabObjekati.Length; i++) Obj("KranSaBlokom" + i, craneHolder, 0, 6);

        GameObject hud = Obj("HUD");
        holder.coinsScoreTXT = Label("coinsScoreTXT", hud);
        Button("PauseDugme", hud, 8, 10).AddComponent<Animator>();
        holder.tutorijal = Obj("Tutorijal", hud, 0, 0, false);
        holder.efekatPinPoint = Obj("EfekatPinPoint", null, 0, 0, false);
        holder.KlikZvuk = click;
        holder.pinPointZvuk = Add<AudioSource>("PinPointZvuk");
        holder.gameOverZuvk = Add<AudioSource>("GameOverZvuk");
        holder.redjanjeZgradaZvuci = new[] { Add<AudioSource>("RedjanjeZvuk0"), Add<AudioSource>("RedjanjeZvuk1"), Add<AudioSource>("RedjanjeZvuk2") };

        GameObject pause = Obj("PauseTower", null, 0, 0, false);
        PauseScript pauseScript = MiniGameParts.Pause(pause, click, hud, camera, loader);
        pauseScript.mraz = pause.AddComponent<AudioSource>();
        MiniGameParts.PauseButtons(pause);
        holder.pausaObjekat = pause;

        MiniGameParts.EndParts end = MiniGameParts.EndScreen("KrajIgreTower", "NativeInstallDugme", "AdSenceDugme", "DoubleCoinsDugme");
        // The end screen's script isn't kept and gets no KojaIgrica, unlike the other scenes.
        end.Fill<KrajIgrice>(camera, click, loader);
        holder.krajIgreObjekat = end.screen;

        // As in Stack Jump, the offer's next screen is the end screen itself.
        holder.doubleCoinsObjekat = MiniGameParts.Offer("DoubleCoinsTower", camera, click, loader, end.screen, end.screen).gameObject;

        // A block prefab: a dynamic body, its box, its mesh (same mesh = same size for the perfect-drop bonus).
        GameObject Block(string name, float height)
        {
            GameObject block = Host.Prefab(name);
            block.AddComponent<Rigidbody2D>();
            // The box is 1 wide and as high as the prefab: 1 for Blok, 0.5 for BlokNizak.
            block.AddComponent<BoxCollider2D>().size = new Vector2(1, height);
            block.AddComponent<MeshFilter>().mesh = new Mesh { name = name };
            block.AddComponent<BlockSettings>();
            return block;
        }
    }
}
