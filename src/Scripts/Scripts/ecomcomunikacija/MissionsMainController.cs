/*
 * Counts mission progress in PlayerPrefs. Each call adds amount under the mission name plus stage.
 * The key is marked finished once the total reaches the number in the mission name just before its
 * last word.
 */
using UnityEngine;

public class MissionsMainController : MonoBehaviour {

    public static MissionsMainController missionControl;

    public enum missionName
    {
        Mission1_Level_up_3_times,
        Mission8_Level_up_5_times,
        Mission20_Play_the_game_Draw_lines_5_times,
        Mission24_Play_the_game_Draw_lines_10_times,
        Mission34_Earn_coins_and_get_your_pet_something_nice_Play_the_game_Draw_lines_15_times
    }

    void Awake()
    {
        missionControl = this;
        DontDestroyOnLoad(gameObject);
    }

    public void MissionCompleted(missionName mission, int amount, int stage = 0)
    {
        string kljuc = mission.ToString() + stage;
        int napredak = PlayerPrefs.GetInt(kljuc, 0) + amount;
        PlayerPrefs.SetInt(kljuc, napredak);

        string[] delovi = mission.ToString().Split('_'); //broj pre "times"
        // Mission8_Level_up_5_times splits into Mission8, Level, up, 5 and times. With stage 0, a
        // total of 5 or more sets Mission8_Level_up_5_times0Zavrsena to 1.
        if (napredak >= int.Parse(delovi[delovi.Length - 2]))
        {
            PlayerPrefs.SetInt(kljuc + "Zavrsena", 1);
        }
    }
}
