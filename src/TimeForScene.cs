/*
 * Each frame, sends the player to the scene named by Home.GetActiveHome when the hour is outside
 * StartShowTime to EndShowTime. When the start hour is not below the end hour, the window wraps
 * midnight: with 20 and 2, hour 23 stays and hour 5 leaves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TimeForScene : MonoBehaviour
{
    public int StartShowTime;
    public int EndShowTime;
    void Update()
    {
        int time = DayTimeWeek.GetTime_H();
        if (StartShowTime < EndShowTime)
        {
            if (time >= StartShowTime && time < EndShowTime)
            {

            }
            else
            {
                SceneManager.LoadScene(Home.GetActiveHome());
            }
        }
        else
        {
            if (((time >= StartShowTime) && (time <= 24)) || ((time >= 0) && (time < EndShowTime)))
            {
            }
            else
            {
                SceneManager.LoadScene(Home.GetActiveHome());
            }
        }
    }
}
