/*
 * When the panel is enabled, shows one of three content panels and hides the other two, based on
 * the string stored under "GameSeason".
 */
using UnityEngine;


public class CSDM : MonoBehaviour
{
    public GameObject ContentRPG;
    public GameObject ContentSLG;
    public GameObject ContentSG;

    void OnEnable()
    {
        string season = PlayerPrefs.GetString("GameSeason");

        // A season string that matches none of the three literals leaves every panel in whatever
        // state it was already in.
        if (season == "角色扮演")
        {
            ContentRPG.SetActive(true);
            ContentSLG.SetActive(false);
            ContentSG.SetActive(false);
        }
        else if (season == "模拟策略")
        {
            ContentRPG.SetActive(false);
            ContentSLG.SetActive(true);
            ContentSG.SetActive(false);
        }
        else if (season == "益智休闲")
        {
            ContentRPG.SetActive(false);
            ContentSLG.SetActive(false);
            ContentSG.SetActive(true);
        }

    }


}
