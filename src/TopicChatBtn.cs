/*
 * A once-a-day topic button whose used state is saved under its object name plus Owner. DisableBtn
 * records it as used and greys it, and SetTime stores the current date under a second key. Each
 * OnEnable first compares that stored date with the current one through IfRecover, then disables
 * the button again if the used flag is still 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopicChatBtn : MonoBehaviour
{
    public string Owner;
    public bool IfLike;
    void OnEnable()
    {
        // Recovery must come first, so that a reset flag is already 0 when the next check reads
        // it.
        IfRecover();
        if (PlayerPrefs.GetInt(Key())==1)
        {
            DisableBtn();
        }
    }
    public string Key()
    {
        return name+Owner;
    }
    public string DayKey()
    {
        return name+Owner+"Day";
    }
    void IfRecover()
    {
        string dateWithDay = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
        int currentYear = int.Parse(DayTimeWeek.ReturnDateFromFullDate(dateWithDay, "Year"));
        int currentMonth = int.Parse(DayTimeWeek.ReturnDateFromFullDate(dateWithDay, "Month"));
        int currentDay = int.Parse(DayTimeWeek.ReturnDateFromFullDate(dateWithDay, "Day"));
        string key_day = PlayerPrefs.GetString(DayKey());
        if (key_day != string.Empty)
        {
            int lastYear = int.Parse(DayTimeWeek.ReturnDateFromFullDate(key_day, "Year"));
            int lastMonth = int.Parse(DayTimeWeek.ReturnDateFromFullDate(key_day, "Month"));
            int lastDay = int.Parse(DayTimeWeek.ReturnDateFromFullDate(key_day, "Day"));
            // The checks run in order: a later year resets, otherwise a later month, otherwise a
            // later day. With no date stored, the button keeps its saved state.
            if (currentYear > lastYear)
            {
                Recover();
            }
            else if (currentMonth > lastMonth)
            {
                Recover();
            }
            else if (currentDay > lastDay)
            {
                Recover();
            }
            else
            {
            }
        }

    }
    void Recover()
    {
        PlayerPrefs.SetInt(Key(), 0);
        GetComponent<Button>().enabled = true;
        GetComponent<Image>().color = Color.white;
    }
    public void SetTime()
    {
        string dateWithDay = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
        PlayerPrefs.SetString(DayKey(), dateWithDay);
    }
    public void DisableBtn()
    {
        PlayerPrefs.SetInt(Key(), 1);
        print(Key());
        GetComponent<Button>().enabled = false;
        GetComponent<Image>().color = Color.gray;
    }
    void AbleBtn()
    {
    }
}
