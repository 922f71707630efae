/*
 * Wraps Unity's Social API for leaderboards and survives scene loads. Logging in can open the
 * leaderboard UI when it succeeds. Scores are reported only when already signed in. Asking for the
 * leaderboard while signed out logs in first.
 */
using UnityEngine;

public class GooglePlayScript : MonoBehaviour {

    //0 Stack Jump, 1 Catch the Cake, 2 Tap the Color, 3 Juicy Splash, 4 Draw Lines, 5 Big Guy Jumps
    public string[] leaderboardIds;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void LoggIn(bool showLeaderboard)
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("GooglePlay LoggIn: " + success);
            if (success && showLeaderboard)
            {
                Social.ShowLeaderboardUI();
            }
        });
    }

    public void PublishScore(int index, int score)
    {
        if (Social.localUser.authenticated)
        {
            // The index picks the board id, and an index outside leaderboardIds throws here. When
            // the user is signed out, the score is not reported and not kept.
            Social.ReportScore(score, leaderboardIds[index], (bool success) =>
            {
                Debug.Log("GooglePlay PublishScore " + leaderboardIds[index] + ": " + success);
            });
        }
    }

    public void ShowLeaderBoard(int index)
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            LoggIn(true);
        }
    }
}
