/*
 * Recomputes GameFinalProgress, the progress a game in development must reach, each time this
 * object is enabled. It uses the stored origin and genre strings and the matching per-genre time
 * key.
 */
using UnityEngine;

public class DevPage : MonoBehaviour
{
    void OnEnable()
    {
        string gameType1 = PlayerPrefs.GetString("GameType1_InDev");
        string gameType2 = PlayerPrefs.GetString("GameType2_InDev");
        // Stays 0 when the genre string matches none of the three, for example when no game is in
        // development, so GameFinalProgress is then written as 0.
        int time = 0;
        if (gameType1 == "原创")
        {
            if (gameType2 == "角色扮演")
            {
                time = PlayerPrefs.GetInt("RPGTime_O");
            }
            if (gameType2 == "模拟策略")
            {
                time = PlayerPrefs.GetInt("SLGTime_O");
            }
            if (gameType2 == "益智休闲")
            {
                time = PlayerPrefs.GetInt("SGTime_O");
            }
        }
        else
        {
            if (gameType2 == "角色扮演")
            {
                time = PlayerPrefs.GetInt("RPGTime_C");
            }
            if (gameType2 == "模拟策略")
            {
                time = PlayerPrefs.GetInt("SLGTime_C");
            }
            if (gameType2 == "益智休闲")
            {
                time = PlayerPrefs.GetInt("SGTime_C");
            }
        }

        PlayerPrefs.SetInt("GameFinalProgress", time);
    }
}
