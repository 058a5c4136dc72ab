/*
 * Rebuilds a top-10 list whenever the page is enabled. It merges ten built-in games with the
 * player's saved games, sorts them by score in descending order, and fills ten rows. Player games
 * carry a trailing '/' as a marker, and their rows get an outline.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Top10Page : MonoBehaviour
{
    public GameObject Top10Game;

    private void OnEnable()
    {
        Top10();
    }

    void Top10()
    {

        // 首先获取所有游戏
        Dictionary<string, int> ranks = DefaltRank10();

        // Destroy takes effect at the end of the frame, so old rows still exist while the new ones
        // are added.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }


        for (int i = 0; i < 10; i++)
        {

            Transform go = Instantiate( Top10Game, transform).transform;

            Text RankText = go.GetChild(0).Find("RankText").GetComponent<Text>();



            RankText.text = (i + 1).ToString();


            // Rebuilding the key and value lists on every pass is linear per row. Only ten rows
            // are filled, so at least ten entries are needed, which the ten built-in games
            // provide.
            string key = ranks.Keys.ToList()[i];
            string value = ranks.Values.ToList()[i].ToString();

            // The trailing '/' added in DefaltRank10 marks a player game. It is stripped for
            // display and turns on the row's outline.
            if (key.Contains("/"))
            {

                key = key.Replace("/", string.Empty);
                go.GetComponent<Outline>().enabled = true;

            }


           
            go.GetChild(1).GetComponent<Text>().text = key;

            go.GetChild(2).GetComponent<Text>().text = value;

        }
    }


    #region 排行默认为游戏前10名


    /// <summary>
    /// Built-in records are read as "name/score". Player records are read as '/'-separated fields
    /// with the name at index 0 and the score at index 4.
    /// </summary>
    private Dictionary<string, int> DefaltRank10()
    {


        Dictionary<string, int> games = new Dictionary<string, int>();
        // 写进排行榜
        for (int i = 1; i <= 10; i++)
        {
            string GameInfoKey = "BuildInGame" + i;

            // A missing or malformed built-in record makes values[1] throw. A name that is already
            // present makes Dictionary.Add throw.
            string[] values = PlayerPrefs.GetString(GameInfoKey).Split('/');

            games.Add(values[0], int.Parse(values[1]));
        }

        int gameAmount = PlayerPrefs.GetInt("GameAmount");

        string gameKey = string.Empty;
        string gameinfo = string.Empty;
        string[] info = new string[0];
        // GameInfo keys from 1 to GameAmount are checked with HasKey, so deleted records, such as
        // games sold to the publisher, are skipped.
        for (int i = 1; i <= gameAmount; i++)
        {
            gameKey = "GameInfo" + i;

            if (PlayerPrefs.HasKey(gameKey))
            {

                gameinfo = PlayerPrefs.GetString(gameKey);
                info = gameinfo.Split('/');

                // Appending '/' keeps a player game's key apart from a built-in game with the same
                // name. Input fields strip '/', so player names cannot contain one.
                games.Add(info[0] + "/", int.Parse(info[4]));
            }

        }

        // 数组按照从大到小的顺序排列
        return games.OrderByDescending(o => o.Value).ToDictionary(o => o.Key, p => p.Value);

        


    }
    #endregion
}
