/*
 * Shows the scene's dialogs, shop and rooms. Reward text and icons are filled in before
 * RewardDialog displays them. The shop openers set exactly one of Constants.coinsShop and
 * Constants.diamondsShop. The three cloud save result methods are private and are reached by name,
 * as SendMessage allows, and each one goes through ShowMessage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFlowController : MonoBehaviour
{
    public ItemsController  itemsController;

    [Header("------ Reward Dialog ------")]
    public GameObject       rewardDialog;
    public Text             rewardAmountText;
    public GameObject       rewardCoinIcon;
    public GameObject       rewardDiamondIcon;
    public GameObject[]     rewardTitles;

    [Header("------ Screens ------")]
    public GameObject       shop;
    public GameObject       toTiredDialog;
    public GameObject       levelUpDialog;
    public GameObject       miniGamesScreen;
    public GameObject[]     rooms;

    [Header("------ Message Dialog ------")]
    public GameObject       messageDialog;
    public Text             messageText;

    /// <summary>
    /// For example, amount 50 with coins true and title 1 writes "+ 50", shows the coin icon and
    /// shows only rewardTitles[1]. A title outside the array hides every title.
    /// </summary>
    public void SetRewardDialog(int amount, bool coins, int title)
    {
        rewardAmountText.text   = "+ " + amount.ToString();

        rewardCoinIcon.SetActive(coins);
        rewardDiamondIcon.SetActive(!coins);

        for (int a = 0; a < rewardTitles.Length; a++)
        {
            rewardTitles[a].SetActive(a == title);
        }
    }

    public void RewardDialog()
    {
        rewardDialog.SetActive(true);
    }

    public void TurnOnCoinsShop()
    {
        Constants.coinsShop     = true;
        Constants.diamondsShop  = false;
        shop.SetActive(true);
    }

    public void TurnOnDiamondsShop()
    {
        Constants.coinsShop     = false;
        Constants.diamondsShop  = true;
        shop.SetActive(true);
    }

    public void TurnOnToTiredDialog()
    {
        toTiredDialog.SetActive(true);
    }

    public void TurnOnLevelUpDialog()
    {
        itemsController.SetLevelUp();
        levelUpDialog.SetActive(true);
    }

    /// <summary>
    /// The list is hidden and exactly one room is shown. Constants.kojaSoba is then set to the same
    /// index.
    /// </summary>
    public void TurnOnPreviousRoom()
    {
        miniGamesScreen.SetActive(false);

        for (int a = 0; a < rooms.Length; a++)
        {
            rooms[a].SetActive(a == Constants.prethodnaSoba);
        }

        Constants.kojaSoba      = Constants.prethodnaSoba;
    }

    /// <summary>
    /// This method is private, so it is reached only by a message call by name, as Game.Send makes.
    /// </summary>
    void UspesnoSnimljenoNaClaud()
    {
        ShowMessage("Your progress is saved.");
    }

    void GreskaUSnimanjuNaClaud()
    {
        ShowMessage("Error while saving your progress.");
    }

    void ProveriNetIliClaud()
    {
        ShowMessage("Please check your internet connection or the cloud.");
    }

    void ShowMessage(string message)
    {
        messageText.text        = message;
        messageDialog.SetActive(true);
    }
}
