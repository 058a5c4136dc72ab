/*
 * Drives the game-making features through their real components in scenes built by hand:
 * developing a game from naming to publishing, skill and plugin progress, the published-games
 * list, promotion, selling, the platform balance and the charts. Each test writes PlayerPrefs
 * first, builds only the objects the component under test reads, calls Play, and then checks
 * texts, active flags and stored keys. Published games are slash-separated records under keys
 * GameInfo1, GameInfo2 and so on, holding name, first type, second type, score, downloads, price,
 * marketing flag and marketing days in that order. Host.RunFrame is called wherever a check
 * depends on a frame refreshing the UI.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameMakingTests : GameTest
{
    /// <summary>
    /// Wires every field Develop reads: the five page backgrounds, the three buttons under the
    /// development page, the name input and the four status texts. It also hands over the shared
    /// caution canvas, so rejected inputs can be read back through Cautions.
    /// </summary>
    Develop BuildDevelop()
    {
        Develop d = Make<Develop>("Develop", Root);
        d.AddANewGameBG = Go("New", d.gameObject);
        d.AddNewGameNameBG = Go("Name", d.gameObject);
        d.AddNewGameType1BG = Go("Type1", d.gameObject);
        d.AddNewGameType2BG = Go("Type2", d.gameObject);
        d.DevBG = Go("Dev", d.gameObject);
        d.DevBtn = Go("DevBtn", d.DevBG);
        d.DeBugBtn = Go("DebugBtn", d.DevBG);
        d.PublishBtn = Go("PublishBtn", d.DevBG);
        d.GameNameInputField = Make<InputField>("NameInput", d.AddNewGameNameBG);
        d.GameTypeTextInDev = Make<Text>("Type", d.DevBG);
        d.GameScoreTextInDev = Make<Text>("Score", d.DevBG);
        d.GameBugTextInDev = Make<Text>("Bug", d.DevBG);
        d.GameProgressTextInDev = Make<Text>("Progress", d.DevBG);
        d.CautionCanvas_Go = Caution;
        return d;
    }

    /// <summary>
    /// Returns the active flags in a fixed order (New, Name, Type1, Type2, Dev), so one array
    /// comparison shows which step of the creation flow is on screen.
    /// </summary>
    static bool[] Pages(Develop d)
    {
        return new[] { d.AddANewGameBG, d.AddNewGameNameBG, d.AddNewGameType1BG, d.AddNewGameType2BG, d.DevBG }.Select(p => p.activeSelf).ToArray();
    }

    [Fact]
    public void MakeAGame_FromNameToPublishStoresTheRecordAndClearsTheWork()
    {
        // An existing record named 旧游戏 makes that name a duplicate later on. It also occupies
        // GameInfo1, so the new game is expected under GameInfo2.
        Game.SetGameAllInfoValue("旧游戏", "抄袭", "益智休闲", 100, 0, 0, Game.noMarketing, 0);
        // Originality 50 is below what an original game costs, which produces the NeedOrign
        // caution before SetOriginality is called.
        PlayerPrefs.SetInt(Develop.Originality, 50);
        PlayerPrefs.SetInt(Develop.Coding, 199);
        PlayerPrefs.SetInt(Develop.Art, 100);
        PlayerPrefs.SetInt(Develop.Music, 100);
        PlayerPrefs.SetInt(Develop.Plan, 100);
        Develop d = BuildDevelop();
        Text title = Make<Text>("Title", d.DevBG);
        title.gameObject.AddComponent<GameNameInTitle>();
        Play();
        // Before any button is pressed, only the New page is showing.
        Assert.Equal(new[] { true, false, false, false, false }, Pages(d));

        d.AddANewGameBtn();
        // The first call has an empty name and the second a duplicate one; both are expected to
        // raise WrongGameName.
        d.AddNewGameNameBtn();
        d.GameNameInputField.text = "旧游戏";
        d.AddNewGameNameBtn();
        Assert.Equal(new[] { CautionWord.WrongGameName, CautionWord.WrongGameName }, Cautions());
        // Disabling and re-enabling Develop reloads the page from the stored progress. That page
        // must now be the Name page rather than the New page.
        d.gameObject.SetActive(false);
        d.gameObject.SetActive(true);
        Assert.Equal(new[] { false, true, false, false, false }, Pages(d));

        d.GameNameInputField.text = "新游戏";
        d.AddNewGameNameBtn();
        d.AddNewGameType1_OBtn();
        Assert.Equal(CautionWord.NeedOrign, Cautions().Last());
        // 50 + 60 = 110 is clamped to 100, and choosing an original game then spends all 100.
        Develop.SetOriginality(60);
        Assert.Equal(100, Pref(Develop.Originality));
        d.AddNewGameType1_OBtn();
        Assert.Equal(0, Pref(Develop.Originality));
        // Grants an S-grade RPG plugin. Choosing RPG then moves to the development page, with the
        // final progress shortened by the S-level time.
        Plugin.GetRPGSPlug();
        d.AddNewGameType2_RPGBtn();
        Assert.Equal(new[] { false, false, false, false, true }, Pages(d));
        Assert.Equal(280 - Plugin.RPGLevelSTime, Pref(Develop.GameFinalProgress));

        Host.RunFrame();
        // With coding 199 and the other skills at 100, one step is expected to add 4 progress and
        // 2 or 3 bugs. The score is the base 230 scaled by the S plugin factor, less 50 per bug;
        // with 2 bugs that is the scaled base minus 100.
        d.Dev();
        int bugs = Pref(Develop.GameBug_InDev);
        Assert.InRange(bugs, 2, 3);
        Assert.Equal(4, Pref(Develop.GameProgress_InDev));
        Assert.Equal((int)(230 * Plugin.SScore) - 50 * bugs, Pref(Develop.GameScore_InDev));
        // Debug is expected to leave one bug and give back 50 score for each bug removed: from 3
        // bugs the score rises by 100, from 2 bugs by 50.
        Develop.Debug();
        Assert.Equal(1, Pref(Develop.GameBug_InDev));
        Assert.Equal((int)(230 * Plugin.SScore) - 50, Pref(Develop.GameScore_InDev));
        // The status texts refresh only on a frame, so they are read after RunFrame; the progress
        // text shows the current progress over the final target.
        Host.RunFrame();
        Assert.Equal("原创/角色扮演", d.GameTypeTextInDev.text);
        Assert.Equal("4/195", d.GameProgressTextInDev.text);
        Assert.Equal("新游戏", title.text);
        // While progress is short of the target, developing and debugging stay available and
        // publishing stays hidden.
        Assert.True(d.DevBtn.activeSelf && d.DeBugBtn.activeSelf && !d.PublishBtn.activeSelf);

        while (Pref(Develop.GameProgress_InDev) < 195) d.Dev();
        // Once progress reaches the target, the frame swaps the Dev button for the Publish button.
        Host.RunFrame();
        Assert.True(d.PublishBtn.activeSelf && !d.DevBtn.activeSelf);
        int score = Pref(Develop.GameScore_InDev);
        // Publishing at price 5 writes the next free record with 0 downloads, the no-marketing
        // flag 1 and 0 days. It then deletes the in-development keys and hides the development
        // page.
        d.Publish(5);
        Assert.Equal("新游戏/原创/角色扮演/" + score + "/0/5/1/0", PlayerPrefs.GetString("GameInfo2"));
        Assert.False(PlayerPrefs.HasKey(Develop.GameName_InDev) || PlayerPrefs.HasKey(Develop.DevProgressPage) || PlayerPrefs.HasKey(Develop.GameBug_InDev));
        Assert.False(d.DevBG.activeSelf);
        // The published name now counts as taken for later games.
        Assert.True(Game.JudgeIfHaveName("新游戏"));
    }

    [Fact]
    public void MakeAGame_CopyPagesShowTheCopyTimesAndInputsAreCleaned()
    {
        // A copy game of the SLG type is stored as the game in development before Play, so the
        // pages read it when they are enabled.
        PlayerPrefs.SetString(Develop.GameType1_InDev, Develop.Copy);
        PlayerPrefs.SetString(Develop.GameType2_InDev, Develop.SLG);
        GameObject page = Go("DevPage", Root);
        Type2Page type2 = page.AddComponent<Type2Page>();
        type2.RPGTimeText = Make<Text>("RPG", page);
        type2.SLGTimeText = Make<Text>("SLG", page);
        type2.SGTimeText = Make<Text>("SG", page);
        type2.Type1Text = Make<Text>("Type1", page);
        page.AddComponent<DevPage>();
        InputField input = Make<InputField>("Input", Root);
        // The slash is expected to be stripped, because a name containing one would shift every
        // field of a slash-separated record.
        input.text = "a/b";
        input.gameObject.AddComponent<InputFieldAssert>();
        InputField initial = Make<InputField>("Initial", Root);
        // InitialInput is expected to clear whatever text the scene gave its field.
        initial.text = "场景里的字";
        initial.gameObject.AddComponent<InitialInput>();
        BuildDevelop();
        Play();
        Assert.Equal("ab", input.text);
        Assert.Equal(string.Empty, initial.text);

        // Re-enabling the page makes Type2Page and DevPage reread the stored types. They should
        // show the copy label and the three copy times, with the final progress matching the SLG
        // time of 100.
        page.SetActive(false);
        page.SetActive(true);
        Assert.Equal(new[] { "抄袭", "160", "100", "40" }, new[] { type2.Type1Text.text, type2.RPGTimeText.text, type2.SLGTimeText.text, type2.SGTimeText.text });
        Assert.Equal(100, Pref(Develop.GameFinalProgress));
    }

    [Fact]
    public void MakeAGame_SkillsRiseWithADiscountNearTheTopAndStopAtTheirMax()
    {
        // MaxCoding is the cap for Coding. After sets the skill, applies an increase and returns
        // the stored result.
        PlayerPrefs.SetInt("MaxCoding", 1500);
        int After(int coding, int add)
        {
            PlayerPrefs.SetInt(Develop.Coding, coding);
            Develop.Set4Property(Develop.Coding, add);
            return Pref(Develop.Coding);
        }
        // Worked cases: 250 + 5 gives the full 255, 350 + 5 only 354, 700 + 5 only 703 and 1200 +
        // 2 only 1201, so the gain shrinks as the value grows. 1499 + 5 stops at the 1500 cap.
        Assert.Equal(255, After(250, 5));
        Assert.Equal(354, After(350, 5));
        Assert.Equal(703, After(700, 5));
        Assert.Equal(1201, After(1200, 2));
        Assert.Equal(1500, After(1499, 5));
        // Raising the cap by 800 from 1500 is expected to stop at 2000, not 2300, so the cap has a
        // ceiling of its own.
        Develop.Set4PropertyMax("MaxCoding", 800);
        Assert.Equal(2000, Pref("MaxCoding"));

        // Hair is clamped to 0 and to MaxHair at the two extremes, and originality cannot go below
        // 0.
        Develop.SetHair(-200000);
        Assert.Equal(0, Pref(Develop.Hair));
        Develop.SetHair(200000);
        Assert.Equal(Develop.MaxHair, Pref(Develop.Hair));
        Develop.SetOriginality(-5);
        Assert.Equal(0, Pref(Develop.Originality));
        PlayerPrefs.SetInt(Develop.DevHealth, 5);
        // SetDevHealth is expected to return the negated stored health.
        Assert.Equal(-5, Develop.SetDevHealth());
    }

    [Fact]
    public void Plugins_AFindWritesItsGradeAndShorterTimesButNeverDowngradesOrReplacesS()
    {
        // Coding 5000 is expected to make a find yield an A-grade plugin for one of the three
        // genres.
        PlayerPrefs.SetInt(Develop.Coding, 5000);
        int found = Plugin.FindNormalPlugin();
        string[] keys = { Plugin.RPGPlug, Plugin.SLGPlug, Plugin.SGPlug };
        Assert.Contains(found, new[] { Plugin.FindPRGAPlug, Plugin.FindSLGAPlug, Plugin.FindSGAPlug });
        // The test maps find codes three per genre: (found - 1) / 3 sends codes 1 to 3 to the RPG
        // key, 4 to 6 to SLG and 7 to 9 to SG.
        string genre = keys[(found - 1) / 3];
        Assert.Equal(Plugin.LevelA, PlayerPrefs.GetString(genre));
        // Exactly one genre key is set. In the RPG case the find also writes RPGTime_O, cut by the
        // A-level time.
        Assert.Single(keys, k => PlayerPrefs.GetString(k) != string.Empty);
        if (found == Plugin.FindPRGAPlug) Assert.Equal(280 - Plugin.RPGLevelATime, Pref(Develop.RPGTime_O));

        // With every genre at S, 20 finds at coding 500 all return FindOldPlug and leave every
        // grade at S. SGTime_C is expected at 40 less the S-level SG time.
        Plugin.GetRPGSPlug();
        Plugin.GetSLGSPlug();
        Plugin.GetSGSPlug();
        PlayerPrefs.SetInt(Develop.Coding, 500);
        int[] repeats = Enumerable.Range(0, 20).Select(i => Plugin.FindNormalPlugin()).ToArray();
        Assert.All(repeats, f => Assert.Equal(Plugin.FindOldPlug, f));
        Assert.All(keys, k => Assert.Equal(Plugin.LevelS, PlayerPrefs.GetString(k)));
        Assert.Equal(40 - Plugin.SGLevelSTime, Pref(Develop.SGTime_C));

        // With A grades at coding 1000, at least one of ten finds is expected to be an old plugin,
        // and none may lower a grade.
        PlayerPrefs.SetInt(Develop.Coding, 1000);
        foreach (string k in keys) PlayerPrefs.SetString(k, Plugin.LevelA);
        int[] finds = Enumerable.Range(0, 10).Select(i => Plugin.FindNormalPlugin()).ToArray();
        Assert.Contains(Plugin.FindOldPlug, finds);
        Assert.All(keys, k => Assert.Equal(Plugin.LevelA, PlayerPrefs.GetString(k)));
    }

    [Fact]
    public void Plugins_TheLabelTakesTheGradesColoursAndGreyWithNone()
    {
        // Only RPG gets a grade; the SLG key is left unset.
        PlayerPrefs.SetString(Plugin.RPGPlug, Plugin.LevelS);
        // Builds a panel named after a plugin key, with an Image and Outline to recolour, a Title
        // text, and the Grade text that PluginText goes on.
        Text Label(string name)
        {
            GameObject panel = Go(name, Root);
            panel.AddComponent<Image>();
            panel.AddComponent<Outline>();
            Make<Text>("Title", panel);
            return Make<Text>("Grade", panel);
        }
        Text rpg = Label(Plugin.RPGPlug);
        rpg.gameObject.AddComponent<PluginText>();
        Text slg = Label(Plugin.SLGPlug);
        slg.gameObject.AddComponent<PluginText>();
        Play();
        // An S grade shows its letter, tints the panel with the S colour and gives the title the
        // grade text's colour. An ungraded plugin shows no text and a grey panel.
        Assert.Equal("S", rpg.text);
        Assert.Equal(new Color(238 / 255.00f, 217 / 255.00f, 96 / 255.00f, 1f), rpg.transform.parent.GetComponent<Image>().color);
        Assert.Equal(rpg.color, rpg.transform.parent.Find("Title").GetComponent<Text>().color);
        Assert.Equal(string.Empty, slg.text);
        Assert.Equal(new Color(184 / 255.00f, 184 / 255.00f, 184 / 255.00f, 1f), slg.transform.parent.GetComponent<Image>().color);
    }

    /// <summary>
    /// A game card prefab as Game fills it: info texts under child 0, the marketing badge as
    /// child 1 and the rank as child 2.
    /// </summary>
    static GameObject Card()
    {
        // Child order matters because cards are read by index: the info block is child 0, the
        // marketing badge child 1 and the rank child 2. Each holds the text names Game looks for.
        GameObject card = Host.Prefab(new GameObject("GameCard"));
        GameObject info = Go("Info", card);
        foreach (string[] pair in new[] { new[] { "NameGo", "Name" }, new[] { "TypeGo", "Type" }, new[] { "ScoreGo", "Score" }, new[] { "DownloadGo", "DownloadNum" }, new[] { "PriceGo", "Price" } })
        {
            Make<Text>(pair[1], Go(pair[0], info));
        }
        Make<Text>("RestDayText", Go("Marketing", card));
        Make<Text>("RankText", Go("Rank", card));
        return card;
    }

    /// <summary>
    /// Reads one info text of a card, such as the name, by the names of its holder object and its
    /// text.
    /// </summary>
    static string CardText(Transform card, string go, string text)
    {
        return card.GetChild(0).Find(go).Find(text).GetComponent<Text>().text;
    }

    /// <summary>
    /// Adds a RectTransform before Game, so Game can resize the list to fit the cards it creates.
    /// </summary>
    Game Content(GameObject parent)
    {
        GameObject content = Go("Content", parent);
        content.AddComponent<RectTransform>();
        return content.AddComponent<Game>();
    }

    [Fact]
    public void PublishedGames_OneCardPerGameWithItsRankPriceAndMarketing()
    {
        // The hot game is in marketing with 4 days left; the cold one has no marketing and zero
        // downloads.
        Game.SetGameAllInfoValue("热门", "原创", "角色扮演", 5000, 9000, 3, Game.inMarketing, 4);
        Game.SetGameAllInfoValue("冷门", "抄袭", "益智休闲", 80, 0, 0, Game.noMarketing, 0);
        GameObject card = Card();
        GameInfo info = card.AddComponent<GameInfo>();
        info.PriceInput = Make<InputField>("PriceInput", card);
        info.PriceText = CardTextComponent(card);
        info.ConfirmPriceBg = Go("Confirm", card);
        Game game = Content(Root);
        game.GameInfoPrefeb = card;
        game.GameCountText = Make<Text>("Count", Root);
        Play();
        // One card is expected per stored record, in record order.
        Assert.Equal(2, game.transform.childCount);
        Transform hot = game.transform.GetChild(0), cold = game.transform.GetChild(1);
        // Expected values in order: name, combined type, score, downloads, price, rank text 1, and
        // the 4 remaining marketing days.
        Assert.Equal(new[] { "热门", "原创/角色扮演", "5000", "9000", "3", "1", "4" }, new[] { CardText(hot, "NameGo", "Name"), CardText(hot, "TypeGo", "Type"), CardText(hot, "ScoreGo", "Score"), CardText(hot, "DownloadGo", "DownloadNum"), CardText(hot, "PriceGo", "Price"), hot.GetChild(2).Find("RankText").GetComponent<Text>().text, hot.GetChild(1).Find("RestDayText").GetComponent<Text>().text });
        Assert.True(hot.GetChild(1).gameObject.activeSelf);
        // The badge shows only for the game in marketing, and the cold game's rank appears as 99+.
        Assert.False(cold.GetChild(1).gameObject.activeSelf);
        Assert.Equal("99+", cold.GetChild(2).Find("RankText").GetComponent<Text>().text);
        // The count text wraps the number of games in brackets.
        Assert.Equal("(2)", game.GameCountText.text);
        Assert.Equal(new Vector2(293, 440), game.GetComponent<RectTransform>().sizeDelta);

        GameInfo coldInfo = cold.GetComponent<GameInfo>();
        // An empty price is stored in the record as 0 and shown as 0.
        coldInfo.PriceInput.text = string.Empty;
        coldInfo.ChangePrice();
        Assert.Equal("冷门/抄袭/益智休闲/80/0/0/1/0", PlayerPrefs.GetString("GameInfo2"));
        Assert.Equal("0", coldInfo.PriceText.text);
        // A typed price replaces field 5 of the record and hides the confirm panel.
        coldInfo.PriceInput.text = "12";
        coldInfo.ChangePrice();
        Assert.Equal("12", PlayerPrefs.GetString("GameInfo2").Split('/')[5]);
        Assert.False(coldInfo.ConfirmPriceBg.activeSelf);
    }

    /// <summary>
    /// Returns the price text of the prototype card. Unity remaps references inside an instantiated
    /// object, so GameInfo on each cloned card points at that clone's own price text.
    /// </summary>
    static Text CardTextComponent(GameObject card)
    {
        return card.transform.GetChild(0).Find("PriceGo").Find("Price").GetComponent<Text>();
    }

    [Fact]
    public void PublishedGames_TheSeasonPanelAndTheRecordHelpers()
    {
        // CSDM is expected, when enabled, to show only the content panel that matches the stored
        // season.
        CSDM csdm = Make<CSDM>("Season", Root);
        csdm.ContentRPG = Go("RPG", Root);
        csdm.ContentSLG = Go("SLG", Root);
        csdm.ContentSG = Go("SG", Root);
        csdm.ContentSLG.SetActive(false);
        Play();
        // The season is set after Play, so the panel must be re-enabled to pick it up.
        PlayerPrefs.SetString(Game.GameSeason, Develop.SLG);
        csdm.gameObject.SetActive(false);
        csdm.gameObject.SetActive(true);
        Assert.Equal(new[] { false, true, false }, new[] { csdm.ContentRPG.activeSelf, csdm.ContentSLG.activeSelf, csdm.ContentSG.activeSelf });

        Game.SetGameAllInfoValue("游戏", "原创", "角色扮演", 100, 10, 1, Game.noMarketing, 0);
        // Index 0 renames the game. Index 9 is past the last field and is expected to change
        // nothing.
        Game.SetGameOneInfoValue("GameInfo1", 0, "新名");
        Game.SetGameOneInfoValue("GameInfo1", 9, "无");
        Assert.Equal("新名/原创/角色扮演/100/10/1/1/0", PlayerPrefs.GetString("GameInfo1"));
        // After the rename, the old name is free again.
        Assert.False(Game.JudgeIfHaveName("游戏"));
        // GetFans(100, 20000) is expected to return a value between 50 and 100.
        Assert.InRange(Game.GetFans(100, 20000), 50, 100);
    }

    /// <summary>
    /// Builds a card that works as a button for choosing which game to promote.
    /// </summary>
    GameObject MarketingCard()
    {
        GameObject card = Card();
        card.AddComponent<Button>();
        card.AddComponent<AudioSource>();
        card.AddComponent<GameInfoForMarktingBtn>();
        return card;
    }

    [Fact]
    public void Promotion_ListsGamesOnlyForAFriendlyRestedAweiAndMarksTheGameForSevenDays()
    {
        Game.SetGameAllInfoValue("游戏", "原创", "角色扮演", 100, 10, 1, Game.noMarketing, 0);
        Game.SetGameAllInfoValue("在推", "原创", "角色扮演", 100, 10, 1, Game.inMarketing, 3);
        // A feeling of 60 is not enough for Awei to take on a promotion, so the list stays hidden
        // and the NotEnoughFeeling text shows.
        PlayerPrefs.SetInt(Feeling.Feeling_AWei, 60);
        ShowVerticalLayOut layout = Make<ShowVerticalLayOut>("ContactAwei", Root);
        layout.ifSpread = true;
        Market market = layout.gameObject.AddComponent<Market>();
        market.NotEnoughFeeling = "好感度不够";
        market.AweiNeedRest = "阿伟需要休息";
        market.Games = Go("Games", layout.gameObject);
        market.CantMarketText = Make<Text>("CantMarket", layout.gameObject).gameObject;
        Game games = Content(market.Games);
        games.GameInfoForMarketingPrefeb = MarketingCard();
        Play();
        Assert.False(market.Games.activeSelf);
        Assert.Equal("好感度不够", market.CantMarketText.GetComponent<Text>().text);

        // After Feeling.Set, re-enabling the layout re-runs the check, and one frame lets the list
        // build its cards.
        Feeling.Set(Feeling.Feeling_AWei, 40);
        layout.gameObject.SetActive(false);
        layout.gameObject.SetActive(true);
        Host.RunFrame();
        Assert.True(market.Games.activeSelf);
        GameInfoForMarktingBtn first = games.transform.GetChild(0).GetComponent<GameInfoForMarktingBtn>();
        // Only a game that is not already in marketing can be chosen.
        Assert.True(first.GetComponent<Button>().enabled);
        Assert.False(games.transform.GetChild(1).GetComponent<Button>().enabled);

        // Promoting sets the record's marketing flag to 2 with 7 days, marks Awei as unable to
        // promote again, and collapses the layout.
        first.ConfirmMarket();
        Assert.Equal("游戏/原创/角色扮演/100/10/1/2/7", PlayerPrefs.GetString("GameInfo1"));
        Assert.Equal(Market.cantMarket, Pref(Market.AweiMarketInfo));
        Assert.False(layout.ifSpread);
        layout.gameObject.SetActive(false);
        layout.gameObject.SetActive(true);
        // Reopening now shows the rest text instead of the list.
        Assert.Equal("阿伟需要休息", market.CantMarketText.GetComponent<Text>().text);
    }

    /// <summary>
    /// Stores one game with the given score and builds the publisher contact: a GameSoldPage on a
    /// layout, plus a sale card prefab under a Mask that holds the game list.
    /// </summary>
    GameSoldPage Publisher(int score)
    {
        Game.SetGameAllInfoValue("卖品", "原创", "角色扮演", score, 10, 1, Game.noMarketing, 0);
        ShowVerticalLayOut layout = Make<ShowVerticalLayOut>("ContactPublisher", Root);
        layout.ifSpread = true;
        GameSoldPage page = layout.gameObject.AddComponent<GameSoldPage>();
        page.Money = Money;
        page.ChatImageCanvas = Chat;
        GameObject card = Card();
        GameInfoForSold sold = card.AddComponent<GameInfoForSold>();
        sold.priceInput = Make<InputField>("PriceInput", card);
        sold.ChatImageCanvas = Chat;
        sold.FlashAfterAcitve = Flash;
        Content(Make<Mask>("Mask", layout.gameObject).gameObject).GameInfoForSoldPrefeb = card;
        return page;
    }

    [Fact]
    public void SellAGame_ThePublisherJudgesTheAskingPriceInFourBands()
    {
        // Money starts at 1000, and the game on offer is scored 2500.
        PlayerPrefs.SetInt(MoneyProperty.Money, 1000);
        GameSoldPage page = Publisher(2500);
        Play();
        Assert.Equal("发行商:有什么想卖的游戏？点击你的游戏输入售价我来判断要不要！卖完后你的游戏就不再是你的了！这是一次性卖掉价格！", Chats().Single());
        // Reopens and spreads the page, lets a frame build the card, then offers the game at the
        // given price.
        GameInfoForSold Sell(string price)
        {
            page.gameObject.SetActive(true);
            page.GetComponent<ShowVerticalLayOut>().ifSpread = true;
            Host.RunFrame();
            GameInfoForSold sold = page.GetComponentInChildren<GameInfoForSold>();
            sold.priceInput.text = price;
            sold.Sold();
            return sold;
        }
        // 800 is refused: money stays at 1000 and the layout collapses.
        Sell("800");
        Assert.Equal("发行商:不行啦~感觉不值这么多钱~", Chats().Last());
        Assert.Equal(1000, MoneyProperty.GetMoney());
        Assert.False(page.GetComponent<ShowVerticalLayOut>().ifSpread);
        // 300 is accepted reluctantly: money rises to 1300 and the sold record GameInfo1 is
        // removed.
        Sell("300");
        Assert.Equal("发行商:恩...好吧好吧...价格还行吧就这样吧~", Chats().Last());
        Assert.Equal(1300, MoneyProperty.GetMoney());
        Assert.False(PlayerPrefs.HasKey("GameInfo1"));

        Game.SetGameAllInfoValue("二号", "原创", "角色扮演", 2500, 10, 1, Game.noMarketing, 0);
        // 225 for a game of the same score is accepted eagerly, and money rises by 225 to 1525.
        Sell("225");
        Assert.Equal("发行商:哦？哈哈不错~卖给我吧卖给我吧~", Chats().Last());
        Assert.Equal(1525, MoneyProperty.GetMoney());

        Game.SetGameAllInfoValue("三号", "原创", "角色扮演", 2500, 10, 1, Game.noMarketing, 0);
        // 901 angers the publisher. On the next enable it replies with a complaint and closes its
        // page.
        Sell("901");
        Assert.Equal(1, Pref(GameSoldPage.PublisherInMad));
        page.gameObject.SetActive(false);
        page.gameObject.SetActive(true);
        Assert.Equal("发行商:恩？怎么又是你啊？我很忙的！", Chats().Last());
        Assert.False(page.gameObject.activeSelf);
    }

    [Fact]
    public void Platform_ShowsTheBalanceAndWithdrawsItIntoMoney()
    {
        // The platform starts with a balance of 700, 350 downloads and 120 fans.
        PlayerPrefs.SetInt(GamePlatForm.MyBalance, 700);
        PlayerPrefs.SetInt(GamePlatForm.AllDownLoad, 350);
        PlayerPrefs.SetInt(GamePlatForm.Fans, 120);
        GamePlatForm platform = Make<GamePlatForm>("Platform", Root);
        platform.MyBalanceText = Make<Text>("Balance", platform.gameObject);
        platform.AllDownloadText = Make<Text>("Downloads", platform.gameObject);
        platform.FansText = Make<Text>("Fans", platform.gameObject);
        platform.RankPage = Go("Rank", platform.gameObject);
        platform.InfoPage = Go("Info", platform.gameObject);
        platform.money = Money;
        platform.FlashAfterAcitve = Flash;
        Play();
        Assert.Equal(new[] { "700", "350", "120" }, new[] { platform.MyBalanceText.text, platform.AllDownloadText.text, platform.FansText.text });
        // Withdrawing moves the whole balance into money and zeroes the balance; a second
        // withdrawal adds nothing.
        platform.WithDraw();
        Assert.Equal(700, MoneyProperty.GetMoney());
        Assert.Equal("0", platform.MyBalanceText.text);
        platform.WithDraw();
        Assert.Equal(700, MoneyProperty.GetMoney());
        // The rank and info pages are never shown at the same time.
        platform.GotoRank();
        Assert.True(platform.RankPage.activeSelf && !platform.InfoPage.activeSelf);
        platform.GotoInfo();
        Assert.True(!platform.RankPage.activeSelf && platform.InfoPage.activeSelf);
    }

    /// <summary>
    /// Builds a chart row: the rank text under child 0, the name as child 1 and the value as child
    /// 2. Its Outline starts disabled, so only highlighted rows show it.
    /// </summary>
    static GameObject Row()
    {
        GameObject row = Host.Prefab(new GameObject("Row"));
        row.AddComponent<Outline>().enabled = false;
        Make<Text>("RankText", Go("Rank", row));
        Make<Text>("Name", row);
        Make<Text>("Value", row);
        return row;
    }

    /// <summary>
    /// Formats each row as rank.name=value, adding a star when the row's outline is on.
    /// </summary>
    static string[] Rows(Component chart)
    {
        return Enumerable.Range(0, chart.transform.childCount).Select(i => chart.transform.GetChild(i))
            .Select(r => r.GetChild(0).Find("RankText").GetComponent<Text>().text + "." + r.GetChild(1).GetComponent<Text>().text + "=" + r.GetChild(2).GetComponent<Text>().text + (r.GetComponent<Outline>().enabled ? "*" : string.Empty)).ToArray();
    }

    [Fact]
    public void Charts_RankTenRowsByDownloadsAndFansWithThePlayersOwnOutlined()
    {
        // The player's game has 7100 downloads and the studio 19900 fans, which places both among
        // the built-in entries.
        Game.SetGameAllInfoValue("我的", "原创", "角色扮演", 100, 7100, 1, Game.noMarketing, 0);
        PlayerPrefs.SetString(Studio.StudioName, "小工作室");
        PlayerPrefs.SetInt(GamePlatForm.Fans, 19900);
        Top10Page games = Make<Top10Page>("Top10", Root);
        games.Top10Game = Row();
        StudiosTop10 studios = Make<StudiosTop10>("Studios", Root);
        studios.Top10Studios = Row();
        Play();
        string[] gameRows = Rows(games);
        Assert.Equal(10, gameRows.Length);
        // Ten game rows are ranked by downloads: a built-in title leads with 7750, and the
        // player's game is fourth and outlined.
        Assert.Equal("1.属性与生活=7750", gameRows[0]);
        Assert.Equal("4.我的=7100*", gameRows[3]);
        string[] studioRows = Rows(studios);
        // The built-in studio Smm is expected first and the player's studio, with 19900 fans,
        // second and outlined; this list also holds ten rows.
        Assert.Equal("1.Smm=" + (20000 - 502 + 19 * 25), studioRows[0]);
        Assert.Equal("2.小工作室=19900*", studioRows[1]);
        Assert.Equal(10, studioRows.Length);
    }
}
