/*
 * Picks a per-level coin and diamond reward table when the object awakes, depending on
 * Constants.ATest, and at level-up fills the level-up panel and pays the reward. SetLevelUp gets
 * the current level's shop elements from foodShop and its dress-up elements from dressCharacter,
 * shows one levelUpItem slot per shop element, and sets the Constants.imaNovaGarderoba and
 * Constants.imaNoveHrana flags. It then grants AddDiamonds and AddCoins for that level through
 * coinsController. The two active reward arrays stay null until CheckABVersion runs in Awake, so
 * no reward lookup may happen before then.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ItemsController : MonoBehaviour
{

    public FoodShop foodShop;
    public DressUpCharacter dressCharacter;
    public CoinsController coinsController;
    public DressUpLocalization dressLocalization;
    public XmlParserKojiVracaText xmlParser;
    public ScreenFlowController screenFlowController;

    /// <summary>
    /// Active reward tables, pointing at either the A or the B arrays below; both are assigned only
    /// in CheckABVersion.
    /// </summary>
    int[] coinAmountForLevel;
    int[] diamondAmountForLevel;

    //da izracunam broj coinsa za level, balans broj za level up za nagradu

    int[] coinAmountForLevel_ATest = new int[] { 50, 50, 100, 150, 200, 250, 300, 350, 400, 450,
        500, 550, 600, 650, 700, 750, 800, 850, 900, 950,
        1000, 1050, 1100, 1150, 1200, 1250, 1300, 1350, 1400, 1450,
        1500, 1550, 1600, 1650, 1700, 1750, 1800, 1850, 1900, 2000 };

    /// <summary>
    /// The B tables hold 39 entries and the A tables 40, so the last level with its own reward
    /// differs between the two; later levels reuse the final entry, for example level 45 gives 1500
    /// coins in B and 2000 in A.
    /// </summary>
    int[] coinAmountForLevel_BTest = new int[] { 100, 150, 150, 200, 250, 300, 300, 350, 400, 500, 550, 550,
        600, 650, 700, 750, 750, 800, 850, 850, 900, 950, 1000, 1000, 1050, 1100, 1100, 1150, 1200, 1200, 1250,
        1300, 1300, 1350, 1400, 1400, 1450, 1450, 1500
    };



    int[] diamondAmountForLevel_ATest = new int[] { 1, 2, 2, 4, 4, 
        4, 6, 6, 6, 8, 
        8, 8, 10, 10, 10, 
        12, 12, 12, 14, 14, 
        14, 16, 16, 16, 18, 
        18, 18, 20, 20, 20, 
        22, 22, 22, 24, 24, 
        24, 26, 26, 26, 30
    };//40 levela
    int[] diamondAmountForLevel_BTest = new int[] { 2, 2, 2, 4, 4, 4, 6, 6, 6, 6,
        8, 8, 8, 8, 10, 10, 10, 10, 12, 12, 12,
        12, 14, 14, 14, 14, 16, 16, 16, 16, 18, 18,
        18, 18, 20, 20, 20, 20, 20 };


    [Header("Level Up")]
    public GameObject[] levelUpItem;
    public Text levelNumber;
    public Text coinAmountLevelUp;
    public Text diamondAmountLevelUp;
    public GameObject rewardHolderVideo;
    public Text clothesAmountTXT;
    /// <summary>
    /// Keeps its value between SetLevelUp calls and is only rewritten for Hrana elements, so other
    /// elements show the text set last.
    /// </summary>
    string text0;
    bool levelUpIsSet;
    int pomIndex = 2;


    private void Start()
    {
    }

    private void Awake()
    {
        CheckABVersion();
    }

    /// <summary>
    /// Must run before AddCoins or AddDiamonds, which index the arrays it assigns.
    /// </summary>
    void CheckABVersion()
    {
        if (Constants.ATest)
        {
            coinAmountForLevel = coinAmountForLevel_ATest;
            diamondAmountForLevel = diamondAmountForLevel_ATest;
        }
        else
        {
            coinAmountForLevel = coinAmountForLevel_BTest;
            diamondAmountForLevel = diamondAmountForLevel_BTest;
        }
    }

    /// <summary>
    /// Returns a new list copied from the foodShop result, so callers can change it without
    /// touching the shop's own list.
    /// </summary>
    List<LevelElement> CheckAllElementsOnLevel(int level)
    {
        List<LevelElement> tempElements = foodShop.ReturnElementsOnLevel(level);

        List<LevelElement> tempSearch = new List<LevelElement>();

        tempSearch.AddRange(tempElements);
        return tempSearch;
    }



    /// <summary>
    /// Level is 1-based, so level 1 reads index 0; any level past the table's length returns the
    /// last entry. Expects level to be at least 1.
    /// </summary>
    public int AddCoins(int level)
    {
        if (level <= coinAmountForLevel.Length)
        {
            return coinAmountForLevel[level - 1];
        }
        else
        {
            return coinAmountForLevel[coinAmountForLevel.Length - 1];
        }
    }

    /// <summary>
    /// Same 1-based lookup and clamp as AddCoins: with the A table, level 3 gives 2 and level 50
    /// gives 30.
    /// </summary>
    public int AddDiamonds(int level)
    {
        if (level <= diamondAmountForLevel.Length)
        {
            return diamondAmountForLevel[level - 1];
        }
        else
        {
            return diamondAmountForLevel[diamondAmountForLevel.Length - 1];
        }

    }

    /// <summary>
    /// Each call grants the current level's diamonds and coins again, so it must run once per
    /// level-up.
    /// </summary>
    public void SetLevelUp()
    {
        Constants.imaNovaGarderoba = false;
        Constants.imaNoveHrana = false;
        levelUpIsSet = false;
        List<LevelElement> elementsOnTheLevel = new List<LevelElement>();

        elementsOnTheLevel = CheckAllElementsOnLevel(Constants.level);

        levelNumber.text = Constants.level.ToString();

        List<LevelElement> clothesOnTheLevel = new List<LevelElement>();

        clothesOnTheLevel = dressCharacter.ReturnElementsOnLevelDressUp(Constants.level);
        // One less than the clothes count, so it is negative only when the list is empty; the
        // label adds the one back and shows the real count.
        int numberOfClothes = clothesOnTheLevel.Count - 1;

        if (numberOfClothes < 0)
        {
            Constants.imaNovaGarderoba = false;
        }
        else
        {
            Constants.imaNovaGarderoba = true;
            clothesAmountTXT.text = (numberOfClothes+1).ToString();            
        }

        // Hides every slot first so slots filled for an earlier level do not stay visible.
        for (int i = 0; i < levelUpItem.Length; i++)
        {
            levelUpItem[i].SetActive(false);
        }

        // Slot i shows element i, so levelUpItem needs at least as many slots as the level has
        // elements.
        for (int i = 0; i < elementsOnTheLevel.Count; i++)
        {
            Constants.imaNoveHrana = true;
            levelUpItem[i].SetActive(true);
            if (elementsOnTheLevel[i].typeOfElement == TypeOfDressElement.Hrana)
            {
                text0 = xmlParser.VratiMiTekstInterfejs(elementsOnTheLevel[i].nameOfElementIndex);
            }
            levelUpItem[i].GetComponent<ElementsToUnlockInterface>().SetElement(text0);
            levelUpIsSet = true;
        }
        // With no elements slot 0 still receives text0 but stays hidden, because every slot was
        // turned off above.
        if (!levelUpIsSet)
        {
            levelUpItem[0].GetComponent<ElementsToUnlockInterface>().SetElement(text0);
        }

        int tempNumberOfItems = elementsOnTheLevel.Count + 1;
        if (Constants.imaVideoReklame)
        {
            rewardHolderVideo.SetActive(true);
            tempNumberOfItems++;
        }
        else
        {
            rewardHolderVideo.SetActive(false);
        }
        int diamondAmount = AddDiamonds(Constants.level);
        int coinAmount = AddCoins(Constants.level);
        coinsController.IncreaseNumberOfDiamonds(diamondAmount);
        diamondAmountLevelUp.text = "+ " + diamondAmount.ToString();
        coinsController.IncreaseNumberOfCoins(coinAmount);
        coinAmountLevelUp.text = "+ " + coinAmount.ToString();
    }

    /// <summary>
    /// Reads the reward for the current level without granting it.
    /// </summary>
    public int ReturnCoinsForLevel()
    {
        return AddCoins(Constants.level);
    }

    public int ReturnDiamondsForLevel()
    {
        return AddDiamonds(Constants.level);
    }

    public void UnlockBoughtItems(Constants.DayType whatType)
    {
    }

    public void UnlockAllItems()
    {
    }

    public void LockAllItems() { 
    }

    /// <summary>
    /// LevelController calls this at the start of its level-up coroutine, before the level changes.
    /// </summary>
    public void ResetDressUpState()
    {
        dressCharacter.GetActiveData();
    }

    /// <summary>
    /// Sends the dress-up count of new elements, as a string, to the new-stuff badge.
    /// </summary>
    void CountUnseenThings()
    {
        int pom = 0;
        pom += dressCharacter.CountNewElements();
        Binder.PodesiBadgeNewStuff(pom.ToString());
    }  

    void OnApplicationPause(bool paused)
    {
    }    

    /// <summary>
    /// Hrana maps to icon 0 and Odeca to 1; any other type falls back to 0.
    /// </summary>
    int ChangeTypeToIconIndex(TypeOfDressElement type)
    {
        int index=0;
        switch (type)
        {
            case TypeOfDressElement.Hrana:
                index = 0;
                break;
            case TypeOfDressElement.Odeca:
                index = 1;
                break;
        }
        return index;
    }



}
