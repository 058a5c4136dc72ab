/*
 * Keeps parcel deliveries in PlayerPrefs, one slot per number from 1 up to the ExpressIndex
 * counter. Each slot has a date, a content code and a sent flag, stored under keys built by
 * ReturnExpressKey. A purchase claims a slot through IndexAddOne and writes the date and content.
 * This component spawns an Express child for each slot whose date and delivery hour have come and
 * marks it sent; Express.TakeExpress later deletes the slot with DeleteKey. The counter never
 * shrinks, so deleted slots are skipped by the HasKey test.
 */
using UnityEngine;
using System;
public class ExpressPoint : MonoBehaviour
{
    public const string ExpressIndex = "ExpressIndex";
    public const int firstIndex = 1;
    public const string ExpressDate = "ExpressDate";
    public const string ExpressContent = "ExpressContent";
    public const string ExpressIfSent = "ExpressIfSent";
    //默认10点才送快递
    static int expressTime = 10;
    public GameObject ExpressModel;
    public Property property;
    public DayTimeWeek time;
    public GameObject KuziGo;
    public GameObject HatGo;
    public GameObject ShirtGo;
    public GameObject RingGo;
    public GameObject ShoesGo;
    public GameObject GoodChairGo;
    public GameObject NormalChairGo;
    public GameObject BadBedGo;
    public GameObject GoodBedGo;
    public GameObject MidComputerGo;
    public GameObject HighComputerGo;
    public GameObject LowComputerGo;
    void Start()
    {
        InitialExpress();
    }
    void InitialExpress()
    {
        // Runs on scene start and spawns every due parcel whether or not it was marked sent, so a
        // parcel delivered but not yet taken reappears each time the scene loads.
        int i = PlayerPrefs.GetInt(ExpressIndex);
        for (int j = firstIndex; j <= i; j++)
        {
            string key = ReturnExpressKey(ExpressDate, j);
            //如果已经有这个存档
            if (PlayerPrefs.HasKey(key))
            {
                string key_ifSend = ReturnExpressKey(ExpressIfSent, j);
                string full_date = PlayerPrefs.GetString(key);
                int expressYear = int.Parse(DayTimeWeek.ReturnDateFromFullDate(full_date, "Year"));
                int expressMonth = int.Parse(DayTimeWeek.ReturnDateFromFullDate(full_date, "Month"));
                int expressDay = int.Parse(DayTimeWeek.ReturnDateFromFullDate(full_date, "Day"));
                print("快递时间" + expressYear + ":" + expressMonth + ":" + expressDay + "/" + PlayerPrefs.GetInt(ReturnExpressKey(ExpressContent, j)));
                if (JudgeExpressCanbeTook(expressYear, expressMonth, expressDay))
                {
                    print(PlayerPrefs.GetInt(ReturnExpressKey(ExpressContent, j)));
                    GameObject go = Instantiate(ExpressModel, gameObject.transform);
                    // Marking the slot sent keeps ShowExpress from spawning a second copy of it
                    // while this scene is open.
                    PlayerPrefs.SetInt(key_ifSend, 1);

                    // Index and ExpressContent are set before the new Express runs its Start,
                    // which reads ExpressContent to pick its name and costs.
                    go.GetComponent<Express>().Index = j;
                    string keyName = ReturnExpressKey(ExpressContent, j);
                    int Content = PlayerPrefs.GetInt(keyName);
                    print("快递的key:" + keyName + "...快递内容" + Content);
                    go.GetComponent<Express>().ExpressContent = Content;
                }
            }
        }
    }
    /// <summary>
    /// Unlike InitialExpress, this spawns only slots whose sent flag is still 0 and plays a sound
    /// for each. It can therefore be called repeatedly without duplicating parcels already in the
    /// scene.
    /// </summary>
    public void ShowExpress()
    {
        int i = PlayerPrefs.GetInt(ExpressIndex);
        for (int j = firstIndex; j <= i; j++)
        {
            string key = ReturnExpressKey(ExpressDate, j);
            //如果已经有这个存档
            if (PlayerPrefs.HasKey(key))
            {
                string key_ifSend = ReturnExpressKey(ExpressIfSent, j);
                if (PlayerPrefs.GetInt(key_ifSend) == 0)
                {
                    string full_date = PlayerPrefs.GetString(key);
                    int expressYear = int.Parse(DayTimeWeek.ReturnDateFromFullDate(full_date, "Year"));
                    int expressMonth = int.Parse(DayTimeWeek.ReturnDateFromFullDate(full_date, "Month"));
                    int expressDay = int.Parse(DayTimeWeek.ReturnDateFromFullDate(full_date, "Day"));
                    print("快递时间" + expressYear + ":" + expressMonth + ":" + expressDay + "/" + PlayerPrefs.GetInt(ReturnExpressKey(ExpressContent, j)));
                    if (JudgeExpressCanbeTook(expressYear, expressMonth, expressDay))
                    {
                        GameObject go = Instantiate(ExpressModel, gameObject.transform);
                        PlayerPrefs.SetInt(key_ifSend, 1);
                        AudioControll.PlayAudioNormal(gameObject);
                        go.GetComponent<Express>().Index = j;
                        string keyName = ReturnExpressKey(ExpressContent, j);
                        int Content = PlayerPrefs.GetInt(keyName);
                        go.GetComponent<Express>().ExpressContent = Content;
                    }
                }
            }
        }
    }
    public static string ReturnExpressKey(string key, int index)
    {
        // Example: ReturnExpressKey(ExpressDate, 3) gives "ExpressDateex3".
        return key + "ex" + index;
    }
    public static void DeleteKey(int index)
    {
        // These literals spell out what ReturnExpressKey builds from the three key constants, so
        // they must change together with those constants.
        string key_date = "ExpressDateex" + index;
        string key_content = "ExpressContentex" + index;
        string key_ifSend = "ExpressIfSentex" + index;
        if (PlayerPrefs.HasKey(key_date))
        {
            PlayerPrefs.DeleteKey(key_date);
        }
        if (PlayerPrefs.HasKey(key_content))
        {
            PlayerPrefs.DeleteKey(key_content);
        }
        if (PlayerPrefs.HasKey(key_ifSend))
        {
            PlayerPrefs.DeleteKey(key_ifSend);
        }
    }
    /// <summary>
    /// Compares the saved calendar with the delivery date, and every branch also requires the
    /// current hour to be at least expressTime. Example: for a delivery on year 2, month 5, day 3,
    /// the date 2/5/3 gives false at hour 9 and true at hour 10. The date 2/6/1 at hour 10 is true
    /// through the month branch.
    /// </summary>
    static bool JudgeExpressCanbeTook(int expressYear, int expressMonth, int expressDay)
    {
        //判断时间第一位年份
        int year = PlayerPrefs.GetInt("Year");
        int hour = DayTimeWeek.GetTime_H();
        if (year > expressYear && hour >= expressTime)
        {
            return true;
        }
        int month = PlayerPrefs.GetInt("Month");
        // The month counts only within the delivery's year, and the day only within its month.
        if (year == expressYear && month > expressMonth && hour >= expressTime)
        {
            return true;
        }
        int day = PlayerPrefs.GetInt("Day");
        if (year == expressYear && month == expressMonth && day >= expressDay && hour >= expressTime)
        {
            return true;
        }
        return false;
    }
    public static int IndexAddOne()
    {
        // A missing counter reads as 0, so the first purchase gets slot 1, matching firstIndex.
        int i = PlayerPrefs.GetInt(ExpressIndex);
        i++;
        PlayerPrefs.SetInt(ExpressIndex, i);
        return i;
    }
}
