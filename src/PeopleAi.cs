/*
 * Places a scene character by the in-game clock. Slot i covers the hours from
 * TimeForBehaviorStart[i] to TimeForBehaviorEnd[i]; when the current hour falls inside, the
 * character moves to Postion[i], copies its rotation to the first child, swaps to controller[i]
 * and toggles the per-slot object arrays. When TimeNotShow has entries, a matching weekday and
 * hour range hides all children instead. The slot arrays are read in parallel by index, so each
 * must be at least as long as TimeForBehaviorStart.
 */
using UnityEngine;

public class PeopleAi : MonoBehaviour
{
    public GameObject[] Postion;//活动范围坐标
    public RuntimeAnimatorController[] controller;//活动动作资源
    
    /// <summary>
    /// Whole hours from DayTimeWeek.GetTime_H are compared against these; a start greater than its
    /// end marks a window that crosses midnight.
    /// </summary>
    public int[] TimeForBehaviorStart;//周几几点开始活动
    public int[] TimeForBehaviorEnd;
    public int[] TimeForBehaviorWeek;
    public GameObject[] GoShowForEvent;//当此地点有事件的情况下模型显示
    public GameObject[] GoNotShowForEvent;
    public GameObject[] NameCanvas;
    /// <summary>
    /// Each entry has the form "week/startHour/endHour". The week part is compared as a string with
    /// DayTimeWeek.GetWeek, and the hour range includes startHour but excludes endHour.
    /// </summary>
    public string[] TimeNotShow; // 人物无法出现的时间段
    void Start()
    {
        ShowAi();
    }
    /// <summary>
    /// Called only from Start here, so the placement holds until something calls this public method
    /// again.
    /// </summary>
    public void ShowAi()
    {
        string week = DayTimeWeek.GetWeek();
        if (TimeNotShow.Length == 0)
        {
            int hour = DayTimeWeek.GetTime_H();//从游戏中获取 现在小时数
            // Every slot is checked and the loop never exits early, so when windows overlap, the
            // last matching slot decides the final position and controller.
            for (int i = 0; i < TimeForBehaviorStart.Length; i++)
            {
                int start = TimeForBehaviorStart[i];
                int end = TimeForBehaviorEnd[i];
                bool ifActive = false;
                // A same-day window of start 9 and end 17 is active for hours 9 through 16. A
                // start equal to its end matches neither case, so that slot is never active.
                if (start < end && hour >= start && hour < end)
                {
                    //范围不处于跨天
                    ifActive = true;
                }

                // An overnight window of start 22 and end 6 is active for hours 22 to 24 and 0 to
                // 5.
                if (start > end)
                {
                    //跨天
                    if (hour >= start && hour <= 24)
                    {

                        ifActive = true;
                    }
                    else if (hour < end && hour >= 0)
                    {

                        ifActive = true;
                    }
                }
                if (ifActive)
                {
                    if (controller[i] != null)
                        gameObject.GetComponent<Animator>().runtimeAnimatorController = controller[i];

                    transform.position = Postion[i].transform.position;
                    // Only the first child's rotation is set, so the model must be child 0.
                    transform.GetChild(0).rotation = Postion[i].transform.rotation;
                    ShowGoByIndex(GoShowForEvent, i);
                    ShowGoByIndex(NameCanvas, i);
                    GoNotShowByIndex(GoNotShowForEvent, i);
                }

            }
        }
        else
        {
            // Entries are checked in order. A matching entry hides every child and stops the loop,
            // but each non-matching entry first re-shows all children and runs the whole schedule.
            // The state left at the end therefore comes from the last entry reached.
            for (int i = 0; i < TimeNotShow.Length; i++)
            {
                string Weeks = TimeNotShow[i].Split('/')[0];
                // int.Parse throws on an entry without numeric hour parts, which stops the rest of
                // ShowAi.
                int starthour = int.Parse(TimeNotShow[i].Split('/')[1]);
                int endhour = int.Parse(TimeNotShow[i].Split('/')[2]);
                int hour = DayTimeWeek.GetTime_H();//从游戏中获取 现在小时数
                if (Weeks == week && hour >= starthour && hour < endhour)
                {
                    for (int j = 0; j < transform.childCount; j++)
                    {
                        transform.GetChild(j).gameObject.SetActive(false);
                    }
                    break;
                }
                else
                {
                    for (int j = 0; j < transform.childCount; j++)
                    {
                        transform.GetChild(j).gameObject.SetActive(true);
                    }
                    for (int i1 = 0; i1 < TimeForBehaviorStart.Length; i1++)
                    {
                        int start = TimeForBehaviorStart[i1];
                        int end = TimeForBehaviorEnd[i1];
                        bool ifActive = false;
                        if (start < end && hour >= start && hour < end)
                        {
                            //范围不处于跨天
                            ifActive = true;
                        }

                        if (start > end)
                        {
                            //跨天
                            if (hour >= start && hour <= 24)
                            {

                                ifActive = true;
                            }
                            else if (hour < end && hour >= 0)
                            {

                                ifActive = true;
                            }
                        }
                        if (ifActive)
                        {
                            if (controller[i1] != null)
                                gameObject.GetComponent<Animator>().runtimeAnimatorController = controller[i1];

                            transform.position = Postion[i1].transform.position;
                            transform.GetChild(0).rotation = Postion[i1].transform.rotation;
                            ShowGoByIndex(GoShowForEvent, i1);
                            ShowGoByIndex(NameCanvas, i1);
                            GoNotShowByIndex(GoNotShowForEvent, i1);
                        }

                    }
                }

            }
        }
    }

  

    #region 设置模型显示和非显示逻辑
    /// <summary>
    /// Activates go[i] and deactivates every other non-null entry with a different name, so entries
    /// sharing go[i]'s name keep their state. A null go[i] deactivates them all. For example, names
    /// A, B, A with i = 0 show index 0, hide B and leave index 2 untouched.
    /// </summary>
    private void ShowGoByIndex(GameObject[] go, int i)
    {
        if (go[i] != null)
        {
            go[i].SetActive(true);

            for (int j = 0; j < go.Length; j++)
            {
                if (go[j] != null)
                {
                    if (j != i && (go[i].name != go[j].name))
                    {
                        go[j].SetActive(false);

                    }
                }
            }

        }
        else
        {
            for (int j = 0; j < go.Length; j++)
            {
                if (go[j] != null)
                {
                    go[j].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Mirror of ShowGoByIndex: deactivates go[i] and activates entries with a different name; a
    /// null go[i] activates every entry.
    /// </summary>
    private void GoNotShowByIndex(GameObject[] go, int i)
    {
        if (go[i] != null)
        {
            go[i].SetActive(false);

            for (int j = 0; j < go.Length; j++)
            {
                if (go[j] != null)
                {
                    if (j != i && (go[i].name != go[j].name))
                    {
                        go[j].SetActive(true);
                    }
                }
            }

        }
        else
        {
            for (int j = 0; j < go.Length; j++)
            {
                if (go[j] != null)
                {
                    go[j].SetActive(true);
                }
            }
        }
    }
    #endregion
}
