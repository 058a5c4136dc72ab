/*
 * Play-mode tests for the game's town and arcade scenes. Each test builds its objects under Root
 * with small factory helpers and sets PlayerPrefs state. It then calls Play and drives frames,
 * seconds and the mouse through Host, and checks texts, PlayerPrefs values, tags and the active
 * scene. Shared pieces from GameTest (Chat, Time, Money, Caution) are wired into every
 * helper-built object, so chat bubbles, clock changes, spending and warnings all land where
 * Chats(), Cautions() and the clock text can read them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// Builds a talking character: an AudioSource for its voice, a "Name" child Text whose string
    /// becomes the speaker prefix in bubbles, the given chat lines, and the shared chat canvas and
    /// clock.
    /// </summary>
    NameBtnController Person(string name, params string[] lines)
    {
        NameBtnController person = Make<NameBtnController>(name + "Btn", Root);
        person.gameObject.AddComponent<AudioSource>();
        Make<Text>("Name", person.gameObject).text = name;
        person.ChatImageCanvas = Chat;
        person.chat.ChatText = lines;
        person.dayTimeWeek = Time;
        return person;
    }

    [Fact]
    public void Chat_LinesCycleOnlyTheNewestBubbleStaysAndEachTalkCostsTwoMinutes()
    {
        NameBtnController person = Person("路人", "一", "二", "三");
        NameBtnController single = Person("老板", "欢迎");
        Play();
        single.NormalChat();
        Assert.Equal("老板:欢迎", Chats().Single());
        // Four calls over three lines wrap back to the first line, so the cycle restarts rather
        // than stopping at the end.
        foreach (int i in Enumerable.Range(0, 4)) person.ChatInIndex();
        Assert.Equal(new[] { "路人:一", "路人:二", "路人:三", "路人:一" }, Chats().Skip(1).ToArray());
        // Each of the five talks so far costs two minutes, so ten minutes are added to the clock
        // text.
        Assert.Equal("10:10", Time.TimeText.text);
        Assert.True(person.GetComponent<AudioSource>().isPlaying);
        // After two seconds the older bubbles are gone and only the newest one remains.
        Host.RunSeconds(2);
        Assert.Equal("路人:一", Chats().Single());
        // The last bubble does not time out on its own here; it disappears two seconds after Close
        // is called on it.
        ChatImage.chatImageArr.Single().GetComponent<ChatImage>().Close();
        Host.RunSeconds(2);
        Assert.Empty(Chats());
    }

    [Fact]
    public void Chat_CarrotFeelingPeopleAndXiaoDingKeepTheirPlaceInTheStory()
    {
        NameBtnController carrot = Person("小萝卜", "c1", "c2", "c3");
        carrot.specialChat = new[] { "s1", "s2" };
        FeelingPaopleChangeCanvas canvas = Make<FeelingPaopleChangeCanvas>(Feeling.Feeling_HaiHua, Root);
        GameObject oldName = Go("Old", canvas.gameObject);
        GameObject newName = Go("New", canvas.gameObject);
        newName.SetActive(false);
        canvas.OldNameCanvas = oldName;
        canvas.NewNameCanvas = newName;
        NameBtnController haihua = Person("路人甲", "h1", "h2");
        haihua.transform.SetParent(oldName.transform);
        NameBtnController xiaoding = Person("小顶", "x1", "x2");
        Play();
        // Runs one talk method and returns the text after the colon in the newest bubble, which is
        // the line that was just spoken.
        string Said(System.Action talk)
        {
            talk();
            return Chats().Last().Split(':')[1];
        }
        // Carrot chat steps through its lines and then repeats the last one; reaching the end
        // records a CarrotLife of 1.
        Assert.Equal(new[] { "c1", "c2", "c3", "c3" }, Enumerable.Range(0, 4).Select(i => Said(carrot.CarrotChat)).ToArray());
        Assert.Equal(1, Pref(Carrot.CarrotLife));
        // Setting the stored day to 6 switches the carrot to its specialChat lines, which also
        // stop on their last line and raise CarrotLife to 2.
        PlayerPrefs.SetInt(DayTimeWeek.Day, 6);
        Assert.Equal(new[] { "s1", "s2", "s2" }, Enumerable.Range(0, 3).Select(i => Said(carrot.CarrotChat)).ToArray());
        Assert.Equal(2, Pref(Carrot.CarrotLife));

        // The first line leaves the name canvases alone. Only after the final line is the canvas's
        // key stored as JustKnow and the new name canvas shown in place of the old one.
        Assert.Equal("h1", Said(haihua.FeelingPeopleTalk));
        Assert.False(newName.activeSelf);
        Assert.Equal("h2", Said(haihua.FeelingPeopleTalk));
        Assert.Equal(Feeling.JustKnow, Pref(canvas.Key()));
        Assert.True(newName.activeSelf && !oldName.activeSelf);

        // Xiao Ding's lines also stick on the last one, and finishing them sets XiaoDingEvent to
        // 1.
        Assert.Equal(new[] { "x1", "x2", "x2" }, Enumerable.Range(0, 3).Select(i => Said(xiaoding.XiaoDingTalk)).ToArray());
        Assert.Equal(1, Pref(NameBtnController.XiaoDingEvent));
    }

    [Fact]
    public void Chat_AMenuOpensAndFoldsTheOthersAndAButtonEntersItsScene()
    {
        ShowVerticalLayOut open = Make<ShowVerticalLayOut>("Open", Root);
        open.gameObject.tag = Tag.VerticalLayOut;
        open.ifSpread = true;
        ShowVerticalLayOut target = Make<ShowVerticalLayOut>("Target", Root);
        target.gameObject.tag = Tag.VerticalLayOut;
        target.gameObject.SetActive(false);
        NameBtnController person = Person("阿美", "你好");
        person.VerticalLayOut_Active = target.gameObject;
        person.GameScene = "SmallGame1";
        Play();
        // Opening the person's menu activates the hidden target, marks it spread with its x scale
        // at 0, and folds the menu that was already open.
        person.ShowVerticalLayOutFuc();
        Assert.True(target.gameObject.activeSelf && target.ifSpread);
        Assert.Equal(0, target.transform.localScale.x);
        Assert.False(open.ifSpread);
        // The scene switch shows up only after a frame, and the orientation turns to portrait for
        // the mini-game.
        person.GotoGameScene();
        Host.RunFrame();
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal("SmallGame1", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Builds an exit button whose destination point is (30, 40), which is 50 units from the
    /// origin. The three vehicle texts use speeds 10, 25 and 100.
    /// </summary>
    OutDoorBtn Destination(int open, int close)
    {
        ScenePoint here = Make<ScenePoint>("ScenePoint", Root);
        OutDoorBtn button = Make<OutDoorBtn>("ToShop", Root);
        button.ScenePoint = here.gameObject;
        button.BtnPoint_BadHome = new Vector2Int(30, 40);
        button.OpenTime = open;
        button.CloseTime = close;
        button.TheSceneToGo = "Home";
        button.ChooseVehiclePageGo = Make<ShowVerticalLayOut>("ChooseVehicle", Root).gameObject;
        button.FootTime = Vehicle("FootBtn", 10);
        button.BikeTime = Vehicle("BikeBtn", 25);
        button.ElectroCarTime = Vehicle("ElectroCarBtn", 100);
        return button;
    }

    /// <summary>
    /// Builds a vehicle button with a hidden "CantUseBG" overlay and a time text that knows its
    /// speed, its button, the clock and the caution canvas.
    /// </summary>
    Text Vehicle(string name, int speed)
    {
        GameObject btn = Go(name, Root);
        btn.AddComponent<Button>();
        Go("CantUseBG", btn).SetActive(false);
        ChooseVehicleTimeText time = Make<ChooseVehicleTimeText>(name + "Time", btn);
        time.gameObject.AddComponent<Text>();
        time.Speed = speed;
        time.ChooseBtn = btn;
        time.DayTimeWeek = Time;
        time.CautionCanvas_Go = Caution;
        return time.GetComponent<Text>();
    }

    /// <summary>
    /// A vehicle counts as locked only when its overlay is shown and its Button is disabled.
    /// </summary>
    static bool Locked(Text time)
    {
        GameObject btn = time.GetComponent<ChooseVehicleTimeText>().ChooseBtn;
        return btn.transform.Find("CantUseBG").gameObject.activeSelf && !btn.GetComponent<Button>().enabled;
    }

    [Fact]
    public void GoingOut_MinutesFollowDistanceAndSpeedAndTheTripSpendsThem()
    {
        PlayerPrefs.SetString(Home.HomeModel, Home.BadHome);
        OutDoorBtn button = Destination(9, 21);
        Play();
        // Entering the home scene records it as the last game scene and turns the screen to
        // landscape.
        Assert.Equal(Home.BadHome, PlayerPrefs.GetString(Prepare.LastGameScene));
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        button.ShowChooseVehicle();
        // A distance of 50 gives 50/10 = 5 minutes on foot and 50/25 = 2 by bike. At speed 100 it
        // is 0.5, which the text shows as 1 minute.
        Assert.Equal(new[] { "消耗5分钟", "消耗2分钟", "消耗1分钟" }, new[] { button.FootTime.text, button.BikeTime.text, button.ElectroCarTime.text });
        // At home with no vehicles owned, only walking is available.
        Assert.True(Locked(button.BikeTime) && Locked(button.ElectroCarTime) && !Locked(button.FootTime));

        button.FootTime.GetComponent<ChooseVehicleTimeText>().Goout();
        Host.RunFrame();
        // Leaving stores the chosen button's name as the way out, adds the trip's five minutes to
        // the clock, and loads the scene named by TheSceneToGo.
        Assert.Equal("FootBtn", PlayerPrefs.GetString(ChooseVehicleTimeText.OutDoorWay));
        Assert.Equal(5, DayTimeWeek.GetTime_M());
        Assert.Equal(Home.BadHome, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GoingOut_AClosedPlaceWarnsAndAwayFromHomeOnlyTheWayYouCameIsOpen()
    {
        // Away from home, the stored way out decides which vehicle is usable: only the bike is
        // unlocked, even though it is owned and the others are not.
        InScene("Street");
        PlayerPrefs.SetInt(global::Vehicle.BikeModel, 1);
        PlayerPrefs.SetString(ChooseVehicleTimeText.OutDoorWay, "BikeBtn");
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 20);
        PlayerPrefs.SetInt(DayTimeWeek.Time_M, 58);
        OutDoorBtn button = Destination(9, 21);
        Root.SetActive(true);
        Host.RunFrame();
        Assert.True(Locked(button.FootTime) && !Locked(button.BikeTime) && Locked(button.ElectroCarTime));
        button.ShowChooseVehicle();
        button.BikeTime.GetComponent<ChooseVehicleTimeText>().Goout();
        Host.RunFrame();
        // At 20:58 a two-minute bike trip arrives at closing hour 21, so a NotOpen caution
        // appears. The scene stays the same and no minutes are spent.
        Assert.Equal(CautionWord.NotOpen, Cautions().Single());
        Assert.Equal("Street", SceneManager.GetActiveScene().name);
        Assert.Equal(58, DayTimeWeek.GetTime_M());

        // Opening 20 and closing 2 spans midnight, and hour 23 falls inside it, so no caution is
        // raised.
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        button.OpenTime = 20;
        button.CloseTime = 2;
        button.ShowChooseVehicle();
        Assert.False(button.BikeTime.GetComponent<ChooseVehicleTimeText>().IfCaution);
    }

    [Fact]
    public void GoingOut_OutOfHoursSendsYouHomeAndObjectsShowByHourAndWeekday()
    {
        PlayerPrefs.SetString(Home.HomeModel, Home.GoodHome);
        TimeForScene night = Make<TimeForScene>("NightMarket", Root);
        night.StartShowTime = 20;
        night.EndShowTime = 6;
        GoShowTimeH stall = Make<GoShowTimeH>("Stall", Root);
        stall.StartShowTime = 9;
        stall.EndShowTime = 17;
        stall.TheDayNotShow = new[] { "星期二" };
        Time.GoShowByTime = new[] { stall.gameObject };
        // At hour 23 the scene is left for the BadHome scene during Play, and the stall, shown
        // only from 9 to 17, is inactive.
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Play();
        Assert.Equal(Home.BadHome, SceneManager.GetActiveScene().name);
        Assert.False(stall.gameObject.activeSelf);

        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 8);
        // From a stored hour of 8, two more hours bring the clock inside the stall's 9–17 window.
        Time.SetTime(2, 0);
        Assert.True(stall.gameObject.activeSelf);
        // Twenty-four more hours hide the stall again; as the test name says, the weekday as well
        // as the hour decides whether it shows. On the next frame the scene switches to GoodHome.
        Time.SetTime(24, 0);
        Assert.False(stall.gameObject.activeSelf);
        Host.RunFrame();
        Assert.Equal(Home.GoodHome, SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Creates a GameObject, registers it with Host as a prefab, and adds the listed components in
    /// order.
    /// </summary>
    static GameObject Prefab(string name, params System.Type[] components)
    {
        GameObject go = Host.Prefab(new GameObject(name));
        foreach (System.Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// A brick prefab gets a Life text child that TheBrick is given for its hit count.
    /// </summary>
    GameObject Brick(string name)
    {
        GameObject brick = Prefab(name, typeof(SpriteRenderer), typeof(TheBrick));
        brick.GetComponent<TheBrick>().Life = Make<Text>("Life", brick);
        return brick;
    }

    /// <summary>
    /// Wires a full first arcade game. There are normal, split, time, bomb and spawn-ball brick
    /// prefabs, the ball prefab tagged "Ball", and a game-over prefab tagged "GameOver". The split
    /// brick has eight spawn/target point pairs, which the eight-ball assert depends on.
    /// </summary>
    SmallGame1Controller Game1()
    {
        SmallGame1Controller game = Make<SmallGame1Controller>("Game1", Root);
        game.money = Money;
        game.CautionCanvas_Go = Caution;
        game.ShootPoint = Go("ShootPoint", Root).transform;
        game.MainWhiteBall = Prefab("SpawnBall", typeof(Rigidbody2D), typeof(AudioSource), typeof(SpawnBall));
        game.MainWhiteBall.tag = "Ball";
        game.MainWhiteBall.GetComponent<SpawnBall>().Speed = 10;
        game.TheBrick = Brick("Brick");
        game.TheSplitBrick = Brick("SplitBrick");
        SplitBrick split = game.TheSplitBrick.AddComponent<SplitBrick>();
        split.SpawnBall = game.MainWhiteBall;
        split.SpawnPos = Go("SpawnPos", game.TheSplitBrick).transform;
        split.TargetPos = Go("TargetPos", game.TheSplitBrick).transform;
        foreach (int i in Enumerable.Range(0, 8))
        {
            Go("P" + i, split.SpawnPos.gameObject);
            Go("T" + i, split.TargetPos.gameObject);
        }
        GameObject timeEffect = Prefab("TimeEffect", typeof(SpriteRenderer), typeof(TimeEffect));
        GameObject bombEffect = Prefab("BombEffect", typeof(BombEffect));
        GameObject ballEffect = Prefab("SpawnBallEffect", typeof(SpawnBallEffect));
        SpawnBallEffect balls = ballEffect.GetComponent<SpawnBallEffect>();
        balls.SpawnBall = game.MainWhiteBall;
        balls.SpawnPos = Go("From", ballEffect).transform;
        balls.TargetPositions = Go("Targets", ballEffect).transform;
        Go("T", balls.TargetPositions.gameObject);
        game.TheTimeBrick = Special("TimeBrick", timeEffect);
        game.TheBombBrick = Special("BombBrick", bombEffect);
        game.TheSpawnBallBrick = Special("SpawnBallBrick", ballEffect);
        GameObject over = Prefab("GameOver1");
        over.tag = "GameOver";
        SmallGame1GameOver screen = over.AddComponent<SmallGame1GameOver>();
        screen.ThisScore = Make<Text>("This", over);
        screen.HighestScore = Make<Text>("Highest", over);
        screen.AllScore = Make<Text>("All", over);
        game.GameOver = over;
        game.NewPlay = Go("NewPlay", Root);
        // All four HUD fields share one Text, so these tests never read the HUD.
        game.Level = game.LeftLifeText = game.ScoreText = game.MoneyText = Make<Text>("Hud", Root);
        return game;
    }

    /// <summary>
    /// Special bricks carry SpecialBrickInsAnim with their effect prefab, and IfInEffectOwnPos set.
    /// </summary>
    GameObject Special(string name, GameObject effect)
    {
        GameObject brick = Brick(name);
        SpecialBrickInsAnim anim = brick.AddComponent<SpecialBrickInsAnim>();
        anim.Effect = effect;
        anim.IfInEffectOwnPos = true;
        return brick;
    }

    /// <summary>
    /// Spawned bricks are found by name with the "(Clone)" suffix that Unity adds to instantiated
    /// copies.
    /// </summary>
    static TheBrick[] Bricks(string name)
    {
        return SmallGame1Controller.AllBricks.Where(b => b.name == name + "(Clone)").Select(b => b.GetComponent<TheBrick>()).ToArray();
    }

    /// <summary>
    /// Sets life to 1 before sending the collision, so one hit breaks the brick whatever its
    /// starting life.
    /// </summary>
    static void Hit(TheBrick brick)
    {
        brick.life = 1;
        brick.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(brick.gameObject));
    }

    [Fact]
    public void Arcade1_ShotsCostMoneyBrokenBricksScoreAndEscapedOnesCostALife()
    {
        PlayerPrefs.SetInt(MoneyProperty.Money, 2);
        PlayerPrefs.SetInt(GameRoom.GameRoomAllScore, 7);
        GameRoom room = Make<GameRoom>("Room", Root);
        room.ScoreText = Make<Text>("Total", room.gameObject);
        SmallGame1Controller game = Game1();
        Play();
        Assert.Equal("已有积分：7", room.ScoreText.text);
        // Five and a half seconds cover the intro. After that, the NewPlay overlay is hidden and
        // bricks are fully opaque.
        Host.RunSeconds(5.5f, 0.5f);
        Assert.False(game.NewPlay.activeSelf);
        TheBrick brick = Bricks("Brick").First();
        Assert.Equal(1f, brick.GetComponent<SpriteRenderer>().color.a);

        Host.MousePosition = new Vector3(3, 4, 0);
        Host.MouseDown = true;
        Host.RunFrame();
        // The mouse press spends one coin; the ball appears on the following frame.
        Assert.Equal(1, MoneyProperty.GetMoney());
        Host.RunFrame();
        Vector2 velocity = GameObject.FindGameObjectsWithTag("Ball").Single().GetComponent<Rigidbody2D>().velocity;
        // The shot is aimed from the origin at (3, 4), a unit direction of (0.6, 0.8). Times Speed
        // 10 that gives a velocity of (6, 8).
        Assert.Equal(6, velocity.x, 3);
        Assert.Equal(8, velocity.y, 3);

        // With the destroy counter preset to 25, breaking one more brick raises SpawnBallLevel to
        // 2.
        SmallGame1Controller.brickDestroyNum = 25;
        // A brick's starting life is also its score value: one hit lowers it by one, and
        // destroying it adds this value to Score.
        int worth = brick.life;
        brick.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(brick.gameObject));
        Assert.Equal(worth - 1, brick.life);
        Hit(brick);
        Host.RunFrame();
        Assert.True(brick == null);
        Assert.Equal(worth, SmallGame1Controller.Score);
        Assert.Equal(2, SmallGame1Controller.SpawnBallLevel);

        Host.RunSeconds(10, 0.5f);
        // Two bricks leaving the view use up the remaining lives and end the game. Two frames let
        // the game-over screen appear.
        foreach (TheBrick escaped in Bricks("Brick").Take(2)) escaped.gameObject.SendMessage("OnBecameInvisible");
        Host.RunFrame();
        Host.RunFrame();
        Assert.Equal(0, SmallGame1Controller.LeftLife);
        Assert.True(game.ifGameOver);
        SmallGame1GameOver screen = GameObject.FindGameObjectsWithTag("GameOver").Single().GetComponent<SmallGame1GameOver>();
        Assert.Equal("本次积分：" + worth, screen.ThisScore.text);
        // The room total starts at 7 and gains this game's score; the high score is this score.
        Assert.Equal("总积分：" + (7 + worth), screen.AllScore.text);
        Assert.Equal(worth, Pref(SmallGame1Controller.Game1HighestScore));
        // Again reloads the first arcade scene after a frame.
        screen.Again();
        Host.RunFrame();
        Assert.Equal("SmallGame1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Arcade1_BombTimeSplitAndSpawnBallBricksDoTheirEffect()
    {
        PlayerPrefs.SetInt(MoneyProperty.Money, 100);
        Game1();
        Play();
        // With 100 coins and about a hundred seconds of play, bomb, time and spawn-ball bricks
        // have spawned.
        Host.RunSeconds(100.5f, 0.5f);
        TheBrick bomb = Bricks("BombBrick").Single();
        Assert.NotEmpty(Bricks("TimeBrick"));
        Assert.NotEmpty(Bricks("SpawnBallBrick"));

        // The split brick fires one ball from each of its eight spawn points.
        Hit(Bricks("SplitBrick").First());
        Host.RunFrame();
        Assert.Equal(8, GameObject.FindGameObjectsWithTag("Ball").Length);
        Hit(Bricks("SpawnBallBrick").First());
        Host.RunSeconds(1, 0.1f);
        Assert.True(GameObject.FindGameObjectsWithTag("Ball").Length > 8);

        // The time brick stops every brick's movement for a while, and movement resumes within
        // five more seconds.
        Hit(Bricks("TimeBrick").First());
        Host.RunSeconds(1, 0.5f);
        Assert.All(SmallGame1Controller.AllBricks, b => Assert.False(b.GetComponent<TheBrick>().ifTranslate));
        Host.RunSeconds(5, 0.5f);
        Assert.All(SmallGame1Controller.AllBricks, b => Assert.True(b.GetComponent<TheBrick>().ifTranslate));

        int before = SmallGame1Controller.Score;
        // The bomb clears every brick and adds to the score.
        Hit(bomb);
        Host.RunFrame();
        Host.RunFrame();
        Assert.Empty(SmallGame1Controller.AllBricks);
        Assert.True(SmallGame1Controller.Score > before);
    }

    [Fact]
    public void Arcade1_ABrokePlayerEndsTheGame()
    {
        // With no coins, the game ends as soon as it starts, warns NotEnoughMoney, and shows a
        // score of 0.
        SmallGame1Controller game = Game1();
        Play();
        Assert.True(game.ifGameOver);
        Assert.Equal(CautionWord.NotEnoughMoney, Cautions().Single());
        Host.RunFrame();
        Assert.Equal("本次积分：0", GameObject.FindGameObjectsWithTag("GameOver").Single().GetComponent<SmallGame1GameOver>().ThisScore.text);
    }

    /// <summary>
    /// Wires the second arcade game. Shots are tagged "Shot" and the main ball "Ball", and the
    /// controller and ball share one game-over prefab.
    /// </summary>
    SmallGame2Controller Game2()
    {
        SmallGame2Controller game = Make<SmallGame2Controller>("Game2", Root);
        game.money = Money;
        game.CautionCanvas_Go = Caution;
        game.ShootPoint = Go("ShootPoint", Root).transform;
        game.SpawnBall = Prefab("SpawnBall2", typeof(Rigidbody2D), typeof(AudioSource), typeof(SpawnBall2));
        game.SpawnBall.tag = "Shot";
        game.MainBall = Prefab("MainBall", typeof(MainBallInGame2));
        game.MainBall.tag = "Ball";
        GameObject over = Prefab("GameOver2");
        over.tag = "GameOver";
        SmallGame2GameOver screen = over.AddComponent<SmallGame2GameOver>();
        screen.ThisScore = Make<Text>("This", over);
        screen.HighestScoreText = Make<Text>("Highest", over);
        screen.AllScore = Make<Text>("All", over);
        game.MainBall.GetComponent<MainBallInGame2>().GameOver = game.GameOver = over;
        game.NewPlay = Go("NewPlay", Root);
        game.HitTimeText = game.TimeText = game.MoneyText = Make<Text>("Hud", Root);
        return game;
    }

    [Fact]
    public void Arcade2_TheBallAppearsAfterTheIntroAndScoresSecondsTimesHits()
    {
        PlayerPrefs.SetInt(MoneyProperty.Money, 10);
        SmallGame2Controller game = Game2();
        Play();
        // The main ball is absent at 4.5 seconds and appears by 5, when NewPlay hides.
        Host.RunSeconds(4.5f, 0.5f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
        Host.RunSeconds(0.5f, 0.5f);
        Assert.False(game.NewPlay.activeSelf);
        GameObject ball = GameObject.FindGameObjectsWithTag("Ball").Single();

        Host.MouseDown = true;
        Host.RunFrame(0.5f);
        Assert.Equal(9, MoneyProperty.GetMoney());
        GameObject shot = GameObject.FindGameObjectsWithTag("Shot").Single();
        // Four collisions come from a shot and one from a non-Shot object before two seconds pass.
        // The expected score of 10 follows the seconds-times-hits rule named in the test.
        foreach (int i in Enumerable.Range(0, 4)) ball.SendMessage("OnCollisionEnter2D", new Collision2D(shot));
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(game.NewPlay));
        Host.RunSeconds(2, 0.5f);
        ball.SendMessage("OnBecameInvisible");
        Host.RunFrame(0.5f);
        SmallGame2GameOver shown = GameObject.FindGameObjectsWithTag("GameOver").Single().GetComponent<SmallGame2GameOver>();
        Assert.Equal(new[] { "本次积分：10", "最高分：10", "总积分：10" }, new[] { shown.ThisScore.text, shown.HighestScoreText.text, shown.AllScore.text });
    }

    [Fact]
    public void Arcade2_ABrokePlayerEndsTheGameOnceThoughTheBallStillLeavesTheView()
    {
        // One coin pays for exactly one shot; the next attempt raises NotEnoughMoney.
        PlayerPrefs.SetInt(MoneyProperty.Money, 1);
        Game2();
        Play();
        Host.RunSeconds(5, 0.5f);
        GameObject ball = GameObject.FindGameObjectsWithTag("Ball").Single();
        Host.MouseDown = true;
        Host.RunFrame(0.5f);
        ball.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.FindGameObjectsWithTag("Shot").Single()));
        Host.RunFrame(0.5f);
        Assert.Equal(CautionWord.NotEnoughMoney, Cautions().Single());
        // The ball still leaving the view after the money ran out produces only one game-over
        // screen, as Single checks. This game's score becomes the whole room total.
        ball.SendMessage("OnBecameInvisible");
        Host.RunFrame(0.5f);
        SmallGame2GameOver shown = GameObject.FindGameObjectsWithTag("GameOver").Single().GetComponent<SmallGame2GameOver>();
        Assert.NotEqual(0, Pref(GameRoom.GameRoomAllScore));
        Assert.Equal("本次积分：" + Pref(GameRoom.GameRoomAllScore), shown.ThisScore.text);
    }
}
