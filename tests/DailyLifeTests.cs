using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyLifeTests : GameTest
{
    [Fact]
    public void Calendar_StartsANewSaveAtTenOnMondayAndShowsTheTime()
    {
        Play();
        Assert.Equal("1年 1月1日", Time.DayText.text);
        Assert.Equal("10:00", Time.TimeText.text);
        Assert.Equal("星期一", Time.WeekText.text);
        Assert.Equal(10, Pref("DrugCount"));
        Assert.Equal("阿伟", PlayerPrefs.GetString(RoomMateName.AweiName));
        Assert.Equal("属性与生活/7750", PlayerPrefs.GetString("BuildInGame1"));

        Time.SetTime(0, 50);
        Time.SetTime(0, 20);
        Assert.Equal("11:10", Time.TimeText.text);
        Assert.Equal(7750 + 14, int.Parse(PlayerPrefs.GetString("BuildInGame1").Split('/')[1]));
    }

    [Fact]
    public void Calendar_DaysWrapTheWeekThirtyDayMonthsAndTwelveMonthYears()
    {
        Play();
        PlayerPrefs.SetString(DayTimeWeek.Week, "星期日");
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Time.SetTime(1, 0);
        Assert.Equal("星期一", Time.WeekText.text);
        Assert.Equal("1年 1月2日", Time.DayText.text);
        Assert.Equal("00:00", Time.TimeText.text);

        PlayerPrefs.SetInt(DayTimeWeek.Day, 30);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Time.SetTime(1, 0);
        Assert.Equal("1年 2月1日", Time.DayText.text);

        PlayerPrefs.SetInt(DayTimeWeek.Month, 12);
        PlayerPrefs.SetInt(DayTimeWeek.Day, 30);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Time.SetTime(1, 0);
        Assert.Equal("2年 1月1日", Time.DayText.text);

        PlayerPrefs.SetInt(DayTimeWeek.Day, 28);
        DayTimeWeek.SetDay(5);
        Assert.Equal("2-2-3", DayTimeWeek.ReturnCurrentFullDateEndWithDay());
    }

    [Fact]
    public void Calendar_EachHourCostsHealthWhenDirtyAndPaysThePublishedGames()
    {
        PlayerPrefs.SetInt(Property.Clean, -5);
        Game.SetGameAllInfoValue("我的游戏", "原创", "角色扮演", 120000, 0, 2, Game.noMarketing, 0);
        Play();
        Time.SetTime(3, 0);
        Assert.Equal(97, Pref(Property.Healthy));
        Assert.Contains("你太脏辣！小心身体！", Cautions());

        int downloads = Pref(GamePlatForm.AllDownLoad);
        Assert.True(downloads > 0);
        Assert.Equal(2 * downloads, Pref(GamePlatForm.MyBalance));
        Assert.InRange(Pref(GamePlatForm.Fans), 0, downloads);
        Assert.Equal(downloads.ToString(), PlayerPrefs.GetString("GameInfo1").Split('/')[4]);
    }

    [Fact]
    public void Calendar_EachNewDayPaysTheRentOnItsDayAndClosesAStudioThatCannotPay()
    {
        PlayerPrefs.SetInt(MoneyProperty.Money, 3000);
        PlayerPrefs.SetString(MoneyProperty.RentDay, "1-1-2");
        PlayerPrefs.SetString(Home.HomeModel, Home.BadHome);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Play();
        Time.SetTime(1, 0);
        Assert.Equal(1000, MoneyProperty.GetMoney());
        Assert.Equal("1-2-2", PlayerPrefs.GetString(MoneyProperty.RentDay));
        Assert.Equal("1年2月2日", Money.RentTimeText.text);
        Assert.Equal(99, Pref(Property.Healthy));

        PlayerPrefs.SetInt(Studio.StudioStatus, 1);
        PlayerPrefs.SetInt(Studio.StudioRent, 10000);
        PlayerPrefs.SetString(Studio.StudioRentTime, "1-1-3");
        Time.SetTime(24, 0);
        Assert.Equal(0, MoneyProperty.GetMoney());
        Assert.False(PlayerPrefs.HasKey(Studio.StudioStatus));
        Assert.Contains("工作室倒闭了！", Cautions());
        Assert.Equal(0, Pref(GameOver.GameOverKey));
    }

    [Fact]
    public void Calendar_StaffWorkOnTheGameInDevelopmentAndQuitWithNoMoodLeft()
    {
        PlayerPrefs.SetString(Develop.GameName_InDev, "新游戏");
        PlayerPrefs.SetInt(Develop.GameFinalProgress, 100);
        PlayerPrefs.SetString(Studio.StudioJobMember1, "高级程序员/15/5000/6/20000/50/0");
        PlayerPrefs.SetString(Studio.StudioJobMember2, "初级策划/3/3000/2/5000/1/0");
        PlayerPrefs.SetInt(Studio.StudioRent, 35000);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        PlayerPrefs.SetInt(Game.GameAmount, 1);
        PlayerPrefs.SetString("GameInfo1", "游戏/原创/角色扮演/100/0/0/2/3");
        PlayerPrefs.SetInt(Market.AweiMarketInfo, Market.cantMarket);
        PlayerPrefs.SetInt(GameSoldPage.PublisherInMad, 1);
        Play();
        Time.SetTime(1, 0);
        Assert.Equal(18, Pref(Develop.GameProgress_InDev));
        Assert.Equal(8000, Pref(Develop.GameScore_InDev));
        Assert.Equal("高级程序员/15/5000/6/20000/44/5000", PlayerPrefs.GetString(Studio.StudioJobMember1));
        Assert.False(PlayerPrefs.HasKey(Studio.StudioJobMember2));
        Assert.Equal(30000, Pref(Studio.StudioRent));
        Assert.Equal(1, Pref(Studio.RestJobDesk));
        Assert.Contains("由于工作压抑一名员工离职了！", Cautions());
        Assert.Equal("游戏/原创/角色扮演/100/0/0/2/2", PlayerPrefs.GetString("GameInfo1"));
        Assert.Equal(Market.canMarket, Pref(Market.AweiMarketInfo));
        Assert.Equal(0, Pref(GameSoldPage.PublisherInMad));
    }

    [Fact]
    public void Stats_AreSeededAndShown()
    {
        Text hair = Make<Text>("HairText", Root);
        hair.gameObject.AddComponent<TextForProperty>();
        PlayerPrefs.SetInt(Property.Healthy, 70);
        CureMoney cure = Make<Text>("Cure", Root).gameObject.AddComponent<CureMoney>();
        Play();
        Assert.Equal(new[] { "30", "100", "70", "100" }, new[] { Property.ChamText.text, Property.ActionText.text, Property.HealthyText.text, Property.CleanText.text });
        Assert.Equal("100000", hair.text);
        Assert.Equal("300￥", cure.GetComponent<Text>().text);
        Assert.Equal(300, cure.Money);

        BehaviorTime.AddTime(BehaviorTime.ShowerTimeForClean);
        BehaviorTime.AddTime(BehaviorTime.ShowerTimeForClean);
        Assert.Equal(2, BehaviorTime.Get(BehaviorTime.ShowerTimeForClean));
    }

    [Fact]
    public void Stats_SetCapsActionAtMaxActionClampsOthersAndLetsCleanGoNegative()
    {
        Play();
        PlayerPrefs.SetInt(Property.MaxAction, 110);
        PlayerPrefs.SetInt(Property.Action, 90);
        Property.Set(Property.Action, 30);
        Assert.Equal(110, Pref(Property.Action));
        Property.Set(Property.MaxAction, 40);
        Property.Set(Property.Action, 30);
        Assert.Equal(140, Pref(Property.Action));
        Property.Set(Property.MaxAction, 20);
        Assert.Equal(150, Pref(Property.MaxAction));
        Property.Set(Property.MaxAction, 1);
        Assert.Equal(150, Pref(Property.MaxAction));

        Property.Set(Property.Healthy, 10);
        Assert.Equal(100, Pref(Property.Healthy));
        Property.Set(Property.Action, -500);
        Assert.Equal(0, Pref(Property.Action));
        Assert.Equal("0", Property.ActionText.text);

        PlayerPrefs.SetInt(Develop.Hair, 50000);
        Property.Set(Property.Clean, -10);
        Assert.Equal(15, Pref(Property.Cham));
        Property.Set(Property.Clean, -95);
        Assert.Equal(-5, Pref(Property.Clean));
        Assert.Equal(0, Pref(Property.Cham));
    }

    [Fact]
    public void Stats_NoHealthShowsGameOverAfterTheFirstDayOnly()
    {
        Play();
        Property.Set(Property.Healthy, -100);
        Assert.Null(Root.GetComponentInChildren<GameOver>());

        PlayerPrefs.SetInt(DayTimeWeek.Day, 2);
        Property.Set(Property.Healthy, -1);
        Assert.NotNull(Root.GetComponentInChildren<GameOver>());
        Assert.Equal(1, Pref(GameOver.GameOverKey));
    }

    [Fact]
    public void Money_ScrollsToTheNewValueAndShowsTheRentDue()
    {
        Play();
        Assert.Equal("2000", Money.RentText.text);
        Assert.Equal("1年2月1日", Money.RentTimeText.text);
        Money.SetMoney(500);
        Host.RunFrame(0.1f);
        int shown = int.Parse(Money.MoneyText.text);
        Assert.InRange(shown, 1, 499);
        Host.RunSeconds(5);
        Assert.Equal("500", Money.MoneyText.text);
        Assert.Equal(500, MoneyProperty.GetMoney());
    }

    [Fact]
    public void Money_BelowZeroStoresZeroAndTheGameOverScreenComesBackUntilRestart()
    {
        PlayerPrefs.SetInt(MoneyProperty.Money, 100);
        Play();
        Money.SetMoney(-300);
        Assert.Equal(0, MoneyProperty.GetMoney());
        Assert.Equal(1, Pref(GameOver.GameOverKey));
        GameOver screen = Root.GetComponentInChildren<GameOver>();
        Assert.NotNull(screen);

        Object.Destroy(Root);
        Host.RunFrame();
        GameObject again = new GameObject("Canvas");
        again.SetActive(false);
        MoneyProperty money = Make<MoneyProperty>("Money", again);
        money.MoneyText = money.RentText = money.RentTimeText = Make<Text>("Text", again);
        money.GameOverGo = GameOverPrefab;
        again.SetActive(true);
        Host.RunFrame();
        Assert.NotNull(again.GetComponentInChildren<GameOver>());

        again.GetComponentInChildren<GameOver>().RestartBtn();
        Host.RunFrame();
        Assert.False(PlayerPrefs.HasKey(GameOver.GameOverKey));
        Assert.Equal("Prepare", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Warnings_AFailedCheckPopsItsMessageAndThePopupClosesAfterFiveSeconds()
    {
        PlayerPrefs.SetInt(Property.Healthy, 20);
        Play();
        CautionCanvas caution = Caution.GetComponentInChildren<CautionCanvas>();
        Assert.True(caution.ShowCaution(Caution, 30, "Healthy"));
        Host.RunSeconds(1);
        GameObject popup = GameObject.FindGameObjectsWithTag(Tag.Caution).Single();
        Assert.Equal("需要健康30!", Cautions().Single());
        Assert.True(popup.transform.GetChild(0).localScale.x > 0.95f);
        Host.RunSeconds(4.5f);
        Assert.True(popup == null);
    }

    [Fact]
    public void Warnings_ChecksPassOrFailByKeyHoursAndFeeling()
    {
        PlayerPrefs.SetInt(Property.Action, 5);
        PlayerPrefs.SetInt(MoneyProperty.Money, 50);
        PlayerPrefs.SetInt(Feeling.Feeling_AWei, 10);
        Play();
        CautionCanvas caution = Caution.GetComponentInChildren<CautionCanvas>();
        Assert.False(caution.ShowCaution(Caution, 50, "Money"));
        Assert.True(caution.ShowCaution(Caution, 1, "Unknown"));
        Assert.Empty(Cautions());
        Assert.True(caution.ShowCaution(Caution, 10, "Action"));
        Assert.True(caution.ShowCaution(Caution, 51, "Money"));
        Assert.True(caution.ShowCautionForFeeling(Caution, Feeling.Feeling_AWei, 50));
        Assert.Equal(new[] { "没有力气做这个！", "你太穷了！", "需要好感度50!" }, Cautions());

        Assert.True(caution.ShowCautionForTime(Caution, 22, 6));
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Assert.False(caution.ShowCautionForTime(Caution, 22, 6));
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 5);
        Assert.False(caution.ShowCautionForTime(Caution, 22, 6));
        Assert.True(caution.ShowCautionForTime(Caution, 9, 21));
        Assert.Equal(CautionWord.NotInTime, Cautions().Last());
    }

    [Fact]
    public void Warnings_CancelClosesThePopupAndTheSortOrderVariantSetsItsCanvas()
    {
        Play();
        CautionCanvas caution = Caution.GetComponentInChildren<CautionCanvas>();
        caution.ShowCautionInHighSortOrder(Caution, "提示", 10);
        GameObject popup = GameObject.FindGameObjectsWithTag(Tag.Caution).Single();
        Assert.Equal(10, popup.GetComponent<Canvas>().sortingOrder);
        Host.RunSeconds(1);
        popup.GetComponentInChildren<CautionCanvas>().Cancel();
        Host.RunSeconds(1);
        Assert.True(popup == null);
    }
}
