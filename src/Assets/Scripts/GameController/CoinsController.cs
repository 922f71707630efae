/*
 * Keeps the coin and diamond totals in Constants in step with PlayerPrefs and with every coin and
 * diamond Text assigned to it. Awake loads both totals, and Start copies them into the displayed
 * counters. The public methods change the totals and write them back at once. Update then moves
 * each displayed counter a step at a time toward its total, so changes count up or down on screen.
 * OnDisable saves both totals, and on resume from pause the totals are reloaded and the texts snap
 * to them without animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsController : MonoBehaviour
{
    /// <summary>
    /// Displayed values, which lag behind the Constants totals while Update animates; they are
    /// never written to PlayerPrefs.
    /// </summary>
    private int     currentNumberOfCoins;
    private int     currentNumberOfDiamonds;

    public Text[]   coinsTextsUI;
    public Text[]   diamondsTextsUI;

    /// <summary>
    /// Set only at the end of Start, so a resume that arrives before Start has run neither reloads
    /// the totals nor touches the texts.
    /// </summary>
    private bool    pause;
    /// <summary>
    /// Time.time of each counter's last animation step. Both start at 0, so the first step can
    /// happen once Time.time passes 0.01 seconds.
    /// </summary>
    private float   stepCoins;
    private float   stepDiamonds;

    void Awake()
    {
        // GetInt without a default returns 0 for a missing key, so a first launch starts with no
        // coins or diamonds. OnApplicationPause reloads with a default of 1 instead.
        Constants.brojKoina         = PlayerPrefs.GetInt("brojKoina");
        Constants.brojDijamanata    = PlayerPrefs.GetInt("numberOfDiamonds");
    }

    void Start()
    {
        currentNumberOfCoins    = Constants.brojKoina;
        currentNumberOfDiamonds = Constants.brojDijamanata;

        for (int a = 0; a < coinsTextsUI.Length; a++)
        {
            if (coinsTextsUI[a] != null)
            {
                coinsTextsUI[a].text    = currentNumberOfCoins.ToString();
            }
            else
            {
                Debug.LogError("Some coin text are not included!");
            }
        }

        for(int a=0; a< diamondsTextsUI.Length; a++)
        {
            if(diamondsTextsUI[a]!=null)
            {
                diamondsTextsUI[a].text = currentNumberOfDiamonds.ToString();
            }
            else
            {
                Debug.LogError("Some diamond texts are not included!");
            }
        }

        pause = true;
    }

    void OnDisable()
    {
        PlayerPrefs.SetInt("brojKoina", Constants.brojKoina);
        PlayerPrefs.SetInt("numberOfDiamonds", Constants.brojDijamanata);
    }

    /// <summary>
    /// Adds, then caps the total at 99999999 and calls PlayerPrefs.Save. The decrease and buy
    /// methods only set the key without calling Save.
    /// </summary>
    public void IncreaseNumberOfCoins(int noCoins)
    {
        Constants.brojKoina += noCoins;
        if (Constants.brojKoina > 99999999)
        {
            Constants.brojKoina = 99999999;
        }

        PlayerPrefs.SetInt("brojKoina", Constants.brojKoina);
        PlayerPrefs.Save();
    }

    public void IncreaseNumberOfDiamonds(int noDiamonds)
    {
        Constants.brojDijamanata += noDiamonds;
        if (Constants.brojDijamanata > 99999999)
        {
            Constants.brojDijamanata = 99999999;
        }

        PlayerPrefs.SetInt("numberOfDiamonds", Constants.brojDijamanata);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Subtracts without checking the balance and floors the total at 0, so taking 300 from 200
    /// leaves 0 rather than failing. Use CheckIfThereIsEnoughCoinsAndBuy when a purchase must be
    /// refused instead.
    /// </summary>
    public void DecreaseNumberOfCoins(int number)
    {
        Constants.brojKoina -= number;

        if (Constants.brojKoina < 0)
        {
            Constants.brojKoina = 0;
        }

        PlayerPrefs.SetInt("brojKoina", Constants.brojKoina);
    }

    public void DecreaseNumberOfDiamonds(int number)
    {
        Constants.brojDijamanata -= number;

        if (Constants.brojDijamanata < 0)
        {
            Constants.brojDijamanata = 0;
        }

        PlayerPrefs.SetInt("numberOfDiamonds", Constants.brojDijamanata);
    }

    /// <summary>
    /// Deducts only when the total covers the price. With 150 coins, a price of 200 returns false
    /// and changes nothing, while a price of 150 leaves 0 and returns true.
    /// </summary>
    public bool CheckIfThereIsEnoughCoinsAndBuy(int number)
    {
        if (number <= Constants.brojKoina)
        {
            Constants.brojKoina -= number;

            if (Constants.brojKoina < 0)
            {
                Constants.brojKoina = 0;
            }

            PlayerPrefs.SetInt("brojKoina", Constants.brojKoina);

            return true;
        }

        return false;
    }

    public bool CheckIfThereIsEnoughDiamondsAndBuy(int number)
    {
        if (number <= Constants.brojDijamanata)
        {
            Constants.brojDijamanata -= number;

            if (Constants.brojDijamanata < 0)
            {
                Constants.brojDijamanata = 0;
            }

            PlayerPrefs.SetInt("numberOfDiamonds", Constants.brojDijamanata);

            return true;
        }

        return false;
    }

    void Update()
    {
        // Counts up in steps chosen by the remaining gap: over 500 adds 400, over 100 adds 10,
        // over 10 adds 5, otherwise 1. Each step is smaller than the gap it is chosen for, so the
        // counter lands exactly on the total. Going from 0 to 1000 reads 400, 800, then tens to
        // 900, fives to 990 and ones to 1000. Each counter takes at most one step per frame, and
        // only after 0.01 seconds have passed.
        if (currentNumberOfCoins < Constants.brojKoina && (Time.time - stepCoins) > 0.01f)
        {
            stepCoins           = Time.time;

            if (Constants.brojKoina - currentNumberOfCoins > 500)
            {
                currentNumberOfCoins += 400;
            }
            else if (Constants.brojKoina - currentNumberOfCoins > 100)
            {
                currentNumberOfCoins += 10;
            }
            else if (Constants.brojKoina - currentNumberOfCoins > 10)
            {
                currentNumberOfCoins += 5;
            }
            else
            {
                currentNumberOfCoins += 1;
            }

            for (int a = 0; a < coinsTextsUI.Length; a++)
            {
                coinsTextsUI[a].text    = currentNumberOfCoins.ToString();
            }
        }
        else if (currentNumberOfCoins > Constants.brojKoina && (Time.time - stepCoins) > 0.01f)
        {
            stepCoins           = Time.time;
            if (currentNumberOfCoins - Constants.brojKoina > 500)
            {
                currentNumberOfCoins -= 50;
            }
            else if (currentNumberOfCoins - Constants.brojKoina > 100)
            {
                currentNumberOfCoins -= 10;
            }
            else if (currentNumberOfCoins - Constants.brojKoina > 10)
            {
                currentNumberOfCoins -= 5;
            }
            else
            {
                currentNumberOfCoins -= 1;
            }

            for (int a = 0; a < coinsTextsUI.Length; a++)
            {
                coinsTextsUI[a].text    = currentNumberOfCoins.ToString();
            }
        }

        // Diamonds follow the same step rules with their own timer, so both counters can animate
        // in the same frame.
        if (currentNumberOfDiamonds < Constants.brojDijamanata && (Time.time - stepDiamonds) > 0.01f)
        {
            stepDiamonds    = Time.time;

            if (Constants.brojDijamanata - currentNumberOfDiamonds > 500)
            {
                currentNumberOfDiamonds += 400;
            }
            else if (Constants.brojDijamanata - currentNumberOfDiamonds > 100)
            {
                currentNumberOfDiamonds += 10;
            }
            else if (Constants.brojDijamanata - currentNumberOfDiamonds > 10)
            {
                currentNumberOfDiamonds += 5;
            }
            else
            {
                currentNumberOfDiamonds += 1;
            }

            for (int a = 0; a < diamondsTextsUI.Length; a++)
            {
                diamondsTextsUI[a].text     = currentNumberOfDiamonds.ToString();
            }
        }
        else if (currentNumberOfDiamonds > Constants.brojDijamanata && (Time.time - stepDiamonds) > 0.01f)
        {
            stepDiamonds = Time.time;
            if (currentNumberOfDiamonds - Constants.brojDijamanata > 500)
            {
                currentNumberOfDiamonds -= 50;
            }
            else if (currentNumberOfDiamonds - Constants.brojDijamanata > 100)
            {
                currentNumberOfDiamonds -= 10;
            }
            else if (currentNumberOfDiamonds - Constants.brojDijamanata > 10)
            {
                currentNumberOfDiamonds -= 5;
            }
            else
            {
                currentNumberOfDiamonds -= 1;
            }

            for (int a = 0; a < diamondsTextsUI.Length; a++)
            {
                diamondsTextsUI[a].text     = currentNumberOfDiamonds.ToString();
            }
        }
    }

    void OnApplicationPause(bool paused)
    {
        // Acts only on resume (paused false) and only after Start has run. It reloads both totals
        // from PlayerPrefs with a default of 1 and sets the displayed counters equal to them, so
        // no count animation plays for the reload.
        if (pause && !paused)
        {
            Constants.brojKoina                 = PlayerPrefs.GetInt("brojKoina", 1);
            currentNumberOfCoins                = Constants.brojKoina;

            Constants.brojDijamanata            = PlayerPrefs.GetInt("numberOfDiamonds", 1);
            currentNumberOfDiamonds             = Constants.brojDijamanata;

            for (int a = 0; a < coinsTextsUI.Length; a++)
            {
                if (coinsTextsUI[a] != null)
                {
                    coinsTextsUI[a].text = currentNumberOfCoins.ToString();
                }
                else
                {
                    Debug.LogError("Some coin text are not included!");
                }
            }

            for(int a=0; a< diamondsTextsUI.Length; a++)
            {
                if (diamondsTextsUI[a] != null)
                {
                    diamondsTextsUI[a].text = currentNumberOfDiamonds.ToString();
                }
                else
                {
                    Debug.LogError("Some diamonds text are not included!");
                }
            }
        }
    }
}
