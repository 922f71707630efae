/*
 * Holds the game's shared state as public static fields, so any script can read and write them as
 * Constants.x without holding an instance. The fields cover a day enum, the two currency totals,
 * grouped placement vectors, many boolean flags, shop reward tables, price strings, and native ad
 * texts and image paths. The other classes here use it as a common blackboard. CoinsController
 * loads, clamps and saves brojKoina and brojDijamanata. BubblesMainController picks a bubble from
 * five of the boolean flags and ignores taps while poceoLevelUp is set. Nothing in this class
 * resets a value, and static fields survive scene loads, so each field keeps whatever was last
 * written until the app restarts.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Derives from MonoBehaviour, yet every member is static or a nested type, so the fields are
/// usable whether or not a component instance exists in any scene.
/// </summary>
public class Constants : MonoBehaviour
{
    /// <summary>
    /// Members take implicit values in declared order, from Default as 0 to PremiumChes7Days as 23.
    /// Inserting or reordering a member shifts the number of every later one, which matters
    /// wherever a value is stored or compared as an int.
    /// </summary>
    public enum DayType
    {
        Default,
        Day5,
        Day10,
        Day15,
        Day20,
        Day25,
        Day30,
        Chest1,
        Chest2,
        Chest3,
        ColecctSweetheart,
        ColecctGiggly,
        ColecctDiva,
        ColecctPrincess,
        BlackandWhiteFur,
        InstallGame1,
        InstallGame2,
        Upgrade1,
        Upgrade2,
        Upgrade3,
        Video,
        Diamonds,
        PremiumChestCode,
        PremiumChes7Days,
    };

    /// <summary>
    /// Defaults to true before any script assigns it.
    /// </summary>
    public static bool          ImaNet      = true;

    /// <summary>
    /// CoinsController.Awake loads this from the PlayerPrefs key "brojKoina". Its increase and
    /// decrease methods keep it within 0 to 99999999, and its Update animates the on-screen coin
    /// texts toward it.
    /// </summary>
    public static int           brojKoina;
    /// <summary>
    /// Stored under the PlayerPrefs key "numberOfDiamonds", not under its own field name.
    /// CoinsController keeps it in the same 0 to 99999999 range as brojKoina.
    /// </summary>
    public static int           brojDijamanata;

    /// <summary>
    /// Each group of three Vector3 fields below shares a suffix (1, Kuh1, Kup1, Spav1, Tusiranje1,
    /// PranjeZuba1, DressUp, Photo, PhotoUdaljena). In every group the middle vector has three
    /// equal components. The third vector's y is -180 in every group except PhotoUdaljena, which
    /// uses 90.
    /// </summary>
    public static Vector3       pozModela1              = new Vector3(0f, 0.033f, -0.214f);
    public static Vector3       velModela1              = new Vector3(1.2f, 1.2f, 1.2f);
    public static Vector3       rotModela1              = new Vector3(5f, -180f, 0f);

    public static Vector3       pozModelaKuh1           = new Vector3(0f, 0.059f, 0.193f);
    public static Vector3       velModelaKuh1           = new Vector3(2.1f, 2.1f, 2.1f);
    public static Vector3       rotModelaKuh1           = new Vector3(5f, -180f, 0f);

    public static Vector3       pozModelaKup1           = new Vector3(0.035f, 0.0165f, -0.117f);
    public static Vector3       velModelaKup1           = new Vector3(0.7f, 0.7f, 0.7f);
    public static Vector3       rotModelaKup1           = new Vector3(3f, -180f, 0f);

    public static Vector3       pozModelaSpav1          = new Vector3(0.009f, -0.161f, 0.115f);
    public static Vector3       velModelaSpav1          = new Vector3(0.67f, 0.67f, 0.67f);
    public static Vector3       rotModelaSpav1          = new Vector3(-3f, -180f, 0f);

    public static Vector3       pozModelaTusiranje1     = new Vector3(-0.057f, -0.055f, 0.011f);
    public static Vector3       velModelaTusiranje1     = new Vector3(0.74f, 0.74f, 0.74f);
    public static Vector3       rotModelaTusiranje1     = new Vector3(-7f, -180f, 0f);

    /// <summary>
    /// These values are on a far larger scale than the other groups: 100 and 83 here, against
    /// values under about 2.1 elsewhere. A value copied between this group and another will
    /// therefore not land in a comparable place.
    /// </summary>
    public static Vector3       pozModelaPranjeZuba1    = new Vector3(100.0f, -28.4f, 8.2f);
    public static Vector3       velModelaPranjeZuba1    = new Vector3(83f, 83f, 83f);
    public static Vector3       rotModelaPranjeZuba1    = new Vector3(0f, -180f, 0f);

    public static Vector3       pozModelauDressUp       = new Vector3(-0.014f, 0.049f, -0.214f);
    public static Vector3       velModelaDressUp        = new Vector3(1.2f, 1.2f, 1.2f);
    public static Vector3       rotModelaDressUp        = new Vector3(0f, -180f, 0f);

    public static Vector3       pozModelauPhoto         = new Vector3(0f, 0.092f, -0.25f);
    public static Vector3       velModelaPhoto          = new Vector3(0.55f, 0.55f, 0.55f);
    public static Vector3       rotModelaPhoto          = new Vector3(9f, -180f, 0f);

    /// <summary>
    /// Shares the y and z of the Photo group's first vector and all of its middle vector. Only the
    /// x (-0.22 against 0) and the third vector differ.
    /// </summary>
    public static Vector3       pozModelauPhotoUdaljena = new Vector3(-0.22f, 0.092f, -0.25f);
    public static Vector3       velModelaPhotoUdaljena  = new Vector3(0.55f, 0.55f, 0.55f);
    public static Vector3       rotModelaPhotoUdaljena  = new Vector3(0f, 90f, 0f);

    /// <summary>
    /// The boolean fields from here on are plain flags with no accessor logic, and any script sets
    /// or clears them directly. A flag set before leaving a scene is still set when the next scene
    /// reads it, unless some script clears it.
    /// </summary>
    public static bool          tutorial                = false;

    public static bool          piski                   = false;
    public static bool          kaki                    = false;

    public static bool          uToaleteJe              = false;
    public static bool          otvorenJeFrizider       = false;

    public static bool          animcijaDokMenjaStajlinge       = false;

    public static bool          rewardedVideoPao        = false;

    public static bool          wheelOfFortuneActive    = false;

    public static bool          odgledaoVideoClash      = false;
    public static bool          odgledaoVideoCatch      = false;

    public static bool          zatvaranjeTranzicija    = false;

    public static bool          grantChurnGift          = false;

    public static bool          pustenVideoIzMiniIgrica = false;

    public static bool          aktiviranaPauzaCatchTheCake = false;

    public static bool          prviPutNePodesavajSplash    = true;

    public static int           randomSplash                = 0;

    public static bool          gledajVideoZaHranu      = false;
    public static bool          gledajVideoZaOdecu      = false;
    public static bool          gledajVideoNaDugme      = false;
    public static bool          gledajVideoUProdavnici  = false;
    public static bool          gledajVideoNaPoklon     = false;
    public static bool          gledajVideoZaSpavanje   = false;

    public static int           magazineLevel           = 0;

    public static bool          omoguciSlikanjeZaMagazin    = false;

    public static bool          fotoSobaAktivna         = false;
    public static bool          nemaViseMagazina        = false;

    /// <summary>
    /// level starts at 1 and maksimalniLevel is 29. Nothing in this class clamps level to that
    /// bound, so code that raises level has to compare against maksimalniLevel itself.
    /// </summary>
    public static int           level                   = 1;
    public static int           maksimalniLevel         = 29;
    public static bool          imaNovaGarderoba        = false;
    public static bool          imaNoveHrana            = false;

    public static int           moguceSminkanjeNivo     = 1;
    public static int           mogucManikirNivo        = 1;


    public static bool          Chartboost              = false;

    /// <summary>
    /// These four flags are independent booleans, and nothing here keeps them consistent with one
    /// another; for example, dialogOverDialogActive can be true while dialogActive is false.
    /// </summary>
    public static bool          dialogActive            = false;
    public static bool          dialogOverDialogActive  = false;
    public static bool          fullScreenActive        = false;
    public static bool          zabranaKlika            = false;

    /// <summary>
    /// BubblesMainController.Update reads poceoLevelUp. While it is true, neither a press nor a
    /// release is recorded, so no bubble tap can trigger an action.
    /// </summary>
    public static bool          poceoLevelUp            = false;
    public static bool          poceloLjuljanje         = false;
    /// <summary>
    /// poceoIdleZaJedenje also moves the bubble. BubblesMainController.SetPosition puts the
    /// bubble's parent at local y 100 while this is true, and at the local origin otherwise.
    /// </summary>
    public static bool          poceoIdleZaJedenje      = false;
    public static bool          poceoIdleZaTusiranje    = false;
    public static bool          poceloIspiranjePene     = false;
    public static bool          poceoIdleZaWC           = false;
    public static bool          poceoDaPiski            = false;

    public static bool          vratiStandardniIdle     = false;

    public static bool          uKuciciJe               = false;
    public static bool          poceoDressUp            = false;

    public static bool          introAnimationStart     = false;

    public static bool          mazisAvatara            = false;
    public static bool          spavaAvatar             = false;

    public static bool          aktivanBubble           = false;

    public static bool          toTiredIzMiniGames      = false;

    public static bool          moguNotifikacije        = true;

    public static bool          notifDozvojene          = true;

    public static bool          muzika                  = true;

    public static bool          aktivnaPranjeZubaSoba   = false;

    public static bool          upaliVolumeEkran        = false;
    public static bool          izMiniIgrica            = false;

    public static bool          upaliMikrofonGlavnaScena = false;

    public static bool          prikaziSpecial          = false;
    public static bool          prikaziSpecialDijalogJednomPoSesiji = false;
    public static bool          prikaziFaceLogInDijalogJednomPoSesiji = false;
    public static bool          pokreceSpecialOfferSaDugmeta = false;
    public static bool          pokreceSpecialOfferSaDijaloga = false;
    public static bool          pokreceSpecialOfferIzShopa = false;

    public static bool          imaUpdate               = false;

    public static bool          settingsIzFotoSobe      = false;

    public static bool          shopIzFrizidera         = false;
    public static bool          shopIzDressUp           = false;
    public static bool          shopIzAboutDeveloper    = false;

    public static bool          BioUManikir             = false;
    public static bool          upaliShopIzManikira     = false;

    public static bool          facebookEkranIzDressUp  = false;
    public static bool          sminkanjeIzDressUp      = false;
    public static bool          manikirIzDressUp        = false;
    public static bool          spaSalonDirektno        = false;

    public static bool          shopIzDnevne            = false;
    public static bool          shopIzKuhinje           = false;
    public static bool          shopIzKupatila          = false;
    public static bool          shopIzSpavace           = false;

    public static bool          upaliShopIzListeMiniIgrica  = false;

    public static bool          shopIzSaveEkrana        = false;
    public static bool          shopIzLoadEkrana        = false;

    public static bool          pustenVideoNaKutiju     = false;
    public static bool          pustenVideoMiniIgre     = false;

    public static bool          promenioOutFit          = false;

    public static bool          dressUpSobaAktivna      = false;
    public static bool          tusiranjeSobaAktivna    = false;

    public static bool          upaliDnevnuSobuIzNotif  = false;
    public static bool          upaliKuhinjuSobuIzNotif = false;
    public static bool          upaliKupatiloobuIzNotif = false;
    public static bool          upaliSpavacuSobuIzNotif = false;

    /// <summary>
    /// Both start at 0. Assigning kojaSoba does not update prethodnaSoba, so code that needs both
    /// must copy the old value over before overwriting kojaSoba.
    /// </summary>
    public static int           prethodnaSoba           = 0;
    public static int           kojaSoba                = 0;

    /// <summary>
    /// BubblesMainController checks piskiMuSe, gladanJe, umoranJe, smorenJe and prljavJe in that
    /// order and acts only on the first one set. With gladanJe and umoranJe both true, only bubble
    /// image 1 appears and the food action runs. tuzanJe, srecanJe and prljaviZubi are not read
    /// there.
    /// </summary>
    public static bool          smorenJe                = false;
    public static bool          tuzanJe                 = false;
    public static bool          srecanJe                = false;
    public static bool          piskiMuSe               = false;
    public static bool          gladanJe                = false;
    public static bool          umoranJe                = false;

    public static bool          prljavJe                = false;
    public static bool          prljaviZubi             = false;

    public static bool          drugiPutTutorial        = false;

    public static bool          izPosebnihMiniIgrica    = false;

    public static bool          neStopirajUspavanku     = false;

    public static bool          poceoMiniIgricu         = false;
    public static bool          odigraoMiniIgricu       = false;

    public static bool          igraoMiniIgruUOvojSesiji    = false;

    public static bool          bioUSminkanjuOvojSesiji     = false;
    public static bool          bioUNailSalonuOvojSesiji    = false;

    public static float         vremePaljenjaMiniIgrice     = 0f;
    public static int           brojacPartijaMiniGames      = 0;

    public static bool          fullGame                    = false;

    public static bool          promenioDecorSobe           = false;

    public static bool          imaVideoReklame             = false;

    public static bool          coinsShop                   = false;
    public static bool          diamondsShop                = false;
    public static bool          dialogIzShopa               = false;
    public static bool          dialogIzLevelUp             = false;

    /// <summary>
    /// Declared without initializers, so these four arrays and the string are null until assigned,
    /// for example from the A or B set below, whose types and lengths match. Reading an element
    /// before then throws NullReferenceException.
    /// </summary>
    public static int[]         dobitakCoinShop;
    public static string[]      dobitakCoinShopFormated;
    public static int[]         dobitakDiamondsShop;
    public static string[]      dobitakDiamondsShopFormated;
    public static string        dobitakDiamondsShopSpecialOfferOldValue;

    /// <summary>
    /// Each int array has a string twin with the same seven entries, index for index, written with
    /// a leading space and a space as the thousands separator. In set A, index 2 is 5000 and " 5
    /// 000". Neither is computed from the other, so changing a number means editing its twin at the
    /// same index too.
    /// </summary>
    public static int[]         dobitakCoinShopA            = new int[] { 25000, 200, 5000, 11000, 25000, 55000, 195000 };
    public static string[]      dobitakCoinShopFormatedA    = new string[] { " 25 000", " 200", " 5 000", " 11 000", " 25 000", " 55 000", " 195 000" };
    public static int[]         dobitakDiamondsShopA        = new int[] { 1000, 20, 200, 550, 1250, 2000, 6500 };
    public static string[]      dobitakDiamondsShopFormatedA= new string[] { " 1 000", " 20", " 200", " 550", " 1 250", " 2 000", " 6 500" };
    public static string        dobitakDiamondsShopSpecialOfferOldValueA    = " 500";

    /// <summary>
    /// Set B keeps the first two entries of set A (25000 and 200 coins, 1000 and 20 diamonds) and
    /// has smaller values in the other five. Both sets use " 500" as the special offer old value
    /// string.
    /// </summary>
    public static int[]         dobitakCoinShopB            = new int[] { 25000, 200, 1200, 4600, 8200, 20600, 60200 };
    public static string[]      dobitakCoinShopFormatedB    = new string[] { " 25 000", " 200", " 1 200", " 4 600", " 8 200", " 20 600", " 60 200" };
    public static int[]         dobitakDiamondsShopB        = new int[] { 1000, 20, 50, 160, 350, 730, 2600 };
    public static string[]      dobitakDiamondsShopFormatedB= new string[] { " 1 000", " 20", " 50", " 160", " 350", " 730", " 2 600" };
    public static string        dobitakDiamondsShopSpecialOfferOldValueB = " 500";

    /// <summary>
    /// Three entries, rising from 200 to 1200.
    /// </summary>
    public static int[]         ceneKovcezi                 = new int[] { 200, 500, 1200 };

    /// <summary>
    /// Prices are stored as ready-to-show strings, so they are displayed exactly as written and
    /// cannot be compared or summed without parsing. The C and D sets currently hold identical
    /// values.
    /// </summary>
    public static string        cenaSpecialOfferC           = "$4.99";

    public static string        paketC1                     = "$1.99";
    public static string        paketC2                     = "$4.99";
    public static string        paketC3                     = "$9.99";
    public static string        paketC4                     = "$19.99";
    public static string        paketC5                     = "$49.99";

    public static string        cenaSpecialOfferD           = "$4.99";

    public static string        paketD1                     = "$1.99";
    public static string        paketD2                     = "$4.99";
    public static string        paketD3                     = "$9.99";
    public static string        paketD4                     = "$19.99";
    public static string        paketD5                     = "$49.99";

    public static int           facebookLogIn               = 10;

    public static int           cenaSkeepSleepPotiona       = 4;

    public static bool          noviRateDijalog             = false;

    /// <summary>
    /// Both start as string.Empty rather than null, so reading Length or comparing them is fine
    /// before any assignment.
    /// </summary>
    public static string        gameVersionNumber           = string.Empty;

    public static bool          skinuoPodatkeSaFireBase     = false;

    public static string        idPrikazanogPrijatelja      = string.Empty;

    /// <summary>
    /// Every field is a string, including likes, dislikes and level, so sorting or adding them
    /// needs parsing first. A new instance has all five fields null.
    /// </summary>
    public class    PodaciSaFirebase
    {
        public string           id;
        public string           data;
        public string           likes;
        public string           dislikes;
        public string           level;
    };

    /// <summary>
    /// Created as an empty list when the class's static fields initialize, so it is non-null before
    /// anything is added. Its entries are PodaciSaFirebase objects.
    /// </summary>
    public static List<PodaciSaFirebase>    listaSkorova    = new List<PodaciSaFirebase>();

    public static bool          otkljucaniSviItemi          = true;
    public static bool          otkljucaniSviItemiDressUp   = true;

    public static bool          imaSaveGame                 = false;
    public static bool          prijavljenNaGoogle          = false;

    public static bool          upaliDnevneNagradeEkran     = false;
    public static bool          dobijaNovciceDnevneNagrade  = false;

    public static bool          animacijaPosleNailSalona    = false;
    public static bool          animacijaPosleMakeUp        = false;

    public static bool          biouFacebookSobu            = false;

    public static bool          boxCollidersSet             = false;

    public static bool          iphoneX                     = false;

    public static bool          ATest                       = false;
    public static bool          BTest                       = false;
    public static bool          CTest                       = false;
    public static bool          sedamDanaTest               = false;
    public static bool          omoguciLevelUpNaDugme       = false;
    public static bool          dnevniBonustest             = false;

    public static bool          posleTutorijaFlag           = false;

    /// <summary>
    /// Starts at -1 rather than 0.
    /// </summary>
    public static int           trenutnaVerzijaIgre         = -1;

    public static bool          screenShotIzPranjaZuba      = false;
    public static bool          screenShotIzFotoSobe        = false;
    public static bool          screenShotIzDressUp         = false;
    public static bool          screenShotIzSlikanjaSaKamerom   = false;

    public static bool          ugasiFacebook               = true;

    public static bool          shareSlikeEkranIzSoba       = false;

    public static bool          aboutDevActive              = false;

    public static int           brojKoinaKojiFaleDoCene     = 0;

    public static int           brojDijamantaZaTrade        = 0;
    public static int           unlockNowCena               = 0;
    public static int           unlockNowLevel              = 0;
    public static int           brojDijamanataZaUnlockNow   = 0;

    public static int           cenaNivoaUDijamantima       = 6;

    public static int           cenaDijamantaUKoinima       = 80;

    public static int           nagradaZaNajboljiIzgled     = 0;

    public static string        headLineTxt                 = string.Empty;
    public static string        bodyLineTxt                 = string.Empty;
    public static string        clickTxt                    = string.Empty;
    public static bool          imaNativeAd                 = false;
    /// <summary>
    /// The logo and image paths are built once, when the class's static fields initialize, by
    /// appending a fixed relative path to Application.persistentDataPath. Each ad group (default,
    /// MiniGames, Lista, Interstitial) has its own folder, so their files do not share a path.
    /// </summary>
    public static string        putanjaDoLogoa              = Application.persistentDataPath + "/NativeAdImage/logo.png";
    /// <summary>
    /// The default and Interstitial groups start with fixed English texts such as "Title" and
    /// "Install now", while the MiniGames and Lista texts start empty.
    /// </summary>
    public static string        adtitle                     = "Title";
    public static string        adCalltoAction              = "Install now";
    public static string        adAdChoiceUrl               = string.Empty;
    public static string        adDescription               = string.Empty;

    public static bool          imaNativeAdMiniGames                = false;
    public static string        putanjaDoLogoaMiniGames             = Application.persistentDataPath + "/NativeAdImageMiniGames/logo.png";
    public static string        adtitleMiniGames                    = string.Empty;
    public static string        adCalltoActionMiniGames             = string.Empty;
    public static string        adAdChoiceUrlMiniGames              = string.Empty;
    public static string        adDescriptionMiniGames              = string.Empty;

    public static bool          imaNativeAdLista                = false;
    public static string        putanjaDoLogoaLista             = Application.persistentDataPath + "/NativeAdImageLista/logo.png";
    public static string        adtitleLista                    = string.Empty;
    public static string        adCalltoActionLista             = string.Empty;
    public static string        adAdChoiceUrlLista              = string.Empty;
    public static string        adDescriptionLista              = string.Empty;

    public static bool          imaNativeAdInterstitial         = false;
    public static bool          prikaziLogoAdInterstitial       = false;
    /// <summary>
    /// The interstitial group alone keeps two files, largeImage.png and logo.png, in the same
    /// folder.
    /// </summary>
    public static string        putanjaDoSlikeInterstitial      = Application.persistentDataPath + "/NativeInterstital/largeImage.png";
    public static string        putanjaDoLogoaInterstitial      = Application.persistentDataPath + "/NativeInterstital/logo.png";
    public static string        adtitleInterstitial             = "Title Inter";
    public static string        adCalltoActionInterstitial      = "Install call to action";
    public static string        adAdChoiceUrlInterstitial       = string.Empty;
    public static string        adDescriptionInterstitial       = "Description";
}
