/*
 * Keeps an in-game calendar and clock in PlayerPrefs and moves it forward, running hourly and
 * daily game effects as time passes. Awake seeds missing keys, draws the date, time and weekday
 * into three Text labels and rolls which random objects appear. SetTime is the main entry: it adds
 * hours and minutes, carries them into days, 30-day months and 12-month years, and steps the
 * weekday label. It then refreshes time-based objects and runs per-hour effects such as health
 * loss and game sales, plus, on a new day, daily effects such as rent and studio member work.
 * SetDay jumps days without any of those effects, and static helpers build and split the unpadded
 * "year-month-day" strings used for rent due dates.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
public class DayTimeWeek : MonoBehaviour
{
    /// <summary>
    /// Keys under which the clock is stored in PlayerPrefs; the class holds no time in fields, so
    /// every read and write goes through these keys, and any script using the same keys sees the
    /// same clock.
    /// </summary>
    public const string Day              = "Day";
    public const string Time_H           = "Time_H";
    public const string Time_M           = "Time_M";
    public const string Week             = "Week";
    //月
    public const string Month            = "Month";
    //年
    public const string Year             = "Year";
    //未睡觉时间
    public const string NotSleepTime     = "NotSleepTime";
    //猫不饿时间
    public const string NotCatEatTime    = "NotCatEatTime";

    /// <summary>
    /// Seven weekday labels in order; SetTime moves the stored Week one position forward and wraps
    /// from the last label back to the first, so a stored value that matches none of these strings
    /// is never advanced.
    /// </summary>
    public static string[] Weeks = {"星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
    public static bool ifChangeDay_Cat = false;
    public static bool ifChangeDay_Na  = false;
    public static bool ifChangeDay_LoanDay  = false;
    /// <summary>
    /// Set to true by SetTime whenever at least one hour passes, including an hour gained from a
    /// minute carry; nothing in this class resets it.
    /// </summary>
    public static bool ifChangeTime  = false;
    public  Text DayText;
    public  Text TimeText;
    public  Text WeekText;
    public  Property property;
    public  Text RentTimeText;
    public  MoneyProperty Money;
    public  GameObject CautionCanvas_Go;
    public  GameObject ExpressPoint;
    /// <summary>
    /// Each object here must carry a GoShowTimeH component, which ShowGOByTime reads without a null
    /// check.
    /// </summary>
    public  GameObject[] GoShowByTime;
    public  GameObject[] GoShowRandomByTime;
    public  GameObject[] AiPeople;
    void Awake()
    {
        // InitialTime must run first so that ShowText reads seeded keys rather than missing ones
        // on a first launch; the random objects are rolled once on load as well as on every
        // SetTime call.
        InitialTime();
        ShowText();
        ShowGORandomly();
        Feeling.FixTheFeelingBug();
    }
    #region 全局
    //返回当前完整日期格式“2015-1-1”
    public static string ReturnCurrentFullDateEndWithDay()
    {
        // Parts are joined without zero padding, so day 5 of month 11 in year 2 becomes "2-11-5";
        // PayRent relies on ReturnCustomFullDateEndWithDay using the same format so that the two
        // dates compare as equal strings.
        int Day     = PlayerPrefs.GetInt(DayTimeWeek.Day);
        int Month   = PlayerPrefs.GetInt(DayTimeWeek.Month);
        int Year    = PlayerPrefs.GetInt(DayTimeWeek.Year);
        string now  = Year + "-" + Month + "-" + Day;
        return now;
    }


    //返回一个自定义日期的日期格式“2015-1-1”
    public static string ReturnCustomFullDateEndWithDay(int year, int month, int day)
    {
        string customDate = year + "-" + month + "-" + day;
        return customDate;
    }
    //从日期中返回年，月或者日
    public static string ReturnDateFromFullDate(string date,string whichDate)
    {
        // An empty date, such as an unset RentDay key, yields empty parts, and these never equal
        // the non-empty parts of the current date.
        if (date == string.Empty)
        {
            return string.Empty;
        }
        // Any whichDate other than Year or Month returns the third part: "2-11-5" with Month gives
        // "11", and with Day gives "5".
        string[] full = date.Split('-');
        if (whichDate == DayTimeWeek.Year)
        {
            return full[0];
        }
        else if(whichDate == DayTimeWeek.Month)
        {
            return full[1];
        }
        else
        {
            return full[2];
        }
    }
    #endregion

    #region Self
    private void InitialTime()
    {
        // Each default is written only when its key is absent, so saved progress is never
        // overwritten; a fresh save starts on day 1, month 1, year 1 at 10:00 on the first weekday
        // label.
        if (!PlayerPrefs.HasKey(Day))
        {
            PlayerPrefs.SetInt(Day, 1);
        }
        if (!PlayerPrefs.HasKey(Time_H))
        {
            PlayerPrefs.SetInt(Time_H, 10);
        }
        if (!PlayerPrefs.HasKey(Time_M))
        {
            PlayerPrefs.SetInt(Time_M, 0);
        }
        if (!PlayerPrefs.HasKey(Week))
        {
            PlayerPrefs.SetString(Week, Weeks[0]);
        }
        if (!PlayerPrefs.HasKey(NotSleepTime))
        {
            PlayerPrefs.SetInt(NotSleepTime, 0);
        }
        if (!PlayerPrefs.HasKey(Month))
        {
            PlayerPrefs.SetInt(Month, 1);
        }
        if (!PlayerPrefs.HasKey(Year))
        {
            PlayerPrefs.SetInt(Year, 1);
        }
        //实例化药物个数
        if (!PlayerPrefs.HasKey("DrugCount"))
        {
            PlayerPrefs.SetInt("DrugCount", 10);
        }
        if (!PlayerPrefs.HasKey("DevHealth"))
        {
            PlayerPrefs.SetInt("DevHealth", 5);
        }
        // Unlike the checks above, this one tests for an empty string, so the name is also
        // restored when the stored value is empty, not only when the key is missing.
        if (PlayerPrefs.GetString("AweiName") == string.Empty)
        {
            PlayerPrefs.SetString("AweiName", "阿伟");
        }

        //实例化游戏季节
        Game.SetGameSeason();
        //实例化内置游戏
        Game.InitialBuildInGame();
    }

    //将时间格式化为HH:mm
    private string ConvertTime()
    {
        string time     = PlayerPrefs.GetInt(Time_H).ToString();
        string minute   = PlayerPrefs.GetInt(Time_M).ToString();
        // The stored hour and minute are joined as unpadded text and parsed back as a time of day:
        // hour 9 and minute 5 give "9:5", which is printed as "09:05". Values outside 0-23 and
        // 0-59 would not parse.
        string h        = Convert.ToDateTime( time + ":" + minute).ToString("HH:mm");
        return h;
    }
    private void ShowText()
    {
        // All three labels are read back from PlayerPrefs, so this must run after the clock keys
        // are written.
        string day   = PlayerPrefs.GetInt(Year).ToString() + "年 " + PlayerPrefs.GetInt(Month).ToString() +"月" + PlayerPrefs.GetInt(Day).ToString() + "日";
        string time  = ConvertTime();
        string week  = PlayerPrefs.GetString(Week);
        DayText.text = day;
        TimeText.text = time;
        WeekText.text = week;
    }


    //获得时间属性
    public static int GetTime_H()
    {
        return PlayerPrefs.GetInt(Time_H);
    }
    //获得时间属性
    public static int GetTime_M()
    {
        return PlayerPrefs.GetInt(Time_M);
    }
    //获得日期属性
    public static int GetDay()
    {
        return PlayerPrefs.GetInt(Day);
    }
    //获得周属性
    public static string GetWeek()
    {
        return PlayerPrefs.GetString(Week);
    }
    public static int GetNotSleepTime()
    {
        return PlayerPrefs.GetInt(NotSleepTime);
    }
    /// <summary>
    /// Replaces the counter that SleepLateForHealth adds hours to; setting it back to 0 restarts
    /// the count toward the 16-hour threshold.
    /// </summary>
    public static void SetNotSleepTime(int value)
    {
        PlayerPrefs.SetInt(NotSleepTime,value);
    }

    //设置时间属性
    /// <summary>
    /// 这个方法是过天时候调用的,正常逛街后调用.
    /// </summary>
    /// <param name="value_H">小时</param>
    /// <param name="value_M">分数</param>
    public void SetTime( int value_H, int value_M)
    {
        // Adds the offsets to the stored clock, then carries minutes into hours and hours into
        // days, subtracting 60 once for the minute carry. Example: at 10:50, SetTime(0, 20) gives
        // 70 minutes, which becomes 11:10, and changedHours goes from 0 to 1.
        int Time_H_Value    = PlayerPrefs.GetInt(Time_H);
        int Time_M_Value    = PlayerPrefs.GetInt(Time_M);
        int Time_H_ValueCT  = Time_H_Value + value_H;
        int Time_M_ValueCT  = Time_M_Value + value_M;
        int D_Value         = PlayerPrefs.GetInt(Day);
        // changedHours counts the whole hours that passed, including one carried from minutes, and
        // drives every per-hour effect below; it is not the difference between the old hour and
        // the new one.
        int changedHours    = value_H;
        if (value_H >= 1 )
        {
            ifChangeTime = true; 
        }
        if (Time_M_ValueCT >= 60)
        {
            Time_M_ValueCT -= 60;
            Time_H_ValueCT++;
            ifChangeTime    = true;
            changedHours++;
        }
        // At most one day is carried per call: at 22:00, SetTime(5, 0) gives hour 27, which is
        // stored as 3:00 on the next day.
        if (Time_H_ValueCT >= 24)
        {
            Time_H_ValueCT -= 24;
            D_Value++;
             // Every month has 30 days here: day 31 becomes day 1 of the next month, and month 13
             // becomes month 1 of the next year.
             if (D_Value > 30)
             { 
				Game.SetGameSeason();
				D_Value = 1;
                 int month = PlayerPrefs.GetInt(Month);
                 month++;
                 if (month > 12)
                 {
                     month = 1;
                     int year = PlayerPrefs.GetInt(Year);
                     year++;
                     PlayerPrefs.SetInt(Year, year);
                 }
                 PlayerPrefs.SetInt(Month, month);
              }        
            PlayerPrefs.SetInt(Day, D_Value);
            //修改周属性,当天数满的时候.
            string week     = PlayerPrefs.GetString(Week) ;
            // week is read once before the loop, so only the one matching label advances, even
            // though the loop keeps running after the write.
            for (int i = 0; i < Weeks.Length; i++)
            {
                if (week == Weeks[i])
                {
                    int newIndex = i;
                    newIndex++;
                    if (newIndex > Weeks.Length-1)
                    {
                        newIndex = 0;
                    }
                    PlayerPrefs.SetString("Week", Weeks[newIndex]);
                }
            }
            // Runs after Day, Month, Year and Week are saved, so the rent checks compare against
            // the new date; it runs before the new hour and minute are saved.
            ActionWhenDayPassed();
        }    
        // ShowText reads the clock back from PlayerPrefs, so these writes must come before it.
        PlayerPrefs.SetInt(Time_H, Time_H_ValueCT);
        PlayerPrefs.SetInt(Time_M, Time_M_ValueCT);
        ShowGOByTime(Time_H_ValueCT);//显示隐藏物体
        ShowGORandomly();
        ShowAiPeople();
        ActionWhenPassedHours(changedHours);
        ShowText();
        ShowExpress();
    }  
    //以下方法是跳转时间使用的相当于点击了睡觉,用来增长时间.跨越30天以后直接换月.
    //#######################################################################
    // 这个方法设置的是天，当你睡觉的时候在跳的天
    //#######################################################################
    public static void SetDay(int value)
    {
        // Only Day, Month and Year are written; the hour, minute, weekday label and daily actions
        // are left as they are. Example: day 28 plus 5 gives 33, which is stored as day 3 of the
        // next month, with one 30-day carry applied per call.
        int Day_Value = PlayerPrefs.GetInt(Day);
        int D_ValueDT = Day_Value + value;
        if (D_ValueDT > 30)
        {
            D_ValueDT -= 30;
            int month = PlayerPrefs.GetInt(Month);
            month++;
            if (month > 12)
            {
                month = 1;
                int year = PlayerPrefs.GetInt(Year);
                year++;
                PlayerPrefs.SetInt(Year, year);
            }
            PlayerPrefs.SetInt(Month, month);
        }  
        PlayerPrefs.SetInt(Day, D_ValueDT);
    }
    #endregion

    #region Event

    //通过点睡觉可以跳转时间.同时跳转完时间,也是相当于过天的功能.那么就完成了一些需要天变化的时候要做的判断或者操作

    /// <summary>
    /// 过小时函数
    /// </summary>
    private void ActionWhenPassedHours(int changedHours)
    {
        // All four steps receive the same hour count; with changedHours at 0, the health,
        // late-night and sales steps in this class do nothing.
        LowCleanForHealth(changedHours);
        SleepLateForHealth(changedHours);
        //出售
        CaculateGamePlatformInfo(changedHours);
        //首款游戏下载数
        Game.IncreaseDownloadForInitialBuildInGame(changedHours);
    }
    /// <summary>
    /// 过天函数
    /// </summary>
    private void ActionWhenDayPassed()
    {
        // Runs once for each day boundary crossed in SetTime; the two rent steps charge only when
        // today's stored date equals their saved due date.
        RenterHomeForHealth();
        SetCanMarket();
        //市场周期天数-1
        Game.DecreaseMarketingDay();
        GameSoldPage.PublisherNotMad();
        //支付租金
        PayRent();
        //支付工作室租金
        PayStudioRent();
        ChangeStatusForMembersByday();
    }


    /// <summary>
    /// 卫生小于0的时候每小时会减1健康。小于-100是2健康
    /// </summary>
    /// <param name="changedHours"></param>
    private void LowCleanForHealth(int changedHours)
    {
        // The two ranges do not overlap, so at most one penalty applies: Clean -50 over 3 hours
        // costs 3 health, Clean -150 over 3 hours costs 6, and Clean 0 or above costs nothing.
        int Clean   = Property.Get("Clean");
        if (Clean < 0 && Clean >= -100 && changedHours > 0)
        {
            property.Set("Healthy", -changedHours);
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
        }
        if (Clean < -100  && changedHours > 0)
        {
            property.Set("Healthy", -changedHours * 2);
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
        }
    }


    /// <summary>
    /// 熬夜一个小时减一点健康
    /// 在16小时以后就要到零点以后了。每熬夜一个小时就要减一点
    /// </summary>
    /// <param name="changedHours"></param>
    private void SleepLateForHealth(int changedHours)
    {
        int notSleepTime    = GetNotSleepTime();
        if (changedHours > 0)
        {
            int m   = 0;
            // Health is lost only for the hours past 16: a counter of 14 plus 4 hours gives 18, so
            // m is 16 - 18 = -2. Landing exactly on 16 gives 0 but still shows the warning, and
            // once the counter is already 16 or more, each passed hour costs one health.
            if (notSleepTime < 16 && (changedHours + notSleepTime) >= 16)
            {
                m = 16 - (changedHours + notSleepTime );
                property.Set("Healthy", m);
                CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");
            }
            if (notSleepTime >= 16)
            {
                m   = -changedHours;
                property.Set("Healthy", m);
                CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");
            }
            // This method only ever raises the counter; SetNotSleepTime can set it back.
            notSleepTime    = notSleepTime + changedHours;
            SetNotSleepTime(notSleepTime);
            print(notSleepTime);
        }
    }
    /// <summary>
    /// 改变家的装潢用来影响健康
    /// </summary>
    private void RenterHomeForHealth()
    {
        // Applied once per day: a bad home costs one health, a good one gives one, and any other
        // or missing value changes nothing.
        string mode = PlayerPrefs.GetString("HomeModel");
        if (mode == "BadHome")
        {
            property.Set("Healthy", -1);
        }
        else if(mode == "GoodHome")
        {
            property.Set("Healthy", 1);
        }
    }


    /// <summary>
    /// 显示情绪 
    /// </summary>
    private void ShowExpress()
    {
        // ExpressPoint is optional; without it, no mood display is refreshed.
        if (ExpressPoint)
        {
            ExpressPoint.GetComponent<ExpressPoint>().ShowExpress();
        }
    }
    /// <summary>
    /// 为某些物体设置时间显示
    /// </summary>
    /// <param name="time_h"></param>
    private void ShowGOByTime(int time_h)
    {
        // Each object decides its own visibility from its start and end hours, the current hour
        // and the days on which it should stay hidden.
        for (int i = 0; i < GoShowByTime.Length; i++)
        {
            GameObject go           = GoShowByTime[i];
            int star                = go.GetComponent<GoShowTimeH>().StartShowTime;
            int end                 = go.GetComponent<GoShowTimeH>().EndShowTime;
            string[] dayNotShow     = go.GetComponent<GoShowTimeH>().TheDayNotShow;
            go.GetComponent<GoShowTimeH>().Show(star, end, time_h,dayNotShow, go);
        }
    }
    private void ShowGORandomly()
    {
        for (int i = 0; i < GoShowRandomByTime.Length; i++)
        {
            // Unity's integer Random.Range excludes the upper bound, so rannum is 1 or 2 and each
            // object is shown with roughly even odds, independently of the others.
            int rannum = UnityEngine.Random.Range(1, 3);
            if (rannum == 1)
            {
                GoShowRandomByTime[i].SetActive(true);
            }
            else
            {
                GoShowRandomByTime[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// 显示NPC店的Ai出现
    /// </summary>
    private void ShowAiPeople()
    {
        // Unlike GoShowByTime, a missing array is tolerated here; each element still needs a
        // PeopleAi component.
        if (AiPeople != null)
        {
            for (int i = 0; i < AiPeople.Length; i++)
            {
                AiPeople[i].GetComponent<PeopleAi>().ShowAi();
            }
        }
    }
    /// <summary>
    /// 让阿伟能在网页上上传信息
    /// </summary>
    private void SetCanMarket()
    {
        // Copies Market.canMarket into its saved key once per day.
        PlayerPrefs.SetInt("AweiMarketInfo", Market.canMarket);
    }
    private void CaculateGamePlatformInfo(int changedHours)
    {
        if (changedHours > 0)
        {
            // Totals are loaded once, accumulated across all games, and saved once after the loop.
            int myBalance       = PlayerPrefs.GetInt("MyBalance");
            int allDownload     = PlayerPrefs.GetInt("AllDownLoad");
            int fans            = PlayerPrefs.GetInt("Fans");
            int gameAmount      = PlayerPrefs.GetInt("GameAmount");
            string key          = string.Empty;
            string[] value      = new string[0];
            //如果有游戏的话,计算游戏的数据
            for (int i = 1; i <= gameAmount;i++)
            {
                key = "GameInfo" + i;
                if (PlayerPrefs.HasKey(key))
                {
                    int downByRelation = 0;
                    int thisGameFans = 0;
                    int thisGameDownLoad = 0;
                    string info = string.Empty;
                    // Game record fields, slash separated: [2] second type, [3] score, [4] total
                    // downloads, [5] price per download, [6] marketing state.
                    value = PlayerPrefs.GetString(key).Split('/');
                    string type2 = value[2];
                    int score = int.Parse(value[3]);
                    int thisGameDown = int.Parse(value[4]);
                    int price = 0;
                    // If field 5 cannot be parsed, this pass uses 0 and the field is reset, both
                    // stored through Game and in the value array that is written back below.
                    try
                    {
                        price = int.Parse(value[5]);
                    }
                    catch
                    {
                        Game.SetGameOneInfoValue(key, 5, "0");
                        value[5] = "0";
                    }
                    int marketing = int.Parse(value[6]);
                    // Example: a price of 3 and 10 new downloads add 10 to the game's total and to
                    // AllDownLoad, and 30 to MyBalance; the fans gained come from Game.GetFans.
                    downByRelation = Game.DownloadRelation(marketing, score, changedHours, type2, price);
                    thisGameFans = Game.GetFans(downByRelation, score);
                    thisGameDownLoad = thisGameDown + downByRelation;
                    allDownload += downByRelation;
                    fans += thisGameFans;
                    myBalance += price * downByRelation;
                    value[4] = thisGameDownLoad.ToString();
                    // Rejoins every field with slashes, so fields other than 4, and 5 when reset,
                    // are stored unchanged.
                    for (int j = 0; j < value.Length; j++)
                    {
                        info += value[j];
                        if (j != value.Length - 1)
                        {
                            info += "/";
                        }
                    }
                    PlayerPrefs.SetString(key, info);
                }
            }
            PlayerPrefs.SetInt("MyBalance", myBalance);
            PlayerPrefs.SetInt("AllDownLoad", allDownload);
            PlayerPrefs.SetInt("Fans", fans);
        }
    }

    //租金
    private void PayRent()
    {


        // The dates are compared part by part as strings, and they match because both sides use
        // the same unpadded format.
        string currendate   = ReturnCurrentFullDateEndWithDay();
        string currentYear  = ReturnDateFromFullDate(currendate, Year);
        string currentMonth = ReturnDateFromFullDate(currendate, Month);
        string currentDay   = ReturnDateFromFullDate(currendate, Day);
        string rentday = PlayerPrefs.GetString("RentDay");
        string rentyear  = ReturnDateFromFullDate(rentday, Year);
        string rentMonth = ReturnDateFromFullDate(rentday, Month);
        string rentDay   = ReturnDateFromFullDate(rentday, Day);
        print(currendate + "..." + rentday);
        if (currentYear == rentyear && currentMonth == rentMonth && currentDay == rentDay)
        {
            // The rent is charged without checking the balance, and the due date then moves to the
            // same day of the next month, with December rolling over, so a due date of 1-12-5
            // becomes 2-1-5. Since months have 30 days here, the same day exists in the next
            // month.
            int r = PlayerPrefs.GetInt("Rent");
            Money.SetMoney(-r);
            int changedMonth = int.Parse(currentMonth) + 1;
            int changedYear  = int.Parse(currentYear);
            if (changedMonth > 12)
            {
                changedMonth = 1;
                changedYear++;
            }
            string changedate = ReturnCustomFullDateEndWithDay(changedYear, changedMonth, int.Parse(currentDay));
            PlayerPrefs.SetString("RentDay", changedate);
            // The label shows the new due date in year, month, day order.
            RentTimeText.text = changedYear + "年" + changedMonth + "月" + int.Parse(currentDay)+"日";
        }
    }

    //工作室租金
    private void PayStudioRent()
    {
        // Studio rent is due only while StudioStatus is 1.
        if (PlayerPrefs.GetInt("StudioStatus") == 1)
        {
            string currendate   = ReturnCurrentFullDateEndWithDay();
            string currentYear  = ReturnDateFromFullDate(currendate, Year);
            string currentMonth = ReturnDateFromFullDate(currendate, Month);
            string currentDay   = ReturnDateFromFullDate(currendate, Day);
            string rentday      = PlayerPrefs.GetString("StudioRentTime");
            string rentyear     = ReturnDateFromFullDate(rentday, Year);
            string rentMonth    = ReturnDateFromFullDate(rentday, Month);
            string rentDay      = ReturnDateFromFullDate(rentday, Day);
            if (currentYear == rentyear && currentMonth == rentMonth && currentDay == rentDay)
            {
                int moneyValue = MoneyProperty.GetMoney();
                int r = PlayerPrefs.GetInt("StudioRent");
                // When the balance is short, all remaining money is taken, the studio is cleared,
                // and the due date is left unchanged.
                if (moneyValue < r)
                {
                    Money.SetMoney(-moneyValue);
                    CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "工作室倒闭了！");
                    Studio.CleanStudio();
                }
                else
                {
                    // Otherwise it uses the same one-month advance as PayRent, but updates no
                    // label.
                    Money.SetMoney(-r);
                    int changedMonth = int.Parse(currentMonth) + 1;
                    int changedYear  = int.Parse(currentYear);
                    if (changedMonth > 12)
                    {
                        changedMonth = 1;
                        changedYear++;
                    }
                    string changedate = ReturnCustomFullDateEndWithDay(changedYear, changedMonth, int.Parse(currentDay));
                    PlayerPrefs.SetString("StudioRentTime", changedate);
                }
            }
        }
    }

    public void ChangeStatusForMembersByday()
    {
        // Members work only while a game is in development, that is, while the GameName_InDev key
        // holds a non-empty name.
        if (PlayerPrefs.GetString("GameName_InDev") != string.Empty && PlayerPrefs.HasKey("GameName_InDev"))
        {
            // Up to three member slots are processed in order, and an empty slot is skipped.
            string[] stuJobMember   = new string[3] { "StudioJobMember1", "StudioJobMember2", "StudioJobMember3" };
            int studioFeelingAdd = Studio.StudioFeelingAddByDay();
            for (int i = 0; i < stuJobMember.Length; i++)
            {
                string jobmemberinfo  = PlayerPrefs.GetString(stuJobMember[i]);
                if (jobmemberinfo != string.Empty)
                {
                    // Member record fields, slash separated: [1] progress per day, [2] score per
                    // day, [3] feeling lost per day, [4] wage, [5] feeling, [6] talent.
                    string[] value  = jobmemberinfo.Split('/');
                    int addProgress = int.Parse(value[1]);
                    int addScore    = int.Parse(value[2]);
                    int cutFeeling  = int.Parse(value[3]);
                    int wagePay     = int.Parse(value[4]);
                    int feeling     = int.Parse(value[5]);
                    int Talent      = int.Parse(value[6]);

                    int gameProgress        = PlayerPrefs.GetInt("GameProgress_InDev");
                    int gameFinalProgress   = PlayerPrefs.GetInt("GameFinalProgress");
                    // Each member reads GameProgress_InDev again, so later members build on
                    // progress already saved by earlier ones. Example: progress 90, final 100,
                    // addProgress 15 gives 105, which is clamped to 100. The members after that are
                    // then skipped.
                    int thisProgress = addProgress + gameProgress;

                    if (gameProgress < gameFinalProgress)
                    {
                        // The score is added in full, even on a day when progress is clamped to
                        // the final value.
                        int gameScore       = PlayerPrefs.GetInt("GameScore_InDev");
                        int thisGameScore   = gameScore + addScore;
                        PlayerPrefs.SetInt("GameScore_InDev", thisGameScore);
                        if ( thisProgress > gameFinalProgress)
                        {
                            thisProgress = gameFinalProgress;
                        }
                        PlayerPrefs.SetInt("GameProgress_InDev", thisProgress);

                        //天赋随着进度而变长
                        if (Talent < StudioInterviewInfo.MaxScore)
                        {
                            Talent += addScore;
                            if (Talent > StudioInterviewInfo.MaxScore)
                            {
                                Talent = StudioInterviewInfo.MaxScore;
                            }
                        }

                        //减去的情绪等于原来的情绪加上修改过后的
                        int feelingResult = feeling + studioFeelingAdd - cutFeeling;

                        //情绪小于零辞职
                        if (feelingResult <= 0)
                        {
                            // Leaving deletes the slot, frees a desk, and lowers the studio rent
                            // by the member's wage.
                            PlayerPrefs.DeleteKey(stuJobMember[i]);
                            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "由于工作压抑一名员工离职了！");
                            Studio.AddRestJobDesk();
                            Studio.ChangeRent(-wagePay);
                        }
                        else
                        {
                            string info = string.Empty;
                            // Rebuilds the record with only fields 5 and 6 replaced.
                            for (int j = 0; j < value.Length; j++)
                            {
                                if (j == 5)
                                {
                                    value[j] = feelingResult.ToString();
                                }
                                if (j == 6)
                                {
                                    value[j] = Talent.ToString();
                                }
                                info += value[j];
                                if (j != value.Length - 1)
                                {
                                    info += "/";
                                }
                            }
                            PlayerPrefs.SetString(stuJobMember[i], info);
                        }
                    }
                }
            }
        }
    }
    #endregion
}
