/*
 * Builds the scene at build index 3 by creating its GameObjects and components and wiring the
 * controllers' public fields to one another. A single CoinsController, ScreenFlowController,
 * ItemsController, XmlParserKojiVracaText, LevelController and MainSceneManager are created and
 * handed to each component that needs them. Objects that start hidden (rooms, props, dialogs,
 * shop, wheel) are created inactive, and the controllers' methods later switch them on. The
 * mini-games list is left active, so the scene opens on it. Its seven in-app rows point at the
 * build indexes that Scenes.RegisterAll registers.
 */
using UnityEngine;
using UnityEngine.UI;

// Build index 3, "4.MainScene": the pet's house, its controllers, dialogs and shops; it opens on the mini-games list.
public static partial class Scenes
{
    /// <summary>
    /// Makes one inactive child at the origin for each name and returns them in the same order as
    /// the names, so callers can pick a child by its position.
    /// </summary>
    static GameObject[] Children(GameObject parent, params string[] names)
    {
        GameObject[] made = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++) made[i] = Obj(names[i], parent, 0, 0, false);
        return made;
    }

    /// <summary>
    /// Each source sits on its own active child named by the prefix and its index, for example
    /// "Sound0" to "Sound15" for a count of 16. Array slot i is the object with suffix i.
    /// </summary>
    static AudioSource[] Sounds(GameObject parent, string name, int count)
    {
        AudioSource[] made = new AudioSource[count];
        for (int i = 0; i < count; i++) made[i] = Add<AudioSource>(name + i, parent);
        return made;
    }

    /// <summary>
    /// Builds a LevelElement from its three fields; nothing is checked or shared.
    /// </summary>
    static LevelElement Element(TypeOfDressElement type, int nameIndex, int level)
    {
        return new LevelElement { typeOfElement = type, nameOfElementIndex = nameIndex, level = level };
    }

    static partial void MainScene()
    {
        // The HUD camera is a separate object; it is handed to the mini-games list further down.
        Obj("Main Camera").AddComponent<Camera>();
        Camera hudCamera = Add<Camera>("HUD Camera");

        SoundController sound = Add<SoundController>("SoundController");
        // SoundController.PlayInterfaceSound and PlaySoundWithDelayFunction index into these 16
        // sources, so valid sound indexes are 0 to 15.
        sound.sounds = Sounds(sound.gameObject, "Sound", 16);
        MusicController music = Add<MusicController>("MusicController");
        // MusicController.MuteAllTracks sets the volume of both of these tracks to zero.
        music.tracks = Sounds(music.gameObject, "Track", 2);
        // This one parser is shared by the ItemsController, the mini-games list and the native-ad
        // row's title.
        XmlParserKojiVracaText xmlParser = Add<XmlParserKojiVracaText>("XmlParserKojiVracaText");

        // The top bar: coins, diamonds, level progress, the special offer and the video (wheel) button.
        GameObject topBar = Obj("TopBar");
        // The coins controller sits on its own root object, not under the top bar. Its coin and
        // diamond text arrays are filled where the list's balance buttons are made.
        CoinsController coins = Add<CoinsController>("CoinsController");
        Text coinsText = Label("CoinsText", topBar);
        Text diamondsText = Label("DiamondsText", topBar);
        Text levelText = Label("LevelText", topBar);
        // The fill image goes to LevelController.progressFillImage.
        Image progressFill = Add<Image>("ProgressFill", topBar);
        SpecialOfferController specialOffer = Add<SpecialOfferController>("SpecialOfferController");
        // The offer button starts visible; SpecialOfferController.BoughtSpecialOfferTurnOffButton
        // hides it.
        specialOffer.specialOfferButton = Obj("SpecialOfferButton", topBar);
        SetButtonForVideo videoButton = Add<SetButtonForVideo>("WheelButtonHolder", topBar);
        // The wheel button starts inactive under its active holder, with an Animator of its own.
        videoButton.videoButton = Obj("WheelButton", videoButton.gameObject, 0, 0, false);
        videoButton.videoBtnAnim = videoButton.videoButton.AddComponent<Animator>();

        // The pet with its outfits, the level-up effect and the rooms' props.
        GameObject pet = Obj("Kuce_Export_V1");
        // MainSceneManager lives on the pet object. Its room, bubble and level references are
        // assigned further down, after those objects exist.
        MainSceneManager manager = pet.AddComponent<MainSceneManager>();
        Animator petAnimator = pet.AddComponent<Animator>();
        DressUpCharacter dressCharacter = Add<DressUpCharacter>("DressUpCharacter", pet);
        // Six Odeca elements with name indexes 0 to 5. Their levels are 1, 2, 2, 3, 4 and 4, so
        // levels 2 and 4 each carry two outfits.
        dressCharacter.clothes = new[] {
            Element(TypeOfDressElement.Odeca, 0, 1), Element(TypeOfDressElement.Odeca, 1, 2), Element(TypeOfDressElement.Odeca, 2, 2),
            Element(TypeOfDressElement.Odeca, 3, 3), Element(TypeOfDressElement.Odeca, 4, 4), Element(TypeOfDressElement.Odeca, 5, 4) };
        // The outfits line up with the clothes above by index. Children leaves all six inactive,
        // so the next line turns on only Outfit0.
        dressCharacter.outfits = Children(dressCharacter.gameObject, "Outfit0", "Outfit1", "Outfit2", "Outfit3", "Outfit4", "Outfit5");
        dressCharacter.outfits[0].SetActive(true);
        // The effect starts hidden under the pet and is handed to LevelController.levelUpEffect.
        GameObject levelUpEffect = Obj("LevelUpEffect", pet, 0, 0, false);
        AnimationsController animations = Add<AnimationsController>("AnimationsController");
        // This is the same Animator as the pet's, so AnimationsController.AfterLevelUp fires its
        // trigger on the pet itself.
        animations.petAnimator = petAnimator;

        // The rooms (Constants.prethodnaSoba indexes them) and the bubbles over the pet.
        GameObject[] rooms = { Obj("LivingRoom", null, 0, 0, false), Obj("Kitchen", null, 0, 0, false),
            Obj("Bathroom", null, 0, 0, false), Obj("Bedroom", null, 0, 0, false) };
        BubblesController bubbles = Add<BubblesController>("BubblesController");
        // The holder is active, but it is a child of the inactive living room, so it is only live
        // when that room is shown. GameObject.Find, and with it a tap by name, does not see it
        // before then.
        GameObject mainBubbleHolder = Obj("MainBubbleHolder", rooms[0]);
        // The bubble is a one-unit collider button at (0, -5); Game.Tap touches that point.
        BubblesMainController mainBubble = Button("MainBubble", mainBubbleHolder, 0, -5).AddComponent<BubblesMainController>();
        mainBubble.gameObject.AddComponent<Animator>();
        mainBubble.mainSceneManager = manager;
        // The five images start inactive, in the order toilet, food, sleep, swing, shower.
        mainBubble.bubbleImages = Children(mainBubble.gameObject, "BubbleToilet", "BubbleFood", "BubbleSleep", "BubbleSwing", "BubbleShower");
        // Entry 0 is the main bubble holder in the living room. Entries 1 and 2 are the inactive
        // food and bath bubbles in the kitchen and bathroom.
        bubbles.bubbles = new[] { mainBubbleHolder, Obj("FoodBubble", rooms[1], 0, 0, false), Obj("BathBubble", rooms[2], 0, 0, false) };
        // Both bedroom bubbles are children of rooms[3] and start inactive.
        bubbles.bubblesForBedroom = Children(rooms[3], "SleepBubble", "WakeUpBubble");

        // These props start inactive. MainSceneManager's On...ButtonClick methods switch each one
        // on, and OnReturnToMainSceneButtonClick switches them all off again.
        GameObject toilet = Obj("Toilet", null, 0, 0, false);
        GameObject house = Obj("House", null, 0, 0, false);
        GameObject swing = Obj("Swing", null, 0, 0, false);
        GameObject shower = Obj("Shower", null, 0, 0, false);
        // The wheel starts inactive; MainSceneManager.WheelOfFortuneCamera turns it on.
        SpinTheWheelController wheel = Add<SpinTheWheelController>("WheelOfFortune", null, false);
        // The spin button starts on and the video button off. This is the same state that
        // ResetStateWhenWatchingVideoAgain restores.
        wheel.spinButton = Obj("SpinButton", wheel.gameObject);
        wheel.spinAgainVideoButton = Obj("SpinAgainVideoButton", wheel.gameObject, 0, 0, false);

        // The refrigerator: its food, one button per food (buy, video, locked).
        FoodShop fridge = Add<FoodShop>("Refrigerator Shop", null, false);
        // The two arrays are parallel: slot i of foodElements belongs to slot i of foodButtons.
        // FoodShop.foodForVideo indexes both.
        fridge.foodElements = new LevelElement[10];
        fridge.foodButtons = new SetUpFoodButton[10];
        for (int i = 0; i < 10; i++)
        {
            // Food i gets name index 7 + i and level 1 for i below 2, otherwise level i. So levels
            // run 1, 1, 2, 3, … 9, and ReturnElementsOnLevel(1) yields two foods. For food 0 the
            // video reward key is "Hrana7".
            fridge.foodElements[i] = Element(TypeOfDressElement.Hrana, 7 + i, i < 2 ? 1 : i);
            SetUpFoodButton food = Add<SetUpFoodButton>("FoodButton" + i, fridge.gameObject);
            // The buttons go in the order buy, video, locked. Food 0 starts with only its video
            // button on, every other food with only its buy button, and no locked button is on at
            // first.
            food.foodButtons = new[] { Obj("BuyFood", food.gameObject, 0, 0, i != 0), Obj("VideoFood", food.gameObject, 0, 0, i == 0), Obj("LockedFood", food.gameObject, 0, 0, false) };
            // The price is 20 + 10 * i: 20 for food 0 up to 110 for food 9. The locked label shows
            // the same figure.
            food.prices = Label("FoodPrice", food.foodButtons[0], (20 + 10 * i).ToString());
            food.lockedFoodPrices = Label("LockedFoodPrice", food.foodButtons[2], (20 + 10 * i).ToString());
            fridge.foodButtons[i] = food;
        }

        // From here the manager gets the room props, which it switches on and off by reference.
        LevelController level = Add<LevelController>("LevelController");
        manager.levelController = level;
        manager.bubblesController = bubbles;
        manager.toilet = toilet;
        manager.refrigeratorShop = fridge.gameObject;
        manager.house = house;
        manager.swing = swing;
        manager.shower = shower;
        manager.wheelOfFortune = wheel.gameObject;
        // The shadow fix starts visible under the pet; MainSceneManager.TurnOffMopsShadowFix hides
        // it.
        manager.mopsShadowFix = Obj("MopsShadowFix", pet);
        // The 2D bowls start off and the 3D bowls on. FoodBowlsController gives the same result
        // for any view other than "2D".
        manager.foodBowls2D = Obj("FoodBowls2D", null, 0, 0, false);
        manager.foodBowls3D = Obj("FoodBowls3D");

        // Dialogs.
        ScreenFlowController flow = Add<ScreenFlowController>("ScreenFlowController");
        // The dialog starts hidden. SetRewardDialog fills in its text, icons and title, and
        // RewardDialog then shows it.
        GameObject reward = Obj("RewardDialog", null, 0, 0, false);
        flow.rewardDialog = reward;
        flow.rewardAmountText = Label("RewardAmount", reward);
        flow.rewardCoinIcon = Obj("RewardCoinIcon", reward);
        // The coin icon on and the diamond icon off is what SetRewardDialog sets when coins is
        // true.
        flow.rewardDiamondIcon = Obj("RewardDiamondIcon", reward, 0, 0, false);
        // Title 0 is the purchase title and title 1 the reward title. SetRewardDialog's title
        // argument activates only the one at that index.
        flow.rewardTitles = new[] { Label("TitlePurchase", reward, "Thank you for your purchase!").gameObject, Label("TitleReward", reward, "Your reward", false).gameObject };
        // The message dialog starts hidden; ScreenFlowController.ShowMessage writes the text into
        // it and then shows it.
        GameObject message = Obj("MessageDialog", null, 0, 0, false);
        flow.messageDialog = message;
        flow.messageText = Label("MessageText", message);

        GameObject shop = Obj("Shop", null, 0, 0, false);
        Label("ShopTitle", shop, "Shop");
        // Each tab gets a label and an active marker; only the Coins marker starts on.
        foreach (string tab in new[] { "Coins", "Diamonds" })
        {
            SetUpHeaderButton header = Add<SetUpHeaderButton>(tab + "Tab", shop);
            Label(tab + "TabText", header.gameObject, tab);
            header.active = Obj(tab + "TabActive", header.gameObject, 0, 0, tab == "Coins");
        }
        flow.shop = shop;

        // The dialog is inactive, so GameObject.Find misses it. Game.Send's SetActive branch
        // searches Host.Objects() by its exact name, "7.ToTiredDialog", instead.
        ToTiredDialog tired = Add<ToTiredDialog>("7.ToTiredDialog", null, false);
        Label("ToTiredText", tired.gameObject, "Your pet is too tired to play. Watch a video to play anyway!");
        flow.toTiredDialog = tired.gameObject;

        ItemsController items = Add<ItemsController>("ItemsController");
        // ScreenFlowController.TurnOnLevelUpDialog calls SetLevelUp on this same ItemsController
        // before it shows the dialog.
        LevelUpScreen levelUp = Add<LevelUpScreen>("9.LevelUpDialog", null, false);
        levelUp.itemsController = items;
        levelUp.coinsController = coins;
        items.levelNumber = Label("LevelUpNumber", levelUp.gameObject);
        items.coinAmountLevelUp = Label("LevelUpCoins", levelUp.gameObject);
        items.diamondAmountLevelUp = Label("LevelUpDiamonds", levelUp.gameObject);
        items.rewardHolderVideo = Obj("RewardHolderVideo", levelUp.gameObject, 0, 0, false);
        items.clothesAmountTXT = Label("NewClothesAmount", levelUp.gameObject);
        // The new-food panel starts hidden and is the only entry of levelUpItem.
        ElementsToUnlockInterface newFood = Add<ElementsToUnlockInterface>("NewFood", levelUp.gameObject, false);
        newFood.elementName = Label("NewFoodName", newFood.gameObject);
        items.levelUpItem = new[] { newFood.gameObject };
        flow.levelUpDialog = levelUp.gameObject;
        flow.itemsController = items;

        DressUpRoom dressUp = Add<DressUpRoom>("2.DressUp", null, false);
        dressUp.dressCharacter = dressCharacter;
        dressUp.odecaZaVideo = 3;
        // The best-look dialog starts inactive and shares the one coins controller.
        BestLookRewardDialog bestLook = Add<BestLookRewardDialog>("24.BestLookRewardDialog", null, false);
        bestLook.coinsController = coins;

        // The daily bonus dialog: one field a day, four states each (diamonds D, coins C).
        GameObject daily = Obj("DailyBonusDialog", null, 0, 0, false);
        // Day 1 to 7 each get a field. Every field is its own object, so the names of its children
        // repeat from day to day.
        for (int day = 1; day <= 7; day++)
        {
            SetFieldsDailyBonus field = Add<SetFieldsDailyBonus>("DailyBonusField" + day, daily);
            // The four state children follow the order of
            // DailyRewardController.DailyBonusFieldState's members: Actual, Completed, Skipped,
            // Other. All four start inactive.
            field.fieldStateD = Children(field.gameObject, "ActualD", "CompletedD", "SkippedD", "OtherD");
            field.fieldStateC = Children(field.gameObject, "ActualC", "CompletedC", "SkippedC", "OtherC");
            // The value is ten times the day, so day 1 shows "+10" and day 7 shows "+70". It is
            // the only entry of allRewardFiledTexts.
            field.valueText = Label("Value", field.gameObject, "+" + (day * 10));
            field.allRewardFiledTexts = new[] { field.valueText };
            field.rewardAnimation = Obj("RewardAnimation", field.gameObject, 0, 0, false);
            field.checkMark = Obj("CheckMark", field.gameObject, 0, 0, false);
            field.checkMark2 = Obj("CheckMark2", field.gameObject, 0, 0, false);
            field.dayText = Label("DayText", field.gameObject, "Day " + day);
            field.missedText = Label("MissedText", field.gameObject, "Missed", false);
        }

        items.foodShop = fridge;
        items.dressCharacter = dressCharacter;
        items.coinsController = coins;
        // The localization component is added to the inactive 2.DressUp object rather than to a
        // new one.
        items.dressLocalization = dressUp.gameObject.AddComponent<DressUpLocalization>();
        items.xmlParser = xmlParser;
        items.screenFlowController = flow;

        level.levelNumberText = levelText;
        // The field name is used exactly as LevelController declares it.
        level.screenFlowConreoller = flow;
        level.itemsController = items;
        level.animController = animations;
        level.mainSceneManager = manager;
        level.progressFillImage = progressFill;
        level.levelUpEffect = levelUpEffect;

        // The mini-games list, open at start: seven games of this app, one external game, one native ad.
        MiniGamesScreenController list = Add<MiniGamesScreenController>("MiniGamesScreen");
        // The list gets the HUD camera made at the top of the scene.
        list.hudCamera = hudCamera;
        list.mainSceneManager = manager;
        list.screenFlowController = flow;
        list.xmlParser = xmlParser;
        tired.miniGamesScreenController = list;
        flow.miniGamesScreen = list.gameObject;
        // The rooms go in the order LivingRoom, Kitchen, Bathroom, Bedroom. TurnOnPreviousRoom
        // shows only the one at Constants.prethodnaSoba; a value of 1, for example, shows the
        // kitchen and hides the other three.
        flow.rooms = rooms;
        // These two balance buttons and the back button sit at height 11 with one-unit colliders,
        // so a tap by name reaches them while the list is active.
        GameObject coinsBalance = Button("CoinsBalanceShop", list.gameObject, -3, 11);
        GameObject diamondsBalance = Button("DiamondsBalanceShop", list.gameObject, 3, 11);
        Button("BackButton", list.gameObject, -6, 11);
        // Each text array holds both the top bar label and the balance label on the list.
        coins.coinsTextsUI = new[] { coinsText, Label("CoinsBalance", coinsBalance) };
        coins.diamondsTextsUI = new[] { diamondsText, Label("DiamondsBalance", diamondsBalance) };

        // The two arrays are parallel: juicysplash opens index 4 and catchthecake index 11. These
        // match the indexes in Scenes.RegisterAll, where 10 is not registered.
        string[] names = { "juicysplash", "drawlines", "stackjump", "tapthecolor", "clashofpets", "tower", "catchthecake" };
        int[] scenes = { 4, 5, 6, 7, 8, 9, 11 };
        list.allGames = new MiniGamesScreenController.AllGamesSettingsFinal();
        // Nine rows: seven in-app games, one external game and one native ad.
        list.contentContainer = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            MiniGamesScreenController.AllGamesSettings game = new MiniGamesScreenController.AllGamesSettings();
            // For the in-app games xmlNumber equals the row index. Rows 7 and 8 get -1 instead.
            if (i < 7) { game.gameName = names[i]; game.whatScene = scenes[i]; game.xmlNumber = i; game.iconTextureName = names[i] + "Icon"; }
            else if (i == 7) { game.gameName = "My Talking Lady Dog"; game.external = true; game.package = "com.mytalkingladydog.virtualpet"; game.xmlNumber = -1; game.iconTextureName = "LadyDogIcon"; }
            else { game.gameName = "NativeAd"; game.nativeAd = true; game.xmlNumber = -1; }
            list.allGames.Add(game);

            // The rows are 1.2 units apart, from y = 8 for row 0 down to y = -1.6 for row 8.
            GameObject row = Obj("MiniGameField" + i, list.gameObject, 0, 8 - 1.2f * i);
            // The rect spans 6 by 1 units around the row.
            RectTransform rect = row.AddComponent<RectTransform>();
            rect.offsetMin = new Vector2(-3, -0.5f);
            rect.offsetMax = new Vector2(3, 0.5f);
            MiniGameField field = row.AddComponent<MiniGameField>();
            // Obj sets the world position after parenting, so passing the row's y puts the button
            // level with its row. The name repeats in all nine rows; a path such as
            // "MiniGameField3/MiniGamesButton" lets GameObject.Find pick one.
            field.button = Button("MiniGamesButton", row, 0, row.transform.position.y);
            field.button.AddComponent<Animator>();
            field.gameName = Label("GameName", row);
            field.icon = Add<Image>("Icon", row);
            // Play starts shown and Download hidden. The native-ad button and its install text
            // start hidden in every row.
            field.playButton = Label("Play", row, "Play").gameObject;
            field.downloadButton = Label("Download", row, "Download", false).gameObject;
            field.nativeAdButton = Obj("NativeAdButton", row, 0, 0, false);
            field.nativeInstallText = Label("InstallText", field.nativeAdButton);
            // Only row 8 is a native ad. Its title comes from the shared parser, and it gets an
            // extra collider button at x 4.2.
            if (game.nativeAd)
            {
                xmlParserUIText title = row.AddComponent<xmlParserUIText>();
                title.text = field.gameName;
                title.xmlParser = xmlParser;
                Button("AdChoiceButton", row, 4.2f, row.transform.position.y);
            }
            // contentContainer slot i is row i, in the same order as allGames.
            list.contentContainer[i] = row.transform;
        }
    }
}
