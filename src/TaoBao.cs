/*
 * Shop item button that buys one item once. Purchase checks Price against money through the
 * caution canvas, then books a delivery slot for the next day with this item's ExpressContent. It
 * advances the clock, subtracts Price, shows a flash and a caution message, and disables the
 * button. A saved bought flag keyed on the object name keeps the button disabled in later
 * sessions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TaoBao : MonoBehaviour
{
    public int ExpressContent;
    public int Price;
    public string[] ChatText;
    public GameObject ChatImageCanvas;
    public GameObject BoughtBG;
    int Bought = 1;
    public DayTimeWeek Time;
    public MoneyProperty money;
    public GameObject FlashAfterAcitve;
    public GameObject Caution;
    void Start()
    {
        if (PlayerPrefs.GetInt(KeyName()) == Bought)
        {
            ButtonDisable();
        }
    }
    string KeyName()
    {
        return gameObject.name + "goods";
    }
    public void Purchase()
    {
        // A true result from the money check stops the purchase before anything is saved.
        if (Caution.GetComponentInChildren<CautionCanvas>().ShowCaution(Caution, Price, "Money"))
            return;
        InitialExpressKey();
        AudioControll.PlayAudioNormal(gameObject);
        SetProperty();
        SetOther();
        ButtonDisable();
        StartCoroutine(WaitPurchase());
    }
    IEnumerator WaitPurchase()
    {
        yield return new WaitForSeconds(0.8f);
        ChatImage.ShowChatRandomly(ChatImageCanvas, "我", ChatText);
    }
    void ButtonDisable()
    {
        gameObject.GetComponent<Button>().enabled = false;
        Instantiate(BoughtBG, gameObject.transform);
    }
    void SetProperty()
    {
        Time.SetTime(0,5);
        money.SetMoney(-Price);
    }
    void SetOther()
    {
        Instantiate(FlashAfterAcitve);
        Caution.GetComponentInChildren<CautionCanvas>().ShowCaution(Caution, "购买成功，明天10点送货");
    }
    void InitialExpressKey()
    {
        int i = ExpressPoint.IndexAddOne();
        string key_date = ExpressPoint.ReturnExpressKey(ExpressPoint.ExpressDate, i);
        string key_content = ExpressPoint.ReturnExpressKey(ExpressPoint.ExpressContent, i);
        int day = PlayerPrefs.GetInt("Day");
        int month = PlayerPrefs.GetInt("Month");
        int year = PlayerPrefs.GetInt("Year");
        // Every month is taken as 30 days here. Example: day 30 of month 12 in year 3 books day 1
        // of month 1 in year 4.
        day++;
        if (day > 30)
        {
            day = 1;
            month++;
            if (month > 12)
            {
                month = 1;
                year++;
            }
        }
        string full_date = DayTimeWeek.ReturnCustomFullDateEndWithDay(year, month, day);
        print("送的日期：" + full_date);
        PlayerPrefs.SetString(key_date, full_date);
        PlayerPrefs.SetInt(key_content, ExpressContent);
        // Each item needs a unique object name, since this bought flag is keyed on the name.
        PlayerPrefs.SetInt(KeyName(), Bought);
    }
}
