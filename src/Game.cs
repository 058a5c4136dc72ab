/*
 * Keeps the list of released games in PlayerPrefs and draws it. Each game is one string under
 * GameInfo plus an index from 1 to GameAmount. It holds eight slash-separated fields: name, type1,
 * type2, score, downloads, price, marketing flag and marketing days. SetGameAllInfoValue appends
 * records, while SetGameOneInfoValue and DecreaseMarketingDay rewrite fields. OnEnable rebuilds
 * the child rows for each assigned prefab field and ranks games by downloads. The static helpers
 * produce random download and fan counts and pick the season genre.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour
{
    public const string GameInfo = "GameInfo";
    public const string GameSeason = "GameSeason";
    public const string GameAmount = "GameAmount";

    public GameObject GameInfoPrefeb;
    public GameObject GameInfoForMarketingPrefeb, GameInfoForSoldPrefeb;
    public Text GameCountText;
    public bool IfSetX;

    /// <summary>
    /// Values stored in field 6: 1 means not marketing and 2 means marketing. DownloadRelation also
    /// uses inMarketing as its multiplier.
    /// </summary>
    public static int noMarketing = 1;
    public static int inMarketing = 2;
    public static int MarketTime = 7;

    public static int GameSeasonAddtion = 2;

    /// <summary>
    /// Ten names that InitialBuildInGame pairs with starting downloads; the loops over built-in
    /// games run 1..10 to match this array.
    /// </summary>
    public static string[] BuildInGame = new string[10] { "属性与生活", "属性与生活2", "败者荣耀", "绝地吃鸡", "蹦坏", "没气骑士", "他的世界", "日食之日", "村庄战争", "第一人格" };

    /// <summary>
    /// Each assigned prefab field triggers a full rebuild, and each rebuild first destroys the
    /// existing children.
    /// </summary>
    void OnEnable()
    {
        if (GameInfoPrefeb != null)
        {
            ShowAllGameInfo(GameInfoPrefeb);
        }

        if (GameInfoForMarketingPrefeb != null)
        {
            ShowAllGameInfo(GameInfoForMarketingPrefeb);
        }

        if (GameInfoForSoldPrefeb != null)
        {
            ShowAllGameInfo(GameInfoForSoldPrefeb);
        }
    }

    private void ShowAllGameInfo(GameObject Prefeb)
    {
        int shownCount = 0;

        // Built before the rows so each record's downloads can be located in the descending list.
        List<int> DefaltRankList = DefaltRankList99();

        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        int count = PlayerPrefs.GetInt(Game.GameAmount);
        string key = string.Empty;
        string value = string.Empty;
        string[] strings = new string[0];
        // Indices run from 1 and gaps are skipped, so shownCount may be below GameAmount.
        for (int i = 1; i <= count; i++)
        {
            key = Game.GameInfo + i;
            if (PlayerPrefs.HasKey(key))
            {
                shownCount++;
                value = PlayerPrefs.GetString(key);
                strings = value.Split('/');
                string name = strings[0], type1 = strings[1], type2 = strings[2];
                // Fields 3 and 4 must parse as integers; only the price field has a fallback.
                int score = int.Parse(strings[3]), downloadAmount = int.Parse(strings[4]), price = 0;
                try
                {
                    price = int.Parse(strings[5]);
                }
                catch
                {
                    // A price that fails to parse is rewritten as "0" in storage and shown as 0.
                    SetGameOneInfoValue(key, 5, "0");
                }
                int isMarketing = int.Parse(strings[6]), marketingDay = int.Parse(strings[7]);

                // IndexOf returns the first equal value in the descending list, so tied downloads
                // share the better rank. Adding 1 makes the rank 1-based.
                int currentScorePosition = DefaltRankList.IndexOf(downloadAmount);
                currentScorePosition++;

                Transform go = Instantiate(Prefeb, transform).transform;
                if (go.GetComponent<GameInfo>())
                {
                    //用于GameInfoPrefeb
                    go.GetComponent<GameInfo>().key = key;
                }
                if (go.GetComponent<GameInfoForSold>())
                {
                    //用于GameInfoForSold
                    go.GetComponent<GameInfoForSold>().key = key;
                    go.GetComponent<GameInfoForSold>().Score = score;
                }
                go.GetChild(0).Find("NameGo").Find("Name").GetComponent<Text>().text = name;
                go.GetChild(0).Find("TypeGo").Find("Type").GetComponent<Text>().text = type1 + "/" + type2;
                go.GetChild(0).Find("ScoreGo").Find("Score").GetComponent<Text>().text = score.ToString();
                go.GetChild(0).Find("DownloadGo").Find("DownloadNum").GetComponent<Text>().text = downloadAmount.ToString();
                go.GetChild(0).Find("PriceGo").Find("Price").GetComponent<Text>().text = price.ToString();

                string rank = currentScorePosition.ToString();
                // Positions beyond 99 show as "99+"; the list holds 99 entries plus one per stored
                // game.
                if (currentScorePosition > 99)
                {
                    rank = "99+";
                }
                go.GetChild(2).Find("RankText").GetComponent<Text>().text = rank;

                if (isMarketing == Game.inMarketing)
                {
                    if (GameInfoForMarketingPrefeb != null)
                    {
                        // This check looks at the field, not at Prefeb, so when the marketing
                        // field is assigned every prefab instantiated here must carry
                        // GameInfoForMarktingBtn.
                        go.GetComponent<GameInfoForMarktingBtn>().ifMarketing = true;
                    }

                    go.GetChild(1).gameObject.SetActive(true);
                    go.GetChild(1).Find("RestDayText").GetComponent<Text>().text = marketingDay.ToString();
                }
                else
                {
                    if (GameInfoForMarketingPrefeb != null)
                    {
                        go.GetComponent<GameInfoForMarktingBtn>().ifMarketing = false;
                    }
                    go.GetChild(1).gameObject.SetActive(false);
                }

                if (GameInfoForMarketingPrefeb != null)
                {
                    go.GetComponent<GameInfoForMarktingBtn>().GameinfoKey = key;
                }
            }
        }

        if (GameCountText != null)
        {
            GameCountText.text = "(" + shownCount + ")";
        }
        if (IfSetX)
        {
            // Sizes the container to the shown rows and keeps its edge at the anchor by offsetting
            // half the size. For example, 3 rows give a width of 660 at x 330, or a height of 660
            // at y -330 in the vertical layout.
            GetComponent<RectTransform>().anchoredPosition = new Vector2(110 * shownCount, 0);
            GetComponent<RectTransform>().sizeDelta = new Vector2(220 * shownCount, 230);
        }
        else
        {
            GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -110 * shownCount);
            GetComponent<RectTransform>().sizeDelta = new Vector2(293, 220 * shownCount);
        }
    }

    /// <summary>
    /// Appends a record under the next index and bumps GameAmount, so indices keep rising even when
    /// older keys have been deleted.
    /// </summary>
    public static void SetGameAllInfoValue(string name, string type1, string type2, int score, int downloadAmount, int price, int marketing, int marketingDay)
    {
        int amount = PlayerPrefs.GetInt(Game.GameAmount);
        amount++;

        string key = Game.GameInfo + amount;

        PlayerPrefs.SetInt(Game.GameAmount, amount);
        PlayerPrefs.SetString(key, name + "/" + type1 + "/" + type2 + "/" + score + "/" + downloadAmount + "/" + price + "/" + marketing + "/" + marketingDay);
    }

    /// <summary>
    /// Replaces one slash field and joins the record again. An empty price becomes "0" so later
    /// int.Parse calls succeed. An index outside the record rewrites it unchanged.
    /// </summary>
    public static void SetGameOneInfoValue(string key, int index, string newValue)
    {
        if (index == 5 && newValue == string.Empty)
        {
            newValue = "0";
        }

        string value = PlayerPrefs.GetString(key);
        string[] strings = value.Split('/');
        string sum = string.Empty;

        for (int i = 0; i < strings.Length; i++)
        {
            if (index == i)
            {
                strings[i] = newValue;
            }
            sum += strings[i];
            if (i != strings.Length - 1)
            {
                sum += "/";
            }
        }

        PlayerPrefs.SetString(key, sum);
    }

    /// <summary>
    /// Exact, case-sensitive match against the name field of every existing record, stopping at the
    /// first hit.
    /// </summary>
    public static bool JudgeIfHaveName(string name)
    {
        int amount = PlayerPrefs.GetInt(Game.GameAmount);
        string key = string.Empty;
        string value = string.Empty;
        string[] strings = new string[0];
        bool ifHave = false;

        for (int i = 1; i <= amount; i++)
        {
            key = Game.GameInfo + i;
            if (PlayerPrefs.HasKey(key))
            {
                value = PlayerPrefs.GetString(key);
                strings = value.Split('/');
                if (strings[0] == name)
                {
                    ifHave = true;
                    break;
                }

            }
        }

        return ifHave;
    }

    /// <summary>
    /// For each record in marketing, lowers the remaining days by one. When the count reaches 0,
    /// the flag goes back to noMarketing, so the next call skips that record.
    /// </summary>
    public static void DecreaseMarketingDay()
    {
        int amount = PlayerPrefs.GetInt(Game.GameAmount);
        string key = string.Empty;
        string value = string.Empty;
        string[] strings = new string[0];
        string sum = string.Empty;

        for (int i = 1; i <= amount; i++)
        {
            key = Game.GameInfo + i;
            if (PlayerPrefs.HasKey(key))
            {
                value = PlayerPrefs.GetString(key);
                strings = value.Split('/');
                int isMarketing = int.Parse(strings[6]);

                if (isMarketing == Game.inMarketing)
                {
                    print(PlayerPrefs.GetString(key));
                    int marketingDay = int.Parse(strings[7]);
                    marketingDay--;

                    if (marketingDay == 0)
                    {
                        strings[6] = Game.noMarketing.ToString();
                    }

                    strings[7] = marketingDay.ToString();

                    for (int j = 0; j < strings.Length; j++)
                    {
                        sum += strings[j];
                        if (j != strings.Length - 1)
                        {
                            sum += "/";
                        }
                    }

                    PlayerPrefs.SetString(key, sum);
                    // Reset so the next record is built from an empty string.
                    sum = string.Empty;

                    print(PlayerPrefs.GetString(key));
                }
            }
        }
    }

    /// <summary>
    /// Simulates downloads over a number of hours. Each hour runs fan + 1 trials, where fan is
    /// (int)sqrt(score / 12000), and counts successes, then adds a random 0..successes. The trial
    /// chance falls with price by 1.08 per unit up to score / 1000, and by 1.2 per unit above it.
    /// </summary>
    public static int DownloadRelation(int market, int score, int hours, string type2, int price)
    {
        int marketX = 1;
        int rankFan = 0;
        int download = 0;

        string gameTypeSeason = PlayerPrefs.GetString(GameSeason);
        if (gameTypeSeason == type2)
        {
            // A genre matching the season doubles the result and marketing doubles it again, so
            // the total multiplier can reach 4.
            marketX *= GameSeasonAddtion;
        }

        if (market == Game.inMarketing)
        {
            marketX *= Game.inMarketing;
        }

        // A score of 0 or below is treated as 1, which makes each trial's chance tiny but keeps it
        // positive.
        if (score <= 0)
        {
            score = 1;
        }

        float priceRatio = 1.08f;
        float priceDifficulty = 1.2f;
        //priceThreshold发行价格一定幅度后，再涨价会导致的花销增大的幅度【p不变】
        int priceThreshold = score / 1000;

        for (int i = 1; i <= hours; i++)
        {
            int fan = score / 12000;
            fan = (int)Mathf.Sqrt(fan);

            for (int j = 0; j <= fan; j++)
            {
                //download只可能在这个fan范围内增长
                if (price <= priceThreshold)
                {
                    // For example, score 48000 and price 10 give 4 / 1.08^10 ≈ 1.85. Since
                    // Random.value is at most 1, all three trials that hour succeed.
                    if (UnityEngine.Random.value <= (score / (12000.0f * Mathf.Pow(priceRatio, price))))
                    {
                        rankFan++;
                    }
                }
                else
                {
                    if (UnityEngine.Random.value <= score / (12000.0f * (Mathf.Pow(priceDifficulty, price - priceThreshold) * Mathf.Pow(priceRatio, priceThreshold + 1))))
                    {
                        rankFan++;
                    }
                }
            }

            // The integer Range excludes its max, so adding 1 lets the full success count be
            // drawn.
            download += UnityEngine.Random.Range(0, rankFan + 1);
            rankFan = 0;
        }

        download *= marketX;
        return download;
    }

    /// <summary>
    /// The lower bound grows with score. For example, 100 downloads at score 20000 give a minimum
    /// of 50, then a random 50..100. With 0 downloads the result is 0.
    /// </summary>
    public static int GetFans(int download, int score)
    {
        int minFans = (int)(download * ((float)score / (score + 20000)));
        return UnityEngine.Random.Range(minFans, download + 1);
    }

    public static void SetGameSeason()
    {
        // Each branch draws a new random value, so the chances are 0.6, 0.4 × 0.6 = 0.24 and 0.16.
        // The strings are the same literals as Develop.RPG, SLG and SmallGame.
        if (UnityEngine.Random.value <= 0.6f)
        {
            PlayerPrefs.SetString(GameSeason, "角色扮演");
        }
        else if (UnityEngine.Random.value <= 0.6f)
        {
            PlayerPrefs.SetString(GameSeason, "模拟策略");
        }
        else
        {
            PlayerPrefs.SetString(GameSeason, "益智休闲");
        }
    }

    public static void InitialBuildInGame()
    {
        for (int i = 1; i <= 10; i++)
        {
            string key = "BuildInGame" + i;
            if (!PlayerPrefs.HasKey(key))
            {
                // Starting downloads fall by 250 per slot, from 7750 for the first slot to 5500
                // for the tenth. Existing keys are left alone.
                string value = BuildInGame[i - 1] + "/" + (8000 - 250 * i);
                PlayerPrefs.SetString(key, value);
            }
        }
    }

    /// <summary>
    /// Needs InitialBuildInGame to have run, because field 1 must parse. Slot i gains (15 - i)
    /// downloads per hour, so 14 for the first and 5 for the tenth.
    /// </summary>
    public static void IncreaseDownloadForInitialBuildInGame(int hours)
    {
        for (int i = 1; i <= 10; i++)
        {
            string key = "BuildInGame" + i;
            string value = PlayerPrefs.GetString(key);
            string[] strings = value.Split('/');

            int basic = 15 - i;
            int download = basic * hours + int.Parse(strings[1]);

            strings[1] = download.ToString();

            string afterValue = strings[0] + "/" + strings[1];
            PlayerPrefs.SetString(key, afterValue);
        }
    }

    /// <summary>
    /// Builds the ranking pool: ten built-in download counts, 89 generated values that grow with
    /// the day, and every stored game's downloads. It is sorted in descending order.
    /// </summary>
    private List<int> DefaltRankList99()
    {
        List<int> currentRankList = new List<int>();
        for (int i = 1; i <= 10; i++)
        {
            string key = "BuildInGame" + i;
            string[] strings = PlayerPrefs.GetString(key).Split('/');
            currentRankList.Add(int.Parse(strings[1]));
        }

        int dayTimeToday = DayTimeWeek.GetDay();

        for (int i = 1; i <= 89; i++)
        {
            // For example, on day 3 the first generated value is 5000 - 40 + 99 × 3 = 5257. Later
            // slots start lower and grow more slowly per day.
            int rank = 5000 - 40 * i + (100 - i) * dayTimeToday;
            currentRankList.Add(rank);
        }

        int amount = PlayerPrefs.GetInt(Game.GameAmount);
        string key1 = string.Empty;
        string value = string.Empty;
        string[] strings1 = new string[0];

        for (int i = 1; i <= amount; i++)
        {
            key1 = Game.GameInfo + i;
            if (PlayerPrefs.HasKey(key1))
            {
                value = PlayerPrefs.GetString(key1);
                strings1 = value.Split('/');
                currentRankList.Add(int.Parse(strings1[4]));
            }
        }

        currentRankList.Sort();
        currentRankList.Reverse();
        return currentRankList;
    }
}
