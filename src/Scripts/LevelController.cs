/*
 * Tracks points against the per-level thresholds in maxPointsLevel, saves points and level to
 * PlayerPrefs, and animates a progress bar toward the current ratio. Update eases ratioTemp toward
 * points divided by the threshold, and once it passes 1 calls CheckPoints. CheckPoints starts the
 * IncrementLevelFor coroutine only when no blocking Constants flag is set and the after-eating
 * delay has run. The coroutine plays effects and then calls IncrementLevel, which resets the
 * points, raises and saves Constants.level, opens the level-up dialog and reports mission and
 * event logs. After a trigger, allowedLevelIncrementation stays false until
 * EnableLevelIncrementation is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelController : MonoBehaviour
{

    public Text levelNumberText;
    public ScreenFlowController screenFlowConreoller;
    public ItemsController itemsController;
    public AnimationsController animController;
    public MainSceneManager mainSceneManager;
    public Image progressFillImage;
    public GameObject levelUpEffect;

    private int points;
    float pomLevel;
    float ratioTemp;

    /// <summary>
    /// Has 29 thresholds, and their count becomes Constants.maksimalniLevel; levels past the table
    /// use 1200 in CheckPoints and 1500 for the bar in Update.
    /// </summary>
    float[] maxPointsLevel = { 100, 150, 200, 250, 300, 300, 350, 400, 400, 400, 500, 550, 600, 600, 650, 650, 700, 750, 800, 800, 800, 850, 950, 900, 900, 950, 1000, 1200, 1200 };

    bool allowedLevelIncrementation;

    bool test;
    bool forTesting;

    bool secPassed;

    /// <summary>
    /// Must run before Update, which indexes maxPointsLevel with Constants.level; a first run
    /// starts at level 1 with 1 point.
    /// </summary>
    public void LoadOnAwakeFromEneryController()
    {
        Constants.maksimalniLevel = maxPointsLevel.Length;
        points = PlayerPrefs.GetInt("CurrentPoints", 1);
        Constants.level = PlayerPrefs.GetInt("CurrentLevel", 1);
    }

    void OnDisable()
    {
        PlayerPrefs.SetInt("CurrentPoints", points);
    }

    void Start()
    {
        allowedLevelIncrementation = true;

        SetProgress(0f);
        levelNumberText.text = Constants.level.ToString();
    }

    /// <summary>
    /// Sets the fill's right offset to 40 plus num times 198, so 0 gives 40, 0.5 gives 139 and 1
    /// gives 238.
    /// </summary>
    public void SetProgress(float num)
    {
        //pocetni i krajni offset
        float pocetni = -40;
        float sirina = 198;
        progressFillImage.rectTransform.offsetMax = new Vector2(-pocetni + num * sirina, progressFillImage.rectTransform.offsetMax.y);
    }

    public void IncrementPoints(int num)
    {
        points += num;
        PlayerPrefs.SetInt("CurrentPoints", points);
    }

    bool IsLevelUpAllowed()
    {
        if (allowedLevelIncrementation && !Constants.spavaAvatar && !Constants.dressUpSobaAktivna && !Constants.dialogActive && !Constants.dialogOverDialogActive
            && !Constants.fullScreenActive && !Constants.poceoIdleZaJedenje && !Constants.piski && !Constants.uToaleteJe)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Runs only after IsLevelUpAllowed passes, so it starts another one-second Allow coroutine on
    /// each such call. It returns false until one of them sets secPassed, which means the level-up
    /// fires about a second after the bar fills. IncrementLevelFor clears secPassed again.
    /// </summary>
    bool AllowLevelUpAfterEating()
    {
        if (!Constants.poceoIdleZaJedenje)
        {
            StartCoroutine("Allow", 1.0f);
        }
        if (secPassed)
        {
            return true;
        }
        else
            return false;

    }

    IEnumerator Allow(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        secPassed = true;
    }

    void CheckPoints()
    {
        if (IsLevelUpAllowed() && AllowLevelUpAfterEating())
        {
            // Set false whenever both gates pass, even if the points then fall short of the
            // threshold.
            allowedLevelIncrementation = false;
            float timeToWait = 1f;
            if (Constants.level <= Constants.maksimalniLevel)
            {
                // Level is 1-based, so level 29 reads the last threshold, 1200.
                if (points >= maxPointsLevel[Constants.level - 1])
                {
                    if (Constants.poceloLjuljanje)
                    {
                        mainSceneManager.OnReturnToMainSceneButtonClick();
                    }
                    StartCoroutine("IncrementLevelFor", timeToWait);
                }
            }
            else if(points >= 1200)
            {
                if (Constants.poceloLjuljanje)
                {
                    mainSceneManager.OnReturnToMainSceneButtonClick();
                }
                StartCoroutine("IncrementLevelFor", timeToWait);
            }

            SetProgress(0f);
        }


    }
    public void RefreshTexts()
    {
        levelNumberText.text = Constants.level.ToString();
    }
    /// <summary>
    /// With the default 1 second wait, the new level arrives about 5 seconds after the coroutine
    /// starts: 1 second before AfterLevelUp and 4 more after it.
    /// </summary>
    IEnumerator IncrementLevelFor(float time)
    {
        mainSceneManager.StopPettingForLevelUp();
        mainSceneManager.TurnOffMainBubbles();
        itemsController.ResetDressUpState();
        Constants.poceoLevelUp = true;
        MusicController._instance.MuteAllTracks();
        SoundController.soundController.PlaySoundWithDelayFunction(14, 0.2f);
        SoundController.soundController.PlaySoundWithDelayFunction(11, 1.4f);
        levelUpEffect.SetActive(true);
        yield return new WaitForSeconds(time);
        animController.AfterLevelUp();
        yield return new WaitForSeconds(4f);
        pomLevel = 0f;
        IncrementLevel();        
        SoundController.soundController.PlaySoundWithDelayFunction(15, 1.2f);
        SoundController.soundController.PlaySoundWithDelayFunction(15, 3.2f);
        secPassed = false;
    }

    public void EnableLevelIncrementation()
    {
        allowedLevelIncrementation = true;
    }
    /// <summary>
    /// Resets points and the bar, saves the new level, and opens the level-up dialog.
    /// </summary>
    public void IncrementLevel()
    {
        points = 0;
        Constants.level++;
        levelNumberText.text = Constants.level.ToString();
        PlayerPrefs.SetInt("CurrentLevel", Constants.level);
        PlayerPrefs.SetInt("CurrentPoints", 0);
        ratioTemp = 0f;
        SetProgress(ratioTemp);
        screenFlowConreoller.TurnOnLevelUpDialog();
        Constants.poceoLevelUp = false;

        if (MissionsMainController.missionControl != null)
        {
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission1_Level_up_3_times,1);
            MissionsMainController.missionControl.MissionCompleted(MissionsMainController.missionName.Mission8_Level_up_5_times,1);
        }

        string pom = string.Empty;

        // The padding gives three digits to the finished level: reaching level 5 logs
        // "level_004_completed" and reaching 12 logs "level_011_completed".
        if (Constants.level < 11)
        {
            pom = "00";
        }
        else
        {
            pom = "0";
        }

        // Up to new level 20 every level-up is logged; after that only even new levels are, so
        // reaching 22 logs "level_021_completed" and reaching 21 logs nothing.
        if(Constants.level < 21)
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("level_" + pom + (Constants.level - 1) + "_completed");
            }
        }
        else
        {
            if(Constants.level % 2 == 0)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").GetComponent<Komunikacija>().LogujFlurryDogadjaj("level_" + pom + (Constants.level - 1) + "_completed");
                }
                Debug.Log("Logujem svaki drugi level");
            }
        }

        Debug.Log("TESTIRAM FLURRY LOG ZA LEVEL        level_" + pom + (Constants.level - 1) + "_completed");

    }

    /// <summary>
    /// Skips the CheckPoints gates and the points check, and waits 2 seconds instead of 1.
    /// </summary>
    public void IncrementLevelAfterTutorial()
    {        
        StartCoroutine("IncrementLevelFor", 2f);
    }

    void Update()
    {

        if (Constants.level < Constants.maksimalniLevel)
        {
            // Uses float division because the thresholds are floats: 75 points at level 2 give 75
            // / 150 = 0.5.
            pomLevel = points / maxPointsLevel[Constants.level - 1];
        }
        else
        {
            pomLevel = points / 1500f;
        }

        // The 1.03 ceiling lets ratioTemp go past 1, which is what triggers CheckPoints; each
        // frame it closes 5% of the remaining gap.
        pomLevel = Mathf.Clamp(pomLevel, 0, 1.03f);
        ratioTemp = Mathf.Lerp(ratioTemp, pomLevel, 0.05f);
        if (ratioTemp > 1f)
        {
            CheckPoints();
        }
        // The bar is redrawn only while it trails the target by more than 0.001, so it never
        // animates downward.
        if (pomLevel - ratioTemp > 0.001f)
        {
            float progress = ratioTemp;
            SetProgress(progress);
        }

    }
}
