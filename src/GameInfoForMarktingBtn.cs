/*
 * Button that starts marketing for a game. It writes the marketing state and time into the game's
 * record and marks AWei as unavailable for marketing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoForMarktingBtn : MonoBehaviour
{
    public string GameinfoKey;
    public GameObject ConfirmBg;
    public bool ifMarketing;
    // Start is called before the first frame update
    void Start()
    {
        if (ifMarketing)
        {
            GetComponent<Button>().enabled = false;
        }
        else
        {
            GetComponent<Button>().enabled = true;
        }
    }
    public void ConfirmMarket()
    {
        AudioControll.PlayAudioNormal(gameObject);
        Game.SetGameOneInfoValue(GameinfoKey, 6, Game.inMarketing.ToString());
        Game.SetGameOneInfoValue(GameinfoKey,7,Game.MarketTime.ToString());
        
        // The literal equals Market.AweiMarketInfo. Writing cantMarket (1) makes Market.OnEnable
        // show the AweiNeedRest text instead of the game list.
        PlayerPrefs.SetInt("AweiMarketInfo", Market.cantMarket);
        GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
    }


}
