/*
 * Platform screen that shows the saved balance, download and fan counts when enabled. It switches
 * between the rank and info tabs, and withdrawal moves the platform balance into the player's
 * money.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlatForm : MonoBehaviour
{
    public const string MyBalance = "MyBalance";
    public const string AllDownLoad = "AllDownLoad";
    public const string Fans = "Fans";

    public Text MyBalanceText;
    public Text AllDownloadText;
    public Text FansText;
    public GameObject RankPage;
    public GameObject InfoPage;
    public MoneyProperty money;
    public GameObject FlashAfterAcitve;

    public AudioClip WithDrawClip;

    private void OnEnable()
    {
     
        int my = PlayerPrefs.GetInt(MyBalance);
        int all = PlayerPrefs.GetInt(AllDownLoad);
        int fans = PlayerPrefs.GetInt(Fans);
        MyBalanceText.text = my.ToString();
        AllDownloadText.text = all.ToString();
        FansText.text = fans.ToString();
    }

    public void GotoRank()
    {
        RankPage.SetActive(true);
        InfoPage.SetActive(false);
    }
    public void GotoInfo()
    {
        RankPage.SetActive(false);
        InfoPage.SetActive(true);
    }

    /// <summary>
    /// Adds the whole platform balance to money through MoneyProperty.SetMoney, which also plays
    /// the money animation. The balance and its label are then set to 0, so a second withdrawal
    /// adds nothing.
    /// </summary>
    public void WithDraw()
    {

        Instantiate(FlashAfterAcitve);
        int my = PlayerPrefs.GetInt(MyBalance);
        money.SetMoney(my);
        PlayerPrefs.SetInt(MyBalance, 0);
        MyBalanceText.text = "0";
    }
}
