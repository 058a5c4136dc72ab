/*
 * When opened, lists games for marketing only if AWei's relationship value is at least 100 and
 * AweiMarketInfo equals canMarket. Otherwise it shows one of two inspector-set messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class Market : MonoBehaviour
{
    public GameObject Games;
    public GameObject CantMarketText;
    public const string AweiMarketInfo = "AweiMarketInfo";

    public static int canMarket;

    public string NotEnoughFeeling;
    public string AweiNeedRest;


    /// <summary>
    /// Written to AweiMarketInfo by GameInfoForMarktingBtn.ConfirmMarket. It differs from
    /// canMarket, which is 0 unless assigned.
    /// </summary>
    public static int cantMarket = 1;


    private void OnEnable()
    {
        int awei = Feeling.Get(Feeling.Feeling_AWei);
        // The feeling check comes first, so the not-enough-feeling text takes priority over the
        // rest text.
        if (awei >= 100)
        {
            int ifAweiMarketKey = PlayerPrefs.GetInt(AweiMarketInfo);
            if (ifAweiMarketKey == canMarket)
            {
                Games.SetActive(true);
                CantMarketText.SetActive(false);
            }
            else
            {
                Games.SetActive(false);
                CantMarketText.SetActive(true);
                CantMarketText.GetComponent<Text>().text = AweiNeedRest;
            }
        }
        else
        {

            Games.SetActive(false);
            CantMarketText.SetActive(true);
            CantMarketText.GetComponent<Text>().text = NotEnoughFeeling;
        }
    }


    



}
