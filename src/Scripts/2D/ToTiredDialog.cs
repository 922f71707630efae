/*
 * After a video, clears Constants.umoranJe, closes this dialog and tells the mini-games screen to
 * activate its game.
 */
using UnityEngine;

public class ToTiredDialog : MonoBehaviour
{
    public MiniGamesScreenController miniGamesScreenController;

    public void WatchedVideoToTired()
    {
        Constants.umoranJe = false;
        gameObject.SetActive(false);
        miniGamesScreenController.ActivateGameAfterWatchingTheVideo();
    }
}
