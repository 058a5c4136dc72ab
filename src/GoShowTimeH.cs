/*
 * Enables or disables the GameObject once at Start, based on the current hour and weekday from
 * DayTimeWeek.
 */
using UnityEngine;

public class GoShowTimeH : MonoBehaviour
{
    public int StartShowTime;
    public int EndShowTime;

    public string[] TheDayNotShow;

    // Start is called before the first frame update
    void Start()
    {
        int now_h = DayTimeWeek.GetTime_H(); // 当前小时

        Show(StartShowTime, EndShowTime, now_h, TheDayNotShow, gameObject);
    }

    public void Show(int startShowTime, int endShowTime, int now_h, string[] theDayNotShow, GameObject go)
    {
        string weekString = DayTimeWeek.GetWeek();
        bool ifCanShow = true;
        // A matching weekday hides the object and skips the hour check completely.
        for (int i = 0; i < theDayNotShow.Length; i++)
        {
            if (weekString == theDayNotShow[i])
            {
                go.SetActive(false);
                ifCanShow = false;
            }
        }

        if (ifCanShow)
        {
            if (startShowTime < endShowTime)
            {
                if (now_h >= startShowTime && now_h < endShowTime)
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }
            else
            {
                // When start is not below end, the window wraps past midnight. Example: start 22,
                // end 6 shows hours 22–23 and 0–5. With start equal to end, every hour qualifies.
                if ((now_h >= startShowTime && now_h <= 24) || (now_h >= 0 && now_h < endShowTime))
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }

        }
       
    }
}
