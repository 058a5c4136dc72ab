/*
 * Gates ads through the TGSDK using a daily counter in PlayerPrefs that caps rewarded videos and
 * is reset when the day of month changes. Awake resets the counter if needed and may show an
 * interstitial. Three seconds after Start, the reward button is scaled in or out depending on the
 * cap and whether the SDK has a video ready.
 */
using System;
using Together;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdvertiseMent : MonoBehaviour
{
    public const string ADCount = "ADCount";//广告观看总次数
    public const string ADDay = "ADDay";//广告观看开始日期号数
    public MoneyProperty money;
    /// <summary>
    /// Daily cap: with 15, IfShowAD stays true for counts 0 to 14, so the button hides after the
    /// fifteenth reward.
    /// </summary>
    private int LimitADCount=15;
    private string chapinAdid = "YOUR_INTERSTITIAL_AD_ID";
    private string vedioAdid = "YOUR_REWARD_VIDEO_AD_ID";
    private bool IfShowAD()
    {
        return PlayerPrefs.GetInt(ADCount) < LimitADCount;
    }
    private void IfChangeDay()//如果日期发生改变
    {
        int savedDay = PlayerPrefs.GetInt(ADDay);
        // Only the day of month is stored. A missing ADDay key reads as 0, which never equals a
        // day, so the first run also resets the count.
        int nowDay = System.DateTime.Now.Day;
        if (savedDay != nowDay)
        {
            PlayerPrefs.SetInt(ADCount, 0);
            PlayerPrefs.SetInt(ADDay, nowDay);
        }
    }

    private void Awake()
    {
        // This runs before anything reads ADCount, so a new day's reset is in place before
        // ShowADBtn runs.
        IfChangeDay();
        ShowChapin();
    }

    void Start()
    {
        Invoke("ShowADBtn", 3);
    }
    public void ShowChapin()
    {
        try
        {
            if (PlayerPrefs.GetInt("IfNewPlayer") == 1 && UnityEngine.Random.value <= 0.30f && TGSDK.CouldShowAd(chapinAdid))
            {
                TGSDK.ShowAd(chapinAdid);
            }
        }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }
    private void ShowADBtn()
    {
        try
        {
            if (IfShowAD())
            {
                if (TGSDK.CouldShowAd(vedioAdid))
                {
                    transform.localScale = new Vector3(1, 1, 1);
                }
                else
                {
                    transform.localScale = new Vector3(0, 0, 0);
                }
            }
            else
            {
                transform.localScale = new Vector3(0, 0, 0);
            }
        }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }
    public void ShowRewardAD()
    {
        TGSDK.ShowAd(vedioAdid);
        // The callback is assigned after ShowAd is called; each reward adds 100 money and one to
        // the daily count, then the button is shown or hidden against the cap again.
        TGSDK.AwardVideoLoadedCallback = AdShowSuccess;
        TGSDK.PreloadAd();
    }
    private void AdShowSuccess(string name)
    {
        int count = PlayerPrefs.GetInt(ADCount);
        money.SetMoney(100);
        count++;
        PlayerPrefs.SetInt(ADCount, count);
        ShowADBtn();
    }
}
