/*
 * Contact screen for the agent that switches the home to GoodHome. Enabling it shows the agent's
 * chat line. ChangeHouse charges the initial rent, stores the new home, rent and next rent day,
 * then loads that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Agent : MonoBehaviour
{
    public GameObject ChatImageCanvas;
    public MoneyProperty Money;
    public GameObject CautionCanvas_Go;
    public GameObject VerticalLayOut_ContactAgent;
    private void OnEnable()
    {
        string[] chatText = {"啊~您好~需要换房子吗？这里正好有适合的整租房哦~注意您的收入是否能匹配上哦~不要勉强哦~",
         };
        ChatImage.ShowChatRandomly(ChatImageCanvas, "中介", chatText);
    }
    public void ChangeHouse()
    {
        // ShowCaution returns true and shows a popup when money is below InitialRent, so nothing
        // is charged or saved.
        if (CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, MoneyProperty.InitialRent, "Money")) return;
        Money.SetMoney(-MoneyProperty.InitialRent);
        VerticalLayOut_ContactAgent.GetComponent<ShowVerticalLayOut>().ifSpread = false;
        PlayerPrefs.SetString("HomeModel", "GoodHome");
        PlayerPrefs.SetInt("Rent", MoneyProperty.NextRent);
        string nowFullDate = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
        string nowYear = DayTimeWeek.ReturnDateFromFullDate(nowFullDate, "Year");
        string nowMonth = DayTimeWeek.ReturnDateFromFullDate(nowFullDate, "Month");
        string nowDay = DayTimeWeek.ReturnDateFromFullDate(nowFullDate, "Day");
        int nM = int.Parse(nowMonth) + 1;
        int nY = int.Parse(nowYear);
        // Month 12 rolls to month 1 of the next year; the day number is carried over unchanged.
        if (nM > 12) { nM = 1; nY++; }
        string NextMonthFullDayEndWithDay = DayTimeWeek.ReturnCustomFullDateEndWithDay(nY, nM, int.Parse(nowDay));
        PlayerPrefs.SetString("RentDay", NextMonthFullDayEndWithDay);
        PlayerPrefs.SetInt("BedHealth", Bed.GoodBedHealth);
        Chair.AllActionNoDicreaseHealth();
        SceneManager.LoadScene("GoodHome");
    }


}
