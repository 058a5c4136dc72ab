/*
 * Runs the game-development screen. A chain of buttons moves DevProgressPage from 0 to 4 while it
 * stores the name, origin and genre; Dev, Debug and Publish then work on the game in progress. All
 * state lives in PlayerPrefs under the key constants declared here, so OnEnable can reopen the
 * right panel from DevProgressPage. Update redraws texts and buttons and recomputes DevAbility
 * every frame, and Dev reads that value. Publish passes the result to Game.SetGameAllInfoValue,
 * and DeleteAllDevValue then clears the keys so the chain restarts at page 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Develop : MonoBehaviour
{
    public static int Basic4Property = 20;

    public const string Coding = "Coding";//编程力
    public const string Art = "Art";//美术力
    public const string Music = "Music";//音乐力
    public const string Plan = "Plan";//策划力

    public const string Originality = "Originality";//灵感【原创游戏计划需要】
    public const string Hair = "Hair";//头发【竞争程度的指标】
    public const string GameName_InDev = "GameName_InDev";//游戏名【开发】
    public const string GameType1_InDev = "GameType1_InDev";//游戏类型1【开发】
    public const string GameType2_InDev = "GameType2_InDev";//游戏类型2【开发】
    public const string GameProgress_InDev = "GameProgress_InDev";//游戏进度【开发】
    public const string GameFinalProgress = "GameFinalProgress";//游戏最终进度
    public const string GameScore_InDev = "GameScore_InDev";//游戏分数【开发】
    public const string GameBug_InDev = "GameBug_InDev";//游戏bug【开发】
    public const string DevProgressPage = "DevProgressPage";//开发程度，判断开发信息那一页有哪些元素的显示【开发】
    public const string DevAbility = "DevAbility";//开发能力【开发】

    public const string DevHealth = "DevHealth";//开发健康（开发中被消耗，在开发模块体现，可以恢复）

    /// <summary>
    /// The required-progress keys for each genre. The _O keys are used when type1 equals Orign, and
    /// the _C keys for any other type1; the buttons below only ever set Copy. Initial seeds these
    /// keys and SetGameTime overwrites them.
    /// </summary>
    public const string RPGTime_O = "RPGTime_O";
    public const string RPGTime_C = "RPGTime_C";
    public const string SLGTime_O = "SLGTime_O";
    public const string SLGTime_C = "SLGTime_C";
    public const string SGTime_O = "SGTime_O";
    public const string SGTime_C = "SGTime_C";

    public GameObject AddANewGameBG;
    public GameObject AddNewGameNameBG;
    public GameObject AddNewGameType1BG;
    public GameObject AddNewGameType2BG;
    public GameObject DevBG;
    public GameObject DevBtn;

    public InputField GameNameInputField;
    public Text GameTypeTextInDev;
    public Text GameScoreTextInDev;
    public Text GameBugTextInDev;
    public Text GameProgressTextInDev;

    public GameObject DeBugBtn;
    public GameObject PublishBtn;

    /// <summary>
    /// The two type1 values and the three type2 values. They are compared as exact strings here, in
    /// DevPage and in Game, so all of these places must use the same literals.
    /// </summary>
    public const string Orign = "原创";
    public const string Copy = "抄袭";

    public const string RPG = "角色扮演";
    public const string SLG = "模拟策略";
    public const string SmallGame = "益智休闲";

    /// <summary>
    /// Default required progress, seeded into the time keys on first run. The copy path needs fewer
    /// points, for example 160 instead of 280 for RPG.
    /// </summary>
    public const int RPGTime_O_value = 280;
    public const int RPGTime_C_value = 160;
    public const int SLGTime_O_value = 175;
    public const int SLGTime_C_value = 100;
    public const int SGTime_O_value = 70;
    public const int SGTime_C_value = 40;

    public GameObject CautionCanvas_Go;

    /// <summary>
    /// Upper bound that SetHair clamps Hair to.
    /// </summary>
    public const int MaxHair = 100000;

    public const int Threshold1 = 300;//分数改变时的折扣判断标准值
    public const int Threshold2 = 600;//分数改变时的折扣判断标准值
    public const int Threshold3 = 1000;//分数改变时的折扣判断标准值
    public const int InitMaxPropertyValue = 1500;//最大值属性的初始值
    public const int FinalMaxPropertyValue = 2000;//最大值属性的最终值

    /// <summary>
    /// Set4Property builds the max key as "Max" plus the property key, so each of these must stay
    /// equal to "Max" + Coding, Music, Art or Plan.
    /// </summary>
    public const string MaxCoding = "MaxCoding";//最大编程力
    public const string MaxMusic = "MaxMusic";//最大音乐力
    public const string MaxArt = "MaxArt";//最大美术力
    public const string MaxPlan = "MaxPlan";//最大策划力

    public const int BasicDevHealth = 4;//基础开发健康
    public const int BasicDebugHealth = 4;//基础Debug健康
    public const int BasicDevAbility = 4;//基础开发能力

    void Start()
    {
        Initial();
    }

    /// <summary>
    /// Runs every frame, so texts, button visibility and DevAbility always follow the latest
    /// PlayerPrefs values, including values written by other scripts.
    /// </summary>
    void Update()
    {
        ShowText();
        ShowBtns();

        DevAbilityRelation();
    }

    /// <summary>
    /// Writes DevAbility as BasicDevAbility plus a Coding bonus and a computer bonus. For example,
    /// Coding 520 with a model equal to Computer.MidComputerNum gives 4 + 2 + 1 = 7. Coding below
    /// 200 adds nothing.
    /// </summary>
    private void DevAbilityRelation()
    {
        int coding = PlayerPrefs.GetInt(Coding);
        int codingReward = 0;
        if (coding >= 200 && coding < 500)
        {
            codingReward = 1;
        }
        if (coding >= 500)
        {
            codingReward = 2;
        }

        int computerReward = 0;
        // A ComputerModel equal to neither Computer constant adds no bonus.
        int computerModel = PlayerPrefs.GetInt("ComputerModel");
        if (computerModel == Computer.MidComputerNum)
        {
            computerReward = 1;
        }
        if (computerModel == Computer.HighComputerNum)
        {
            computerReward = 2;
        }

        int devAbility = BasicDevAbility + codingReward + computerReward;
        print("开发能力：" + devAbility);
        PlayerPrefs.SetInt(DevAbility, devAbility);
    }

    /// <summary>
    /// Only writes keys that are absent, so time values lowered by SetGameTime in an earlier
    /// session survive a restart.
    /// </summary>
    private void Initial()
    {
        if (!PlayerPrefs.HasKey(DevAbility))
        {
            PlayerPrefs.SetInt(DevAbility, BasicDevAbility);
        }

        if (!PlayerPrefs.HasKey(RPGTime_O))
        {
            PlayerPrefs.SetInt(RPGTime_O, RPGTime_O_value);
        }
        if (!PlayerPrefs.HasKey(RPGTime_C))
        {
            PlayerPrefs.SetInt(RPGTime_C, RPGTime_C_value);
        }
        if (!PlayerPrefs.HasKey(SLGTime_O))
        {
            PlayerPrefs.SetInt(SLGTime_O, SLGTime_O_value);
        }
        if (!PlayerPrefs.HasKey(SLGTime_C))
        {
            PlayerPrefs.SetInt(SLGTime_C, SLGTime_C_value);
        }
        if (!PlayerPrefs.HasKey(SGTime_O))
        {
            PlayerPrefs.SetInt(SGTime_O, SGTime_O_value);
        }
        if (!PlayerPrefs.HasKey(SGTime_C))
        {
            PlayerPrefs.SetInt(SGTime_C, SGTime_C_value);
        }
    }

    /// <summary>
    /// Adds a signed delta and clamps the result to 0..MaxHair. For example, 99,990 + 50 is stored
    /// as 100,000, and 20 - 50 is stored as 0.
    /// </summary>
    public static void SetHair(int value)
    {
        int currentHair = PlayerPrefs.GetInt(Develop.Hair);
        int newHair = currentHair + value;
        if (newHair <= 0)
        {
            newHair = 0;
        }
        else if (newHair >= MaxHair)
        {
            newHair = MaxHair;
        }
        PlayerPrefs.SetInt(Develop.Hair, newHair);
    }

    /// <summary>
    /// Reads DevHealth and returns its negation without writing anything back; a stored 4 returns
    /// -4.
    /// </summary>
    public static int SetDevHealth()
    {
        int devHealth = PlayerPrefs.GetInt(DevHealth);
        return -devHealth;
    }

    /// <summary>
    /// Originality is clamped to 0..100.
    /// </summary>
    public static void SetOriginality(int value)
    {
        // The argument is a signed delta, not a new value; AddNewGameType1_OBtn passes -100 to
        // spend a full bar.
        int currentOriginality = PlayerPrefs.GetInt(Develop.Originality);
        int newOriginality = currentOriginality + value;
        if (newOriginality > 100)
        {
            newOriginality = 100;
        }
        if (newOriginality < 0)
        {
            newOriginality = 0;
        }

        PlayerPrefs.SetInt(Originality, newOriginality);
    }

    /// <summary>
    /// Adds a gain to one of the four attributes, shrinking the gain as the current value rises.
    /// From 300 the gain drops by 1, from 600 by 2, and from 1000 by 3; from 2000 up no discount
    /// applies. For example, current 650 with value 3 gains 1, while current 1200 with value 2
    /// computes -1, which is raised to 1.
    /// </summary>
    public static void Set4Property(string property, int value)
    {
        //属性根据是否接近饱和改变有一个折扣
        int currentProperty = PlayerPrefs.GetInt(property);
        // The matching max key must already hold a value, since an absent key reads as 0 and would
        // cap the attribute at 0.
        int currentPropertyMax = PlayerPrefs.GetInt("Max" + property);//属性上限
        //判断属性折扣
        if (currentProperty >= Threshold1 && currentProperty < Threshold2)
        {
            value--;
        }
        if (currentProperty >= Threshold2 && currentProperty < Threshold3)
        {
            value -= 2;
        }
        if (currentProperty >= Threshold3 && currentProperty < FinalMaxPropertyValue)
        {
            value -= 3;
        }

        // The floor of 1 means every call raises the attribute by at least one point until the cap
        // is reached.
        if (value < 1)
        {
            value = 1;
        }

        int endPropertyValue = currentProperty + value;
        if (endPropertyValue > currentPropertyMax)
        {
            endPropertyValue = currentPropertyMax;
        }
        PlayerPrefs.SetInt(property, endPropertyValue);
    }

    /// <summary>
    /// Adds to a max key and caps the total at FinalMaxPropertyValue. There is no lower clamp, so a
    /// negative value lowers the cap.
    /// </summary>
    public static void Set4PropertyMax(string maxProperty, int value)
    {
        int currentPropertyMax = PlayerPrefs.GetInt(maxProperty);
        int endPropertyMaxValue = currentPropertyMax + value;
        if (endPropertyMaxValue > FinalMaxPropertyValue)
        {
            endPropertyMaxValue = FinalMaxPropertyValue;
        }

        PlayerPrefs.SetInt(maxProperty, endPropertyMaxValue);
    }

    /// <summary>
    /// Removes a share of the current bugs based on Coding and gives back 50 score per removed bug.
    /// For example, Coding 150 gives an ability of 1.5; 9 bugs become (int)(9 / 1.5) = 6, so 3 are
    /// fixed and the score rises by 150. From Coding 300 up the ability stays at 2, which halves
    /// the bugs.
    /// </summary>
    public static void Debug()
    {
        int currentBug = PlayerPrefs.GetInt(GameBug_InDev);
        int coding = PlayerPrefs.GetInt(Coding);
        double debugAbility = 1f + coding / 300f;
        if (debugAbility >= 2)
        {
            debugAbility = 2;
        }
        // The cast truncates, so the remaining bug count rounds down and at least as many bugs are
        // fixed as the exact division would give.
        int restBug = (int)(currentBug / debugAbility);
        int debugBugValue = currentBug - restBug;
        PlayerPrefs.SetInt(GameBug_InDev, restBug);

        int currentScore = PlayerPrefs.GetInt(GameScore_InDev);
        // Passing the fixed count as a negative number makes ScoreWithBug add 50 per fixed bug
        // instead of subtracting.
        int endScore = ScoreWithBug(currentScore,-debugBugValue);
        PlayerPrefs.SetInt(GameScore_InDev, endScore);

        print("编程：" + coding + "/修复bug:" + debugBugValue + "/修复能力：" + debugAbility);
    }

    /// <summary>
    /// One development step. It advances progress by DevAbility, capped at GameFinalProgress, then
    /// adds new bugs, then adds score and subtracts 50 for each bug added in this step.
    /// </summary>
    public void Dev()
    {
        int devAbility = PlayerPrefs.GetInt(DevAbility);
        int currentProgress = PlayerPrefs.GetInt(GameProgress_InDev);
        int endProgressValue = currentProgress + devAbility;
        int finalProgress = PlayerPrefs.GetInt(GameFinalProgress);
        if (endProgressValue >= finalProgress)
        {
            endProgressValue = finalProgress;
        }
        PlayerPrefs.SetInt(GameProgress_InDev, endProgressValue);

        int coding = PlayerPrefs.GetInt(Coding);
        // Treating 0 as 1 keeps the division below from dividing by zero. Coding 0 therefore
        // yields (int)sqrt(1000) = 31 new bugs plus 0 or 1.
        if (coding == 0)
        {
            coding = 1;
        }

        int currentBug = PlayerPrefs.GetInt(GameBug_InDev);
        int randomBug = Random.Range(0, 2);
        // Threshold3 / coding is integer division, done before the square root. For example,
        // Coding 250 gives 1000 / 250 = 4 and sqrt 2, plus randomBug, which is 0 or 1 because the
        // integer Range excludes its max.
        int devBugValue = (int)Mathf.Sqrt(Threshold3 / coding) + randomBug;
        int endBugValue = currentBug + devBugValue;
        PlayerPrefs.SetInt(GameBug_InDev, endBugValue);

        //开发分数计算分成两部分，一是根据游戏类型，二是根据开发时的属性
        string gameType1 = PlayerPrefs.GetString(GameType1_InDev);
        int score = PlayerPrefs.GetInt(GameScore_InDev);
        int art = PlayerPrefs.GetInt(Art);
        int music = PlayerPrefs.GetInt(Music);
        int plan = PlayerPrefs.GetInt(Plan);

        double scoreCoffict = 0.3;
        // Weighted attributes, scaled by DevAbility over the base of 4 and by the genre plugin
        // factor. For example, art, music and plan at 100 with ability 4 and factor 1 give 80 + 50
        // + 100 = 230. A non-original game keeps (int)(0.3 × 230) = 69.
        int scoreChange = (int)((0.8 * art + 0.5 * music + plan) * (devAbility / 4.0) * PlugForScore());
        if (gameType1 == Develop.Orign)
        {
            //scoreChange不变
        }
        else
        {
            scoreChange = (int)(scoreCoffict * scoreChange);
        }
        int endScoreValue = score + scoreChange;
        // Only the bugs added in this call cost score here, at 50 each.
        endScoreValue = ScoreWithBug(endScoreValue, devBugValue);
        PlayerPrefs.SetInt(GameScore_InDev, endScoreValue);
    }

    /// <summary>
    /// Picks the plugin key by genre, with every genre other than RPG and SLG using SGPlug. It maps
    /// the stored level C, B, A or S to the matching Plugin score factor. Any other level,
    /// including an absent key read as an empty string, keeps the factor at 1.
    /// </summary>
    private double PlugForScore()
    {
        string gameType2 = PlayerPrefs.GetString(GameType2_InDev);
        string plugKey = string.Empty;
        double plugX = 1;
        if (gameType2 == Develop.RPG)
        {
            plugKey = "RPGPlug";
        }
        else if (gameType2 == Develop.SLG)
        {
            plugKey = "SLGPlug";
        }
        else
        {
            plugKey = "SGPlug";
        }

        string plugLevel = PlayerPrefs.GetString(plugKey);
        if (plugLevel == "C")
        {
            plugX = Plugin.CScore;
        }
        else if (plugLevel == "B")
        {
            plugX = Plugin.BScore;
        }
        else if (plugLevel == "A")
        {
            plugX = Plugin.AScore;
        }
        else if (plugLevel == "S")
        {
            plugX = Plugin.SScore;
        }

        print("插件分数倍数:" + plugX);
        return plugX;
    }

    /// <summary>
    /// Subtracts 50 per bug with no lower bound, so the score can fall below zero, and a negative
    /// bug count raises it.
    /// </summary>
    private static int ScoreWithBug(int score, int bug)
    {
        int deleteCof = 50;//一个bug所删除的分数
        int scoreAfterCalculateBug = score - bug * deleteCof;
        return scoreAfterCalculateBug;
    }

    /// <summary>
    /// Stores the game as a new record with 0 downloads, no marketing and 0 marketing days, then
    /// hides the development panel.
    /// </summary>
    public void Publish(int price)//price是开发模块里面的publishPanel传进来的
    {
        string name = PlayerPrefs.GetString(GameName_InDev);
        string gameType1 = PlayerPrefs.GetString(GameType1_InDev);
        string gameType2 = PlayerPrefs.GetString(GameType2_InDev);
        int score = PlayerPrefs.GetInt(GameScore_InDev);
        Game.SetGameAllInfoValue(name, gameType1, gameType2, score, 0, price, Game.noMarketing, 0);

        DevBG.SetActive(false);
        // This also removes DevProgressPage, so the next OnEnable reads 0 and shows the new-game
        // panel.
        Develop.DeleteAllDevValue();
    }

    /// <summary>
    /// Removes only the in-development keys. Attributes, Originality, Hair, DevAbility and the
    /// genre time keys are kept.
    /// </summary>
    public static void DeleteAllDevValue()
    {
        //将所有要开发的游戏信息清空
        PlayerPrefs.DeleteKey(GameName_InDev);
        PlayerPrefs.DeleteKey(GameType1_InDev);
        PlayerPrefs.DeleteKey(GameType2_InDev);
        PlayerPrefs.DeleteKey(GameProgress_InDev);
        PlayerPrefs.DeleteKey(GameFinalProgress);
        PlayerPrefs.DeleteKey(GameScore_InDev);
        PlayerPrefs.DeleteKey(DevProgressPage);
        PlayerPrefs.DeleteKey(GameBug_InDev);
    }

    private void ShowText()
    {
        GameTypeTextInDev.text = PlayerPrefs.GetString(GameType1_InDev) + "/" + PlayerPrefs.GetString(GameType2_InDev);
        int gameBugValue = PlayerPrefs.GetInt(GameBug_InDev);
        GameBugTextInDev.text = gameBugValue.ToString();
        int score = PlayerPrefs.GetInt(GameScore_InDev);
        GameScoreTextInDev.text = score.ToString();

        GameProgressTextInDev.text = PlayerPrefs.GetInt(GameProgress_InDev) + "/" + PlayerPrefs.GetInt(GameFinalProgress);
    }

    /// <summary>
    /// The Debug button is shown only while the bug count is above 0. Once progress reaches
    /// GameFinalProgress, Publish replaces Dev.
    /// </summary>
    private void ShowBtns()
    {
        if (PlayerPrefs.GetInt(GameBug_InDev) <= 0)
        {
            DeBugBtn.SetActive(false);
        }
        else
        {
            DeBugBtn.SetActive(true);
        }

        int finalProgress = PlayerPrefs.GetInt(GameFinalProgress);
        int currentProgress = PlayerPrefs.GetInt(GameProgress_InDev);
        if (currentProgress >= finalProgress)
        {
            PublishBtn.SetActive(true);
            DevBtn.SetActive(false);
        }
        else
        {
            PublishBtn.SetActive(false);
            DevBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Reopens the panel that matches the stored page: 0 for new game, 1 for name, 2 for origin, 3
    /// for genre and 4 for development. Any other value leaves the panels as they are.
    /// </summary>
    private void OnEnable()
    {
        if (PlayerPrefs.GetInt(DevProgressPage) == 0)
        {
            AddANewGameBG.SetActive(true);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(DevProgressPage) == 1)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(true);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(DevProgressPage) == 2)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(true);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(DevProgressPage) == 3)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(true);
            DevBG.SetActive(false);
        }
        else if (PlayerPrefs.GetInt(DevProgressPage) == 4)
        {
            AddANewGameBG.SetActive(false);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(false);
            AddNewGameType2BG.SetActive(false);
            DevBG.SetActive(true);
        }
    }

    /// <summary>
    /// First step of the chain. Each button below stores its choice together with the next page
    /// number, so leaving and reopening the screen resumes at the same step.
    /// </summary>
    public void AddANewGameBtn()//创建新游戏按键
    {
        PlayerPrefs.SetInt(DevProgressPage, 1);
        AddANewGameBG.SetActive(false);
        AddNewGameNameBG.SetActive(true);
    }

    public void AddNewGameNameBtn()
    {
        string inputText = GameNameInputField.text;
        // Rejects an empty name or one already used by a stored record, as Game.JudgeIfHaveName
        // reports; in either case the page stays at 1.
        if (inputText == string.Empty || inputText == null || Game.JudgeIfHaveName(inputText))//如果什么都没输入，或者输入的文字已经和某一个游戏同名
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "游戏名不能为空，不能与已创建的重复");
        }
        else
        {
            PlayerPrefs.SetString(GameName_InDev, inputText);
            PlayerPrefs.SetInt(DevProgressPage, 2);
            AddNewGameNameBG.SetActive(false);
            AddNewGameType1BG.SetActive(true);
        }
    }

    public void AddNewGameType1_OBtn()
    {
        // An original game needs Originality at exactly 100, the upper clamp, and creating it
        // spends the full 100.
        if (PlayerPrefs.GetInt(Originality) < 100)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你的灵感还没到100%！");
            return;
        }

        SetOriginality(-100);

        PlayerPrefs.SetString(GameType1_InDev, Develop.Orign);
        PlayerPrefs.SetInt(DevProgressPage, 3);

        AddNewGameType1BG.SetActive(false);
        AddNewGameType2BG.SetActive(true);
    }

    public void AddNewGameType1_CBtn()
    {
        PlayerPrefs.SetString(GameType1_InDev, Develop.Copy);
        PlayerPrefs.SetInt(DevProgressPage, 3);

        AddNewGameType1BG.SetActive(false);
        AddNewGameType2BG.SetActive(true);
    }

    /// <summary>
    /// The genre buttons need type1 to be stored already, because SetNeedProgress reads it to
    /// choose between the _O and _C time for GameFinalProgress.
    /// </summary>
    public void AddNewGameType2_RPGBtn()
    {
        PlayerPrefs.SetString(GameType2_InDev, RPG);
        PlayerPrefs.SetInt(DevProgressPage, 4);

        SetNeedProgress(RPGTime_O, RPGTime_C);

        AddNewGameType2BG.SetActive(false);
        DevBG.SetActive(true);
    }

    public void AddNewGameType2_SLGBtn()
    {
        PlayerPrefs.SetString(GameType2_InDev, SLG);
        PlayerPrefs.SetInt(DevProgressPage, 4);

        SetNeedProgress(SLGTime_O, SLGTime_C);

        AddNewGameType2BG.SetActive(false);
        DevBG.SetActive(true);
    }

    public void AddNewGameType2_SGBtn()
    {
        PlayerPrefs.SetString(GameType2_InDev, SmallGame);
        PlayerPrefs.SetInt(DevProgressPage, 4);

        SetNeedProgress(SGTime_O, SGTime_C);

        AddNewGameType2BG.SetActive(false);
        DevBG.SetActive(true);
    }

    /// <summary>
    /// Copies the time key that matches the stored origin into GameFinalProgress; for an RPG copy
    /// this would be RPGTime_C, 160 by default.
    /// </summary>
    private void SetNeedProgress(string progress_O, string progress_C)
    {
        int timeValue_O = PlayerPrefs.GetInt(progress_O);
        int timeValue_C = PlayerPrefs.GetInt(progress_C);

        if (PlayerPrefs.GetString(GameType1_InDev) == Develop.Orign)
        {
            PlayerPrefs.SetInt(GameFinalProgress, timeValue_O);
        }
        else
        {
            PlayerPrefs.SetInt(GameFinalProgress, timeValue_C);
        }
    }

    /// <summary>
    /// Stores a base time minus a plugin reduction under a genre time key. For example, a base of
    /// 280 with 30 stored under the plug key gives 250. An absent plug key reads as 0 and leaves
    /// the base unchanged.
    /// </summary>
    public static void SetGameTime(string gameTimeKey, string plugTimeKey, int gameBasicTime)
    {
        int plugTimeValue = PlayerPrefs.GetInt(plugTimeKey);
        PlayerPrefs.SetInt(gameTimeKey, gameBasicTime - plugTimeValue);
    }
}
