/*
 * After a rewarded video, adds the best-look coin reward and closes this dialog.
 */
using UnityEngine;

public class BestLookRewardDialog : MonoBehaviour
{
    public CoinsController coinsController;

    public void WatchedVideoForBestLookReward()
    {
        coinsController.IncreaseNumberOfCoins(Constants.nagradaZaNajboljiIzgled);
        gameObject.SetActive(false);
    }
}
