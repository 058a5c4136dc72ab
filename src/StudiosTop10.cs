/*
 * Rebuilds a ten-row leaderboard each time the object is enabled. Ten built-in studios get fan
 * counts that grow with the day number, and the player's studio is added with its stored fan
 * count. The eleven entries are sorted by fans, the top ten are shown, and the player's row is
 * outlined.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class StudiosTop10 : MonoBehaviour
{

    private string[] BuildInStudios = {"Smm", "任地狱", "不充钱的讯", "小雪", "碧育", "兔k", "一A", "乌昂易", "索尼子", "SOGA"
    };
    public GameObject Top10Studios;

    private void OnEnable()
    {
        Top10();
    }

    private int BuildInFans(int index, int day)
    {
        // Earlier indexes start higher and grow faster: index 1 on day 0 has 19498 fans and gains
        // 475 a day, while index 10 on day 4 has 20000 - 5020 + 10*4*25 = 15980.
        return 20000 - 502 * index + (20 - index) * day * 25;
    }

    private void Top10()
    {
        //排序，先内置的10个，然后从算上自己的，排序后前十个
        //内置的是index越大粉丝越少
        Dictionary<string, int> ranks = DefaltRank10();
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < 10; i++)
        {
            Transform newTrans = Instantiate(Top10Studios, transform).transform;
            Text ranktext = newTrans.GetChild(0).Find("RankText").GetComponent<Text>();
            ranktext.text = (i + 1).ToString();
            string key = ranks.Keys.ToList()[i];
            string value = ranks.Values.ToList()[i].ToString();
            // Only the player's key carries the '/' marker; it is removed for display and turns on
            // that row's outline.
            if (key.Contains('/'))
            {
                key = key.Replace("/", string.Empty);
                newTrans.GetComponent<Outline>().enabled = true;
            }
            newTrans.GetChild(1).GetComponent<Text>().text = key;
            newTrans.GetChild(2).GetComponent<Text>().text = value;
        }
    }

    private Dictionary<string, int> DefaltRank10()
    {
        Dictionary<string, int> ranks = new Dictionary<string, int>();
        int day = DayTimeWeek.GetDay();
        for (int i = 1; i <= 10; i++)
        {
            ranks.Add(BuildInStudios[i - 1], BuildInFans(i, day));
        }
        string name = PlayerPrefs.GetString(Studio.StudioName);
        int fans = PlayerPrefs.GetInt("Fans");
        // The '/' suffix tags the player's entry for Top10.
        ranks.Add(name + "/", fans);
        // The ranking depends on ToDictionary keeping sorted insertion order for enumeration.
        return ranks.OrderByDescending(o => o.Value).ToDictionary(o => o.Key, p => p.Value);
    }
}
