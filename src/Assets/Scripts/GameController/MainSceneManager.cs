/*
 * Opens and closes the pet's rooms and props by switching their objects on or off and setting the
 * matching Constants flags. Every opener sets one flag and shows one object.
 * OnReturnToMainSceneButtonClick clears the opener flags and hides the room objects; the wheel and
 * Constants.wheelOfFortuneActive are left as they are. Awake needs levelController already
 * assigned.
 */
using UnityEngine;

public class MainSceneManager : MonoBehaviour
{
    public LevelController      levelController;
    public BubblesController    bubblesController;

    [Header("------ Rooms ------")]
    public GameObject           toilet;
    public GameObject           refrigeratorShop;
    public GameObject           house;
    public GameObject           swing;
    public GameObject           shower;
    public GameObject           wheelOfFortune;

    [Header("------ Other ------")]
    public GameObject           mopsShadowFix;
    public GameObject           foodBowls2D;
    public GameObject           foodBowls3D;

    void Awake()
    {
        // levelController must be set before this Awake runs, or the call fails on null.
        levelController.LoadOnAwakeFromEneryController();
    }

    public void OnToiletButtonClick()
    {
        Constants.uToaleteJe            = true;
        toilet.SetActive(true);
    }

    public void OnFoodButtonClick()
    {
        Constants.otvorenJeFrizider     = true;
        refrigeratorShop.SetActive(true);
    }

    public void OnHouseButtonClick()
    {
        Constants.uKuciciJe             = true;
        Constants.spavaAvatar           = true;
        house.SetActive(true);
    }

    public void OnSwingButtonClick()
    {
        Constants.poceloLjuljanje       = true;
        swing.SetActive(true);
    }

    public void OnShowerButtonClick()
    {
        Constants.tusiranjeSobaAktivna  = true;
        shower.SetActive(true);
    }

    /// <summary>
    /// The wheel of fortune is not closed here.
    /// </summary>
    public void OnReturnToMainSceneButtonClick()
    {
        Constants.uToaleteJe            = false;
        Constants.otvorenJeFrizider     = false;
        Constants.uKuciciJe             = false;
        Constants.spavaAvatar           = false;
        Constants.poceloLjuljanje       = false;
        Constants.tusiranjeSobaAktivna  = false;

        toilet.SetActive(false);
        refrigeratorShop.SetActive(false);
        house.SetActive(false);
        swing.SetActive(false);
        shower.SetActive(false);
    }

    /// <summary>
    /// Besides leaving the house, this clears Constants.umoranJe and stores the given energy under
    /// "Energija".
    /// </summary>
    public void SkippedSleepOnButton(int energy)
    {
        Constants.spavaAvatar   = false;
        Constants.uKuciciJe     = false;
        Constants.umoranJe      = false;
        house.SetActive(false);

        PlayerPrefs.SetInt("Energija", energy);
    }

    public void WheelOfFortuneCamera()
    {
        Constants.wheelOfFortuneActive  = true;
        wheelOfFortune.SetActive(true);
    }

    public void TurnOffMopsShadowFix()
    {
        mopsShadowFix.SetActive(false);
    }

    /// <summary>
    /// Only the exact string "2D" shows the 2D bowls; any other value, including null, shows the 3D
    /// ones.
    /// </summary>
    public void FoodBowlsController(string view)
    {
        foodBowls2D.SetActive(view == "2D");
        foodBowls3D.SetActive(view != "2D");
    }

    public void StopPettingForLevelUp()
    {
        Constants.mazisAvatara  = false;
    }

    public void TurnOffMainBubbles()
    {
        bubblesController.TurnOffAllBubbles();
    }
}
