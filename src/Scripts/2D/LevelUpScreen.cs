/*
 * After a level-up video, adds the level's coin and diamond rewards from ItemsController and hides
 * its video reward holder.
 */
using UnityEngine;

public class LevelUpScreen : MonoBehaviour
{
    public ItemsController itemsController;
    public CoinsController coinsController;

    public void WatchedVideoForLevelUp()
    {
        coinsController.IncreaseNumberOfCoins(itemsController.ReturnCoinsForLevel());
        coinsController.IncreaseNumberOfDiamonds(itemsController.ReturnDiamondsForLevel());
        itemsController.rewardHolderVideo.SetActive(false);
    }
}
