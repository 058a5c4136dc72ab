/*
 * Runs two tap-to-shoot mini-games and a shared score total kept in PlayerPrefs. In game 1, a
 * controller spawns several kinds of moving bricks on their own timers. Each tap spends one money
 * to fire a ball, and each hit lowers a brick's life by the current ball level. Broken bricks add
 * score and level up the ball, and bricks that drift out of view cost a life. Bricks register in
 * the static AllBricks list, which the bomb and time effects walk over. In game 2, a main ball
 * appears after an intro; the player hits it with shot balls, and the score is elapsed time ×
 * hits. Both games end on a game-over screen that updates the high score and the total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameRoom : MonoBehaviour
{
    /// <summary>
    /// This is the PlayerPrefs key for the running total. GetInt returns 0 while the key is unset.
    /// </summary>
    public const string GameRoomAllScore = "GameRoomAllScore";
    public Text ScoreText;
    private void OnEnable()
    {
        ScoreText.text = "已有积分：" + PlayerPrefs.GetInt(GameRoomAllScore);
    }

    /// <summary>
    /// Adds the score to the stored total and saves it. For example, a total of 120 plus 37 is
    /// stored and returned as 157.
    /// </summary>
    public static int ChangeAndGetAllScore(int score)
    {
        int lastScore = PlayerPrefs.GetInt(GameRoomAllScore);
        int ThisScore = lastScore + score;
        PlayerPrefs.SetInt(GameRoomAllScore, ThisScore);
        return ThisScore;
    }
}

public class BombEffect : MonoBehaviour
{
    private void Start()
    {
        // Setting life to 0 first makes every OnDestroy handler treat the brick as broken, which
        // triggers score, splitting and special effects. Destroy is deferred to the end of the
        // frame, so the list removal in TheBrick.OnDestroy does not shift indices during this
        // loop.
        for (int i = 0; i < SmallGame1Controller.AllBricks.Count; i++)
        {
            SmallGame1Controller.AllBricks[i].GetComponent<TheBrick>().life = 0;
            Destroy(SmallGame1Controller.AllBricks[i]);
        }
    }
}

public class ChangeColliderSize : MonoBehaviour
{
    public Vector3 Screenpostion;

    // Update is called once per frame
    void Update()
    {
        // Screenpostion is a viewport point, where x and y run from 0 to 1 across the screen.
        // Re-applying it every frame keeps the object pinned to the same screen spot if the view
        // changes; for example, (1, 0.5) is the middle of the right edge.
        transform.position = Camera.main.ViewportToWorldPoint(Screenpostion);
    }
}

public class SmallGame1Controller : MonoBehaviour
{
    public MoneyProperty money;
    //木球相关
    public GameObject CautionCanvas_Go;
    public Transform ShootPoint;
    public GameObject MainWhiteBall;

    //木块相关
    public static List<GameObject> AllBricks = new List<GameObject>();
    public GameObject TheBrick;
    public GameObject TheSplitBrick;
    public GameObject TheTimeBrick;
    public GameObject TheBombBrick;
    public GameObject TheSpawnBallBrick;
    public GameObject GameOver;
    public GameObject NewPlay;

    //文本
    public Text Level;
    public Text LeftLifeText;
    public Text ScoreText;
    public Text MoneyText;

    //游戏数据
    public static float TimeForThisGame;
    /// <summary>
    /// Each spawner uses a pair of fields: ins* is the current interval, and judge* accumulates
    /// elapsed time until it reaches that interval.
    /// </summary>
    private float insBrickTimer;
    private float judgeBrickTime;
    private float insSplitBrickTimer;
    private float judgeSplitBrickTime;
    private float insTimeBrickTimer;
    private float judgeTimeBrickTime;
    private float insBombBrickTimer;
    private float judgeBombBrickTime;
    private float insSpawnBallBrickTimer;
    private float judgeSpawnBallBrickTime;

    //木球升级
    public static int brickDestroyNum;
    public static int LevelUpNeednum;
    public static int MaxLevel=25;

    //生命、GameOver
    public static int LeftLife;
    public bool ifGameOver;
    public static int Score;

    public static int SpawnBallLevel;//球等级
    //PlayerPrefab Key
    public const string Game1HighestScore = "Game1HighestScore";

    /// <summary>
    /// The static fields are reset here because they keep their values when Again reloads the
    /// scene. The first spawns come after 5, 15, 30, 100 and 65 seconds; later intervals are
    /// random.
    /// </summary>
    void Start()
    {
        SpawnBallLevel = 1;
        LeftLife = 2;
        ifGameOver = false;
        Score = 0;
        brickDestroyNum = 0;
        insBrickTimer = 5;
        judgeBrickTime = 0;
        insSplitBrickTimer = 15;
        judgeSplitBrickTime = 0;
        insTimeBrickTimer = 30;
        judgeTimeBrickTime = 0;
        insBombBrickTimer = 100;
        judgeBombBrickTime = 0;
        insSpawnBallBrickTimer = 65;
        judgeSpawnBallBrickTime = 0;
        TimeForThisGame = 0;
    }

    private void Update()
    {
        
        // Once ifGameOver is set, nothing below runs again, so GameOver is instantiated only once.
        if (!ifGameOver)
        {
            InsTheBrick();
            InsTheSplitBrick();
            InsTheTimeBrick();
            InsTheBombBrick();
            InsTheSpawnBallBrick();
            ClickAndSpawn();
            TimeForThisGame += Time.deltaTime;
            ChangeLevel();
            print(brickDestroyNum);
            Life();
            ShowScore();
            ShowMoney();
        }
    }

    public void ClickAndSpawn()
    {
        // The money check runs every frame before input. Falling below 1 ends the round even with
        // no tap.
        if (MoneyProperty.GetMoney()<1)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太穷了！");
            ifGameOver = true;
            Instantiate(GameOver);
            return;
        }
        print(ShootPoint.position);
        // Touch input takes precedence; the mouse is read only when no finger is down.
        if (Input.touchCount>0)
        {
            if (Input.touches[0].phase==TouchPhase.Began)
            {
                Vector3 target = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                Spawn(target);
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            print(target);
            Spawn(target);
        }
    }

    private void Spawn(Vector3 target)
    {
        money.SetMoney(-1);
        // ShootPoint.position is treated as a screen position and converted to world space here.
        Vector3 sp = Camera.main.ScreenToWorldPoint(ShootPoint.position);
        GameObject go = Instantiate(MainWhiteBall, sp, Quaternion.identity);
        // The target is assigned before the ball's Start runs, and Start uses it to aim.
        go.GetComponent<SpawnBall>().target = target;
    }

    private void InsTheBrick()
    {
        judgeBrickTime += Time.deltaTime;
        if (judgeBrickTime >= insBrickTimer)
        {
            // The first regular brick spawns after 5 seconds and hides the NewPlay object.
            NewPlay.SetActive(false);
            Instantiate(TheBrick);
            judgeBrickTime = 0;
            insBrickTimer =Random.Range(0,4.5f);
        }
    }
    private void InsTheSplitBrick()
    {
        judgeSplitBrickTime += Time.deltaTime;
        if (judgeSplitBrickTime>= insSplitBrickTimer)
        {
            Instantiate(TheSplitBrick);
            judgeSplitBrickTime = 0;
            insSplitBrickTimer = Random.Range(4f, 10f);
        }
    }
    private void InsTheTimeBrick()
    {
        judgeTimeBrickTime += Time.deltaTime;
        if (judgeTimeBrickTime >= insTimeBrickTimer)
        {
            Instantiate(TheTimeBrick);
            judgeTimeBrickTime = 0;
            insTimeBrickTimer =Random.Range(10f,40f);
        }
    }
    private void InsTheBombBrick()
    {
        judgeBombBrickTime += Time.deltaTime;
        if (judgeBombBrickTime >= insBombBrickTimer)
        {
            Instantiate(TheBombBrick);
            judgeBombBrickTime = 0;
            insBombBrickTimer =Random.Range(20f,60f);
        }
    }
    private void InsTheSpawnBallBrick()
    {
        judgeSpawnBallBrickTime += Time.deltaTime;
        if (judgeSpawnBallBrickTime >= insSpawnBallBrickTimer)
        {
            Instantiate(TheSpawnBallBrick);
            judgeSpawnBallBrickTime = 0;
            insSpawnBallBrickTimer = Random.Range(18f,50f);
        }
    }

    private void ChangeLevel()
    {
        Level.text= "球等级：" + SpawnBallLevel;
    }
    //生命
    private void Life()
    {
        // LeftLife starts at 2, so two bricks escaping with life left end the game. The clamp
        // keeps the display at 0 if several escape in the same frame.
        if (LeftLife <= 0)
        {
            LeftLife = 0;
            ifGameOver = true;
            Instantiate(GameOver);           
        }
        LeftLifeText.text = "生命剩余：" + LeftLife;
    }

    private void ShowScore()
    {
        ScoreText.text = "获得积分：" + Score.ToString();
    }

    private void ShowMoney()
    {
        MoneyText.text = "￥" + MoneyProperty.GetMoney();
    }

    /// <summary>
    /// Reads the stored best score, replaces it if Score beats it, and returns the larger of the
    /// two.
    /// </summary>
    public static int GetHighestScore()
    {
        int thisScore = Score;
        int highestScore= PlayerPrefs.GetInt(Game1HighestScore);
        if (thisScore>highestScore)
        {
            PlayerPrefs.SetInt(Game1HighestScore, thisScore);
            highestScore = thisScore;
        }
        return highestScore;
    }
}

public class SmallGame1GameOver : MonoBehaviour
{
    public Text ThisScore;
    public Text HighestScore;
    public Text AllScore;
    private void Start()
    {
        ShowText();
    }

    private void ShowText()
    {
        ThisScore.text = "本次积分：" + SmallGame1Controller.Score;
        HighestScore.text = "最高分：" + SmallGame1Controller.GetHighestScore();
        // The total grows each time this screen starts, so one finished round adds its score once.
        AllScore.text = "总积分："+GameRoom.ChangeAndGetAllScore(SmallGame1Controller.Score);
        
    }

    public void Again()
    {
        SceneManager.LoadScene("SmallGame1");
    }
    public void Back()
    {
        SceneManager.LoadScene("GameRoom");
    }
}

public class SpawnBall : MonoBehaviour
{
    public float Speed;
    public Vector3 target;
    private Vector3 targetV3;
    private Rigidbody2D rigid;
    public int life;

    void Start()
    {
        // Normalising makes Speed alone set the launch speed. For example, a target offset of
        // (3,4) becomes the direction (0.6,0.8).
        targetV3 = (target - transform.position).normalized;
        rigid = GetComponent<Rigidbody2D>();
        rigid.velocity =targetV3*Speed;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        AudioControll.PlayAudioNormal(gameObject);
        // life counts bounces, and the ball is destroyed when the count reaches exactly zero.
        life--;
        if (life == 0)
        {
            Destroy(gameObject);
        }
    }
}
public class SpawnBallEffect : MonoBehaviour
{
    public Transform SpawnPos;
    public GameObject SpawnBall;
    public Transform TargetPositions;
    private float spawnTimer;
    private float spawnInterval = 0.2f;

    void Start()
    {
        Destroy(gameObject,3f);
    }

    // Update is called once per frame
    void Update()
    {
        // spawnTimer advances once per child each frame, so with n targets it gains n×deltaTime
        // per frame. Each time it passes 0.2 s, one ball is fired at the current child i, and the
        // object destroys itself after 3 s.
        for (int i = 0; i < TargetPositions.childCount; i++)
        {
            spawnTimer += Time.deltaTime;
            if (spawnTimer>= spawnInterval)
            {
                Vector3 pos = Camera.main.ScreenToWorldPoint(SpawnPos.position);
                Vector3 target= Camera.main.ScreenToWorldPoint(TargetPositions.GetChild(i).position);
                GameObject go = Instantiate(SpawnBall, pos, Quaternion.identity);
                go.GetComponent<SpawnBall>().target = target;
                spawnTimer = 0;
            }
        }
    }
}

public class SpecialBrickInsAnim : MonoBehaviour
{
    public GameObject Effect;
    public bool IfInEffectOwnPos;

    private void OnDestroy()
    {
        // The effect plays only for a broken brick, not for one that left the view with life
        // remaining, and the object must also carry TheBrick. With IfInEffectOwnPos set, the
        // effect keeps its prefab position instead of appearing at the brick.
        if (gameObject.GetComponent<TheBrick>().life<=0)
        {
            if (IfInEffectOwnPos==true)
            {
                Instantiate(Effect);
            }
            else
            {
                Instantiate(Effect,transform.position,Quaternion.identity);              
            }
        }             
    }
}

public class SplitBrick : MonoBehaviour
{
    public GameObject SpawnBall;
    public Transform SpawnPos;
    public Transform TargetPos;

    private void OnDestroy()
    {
        if (gameObject.GetComponent<TheBrick>().life <= 0)
        {
            // Fires exactly 8 balls, pairing child i of SpawnPos with child i of TargetPos, so
            // each transform needs at least 8 children. The targets are used as world positions
            // without any screen conversion.
            for (int i = 0; i < 8; i++)
            {
                GameObject go = Instantiate(SpawnBall, SpawnPos.GetChild(i).position, Quaternion.identity);
                go.GetComponent<SpawnBall>().target = TargetPos.GetChild(i).position;
            }
        }
    }
}

public class TheBrick : MonoBehaviour
{
    public Text Life;

    public int life;
    private int maxLife;
    public bool ifTranslate=true;
    private Vector3 randomSpeed;
    Color[] colors = new Color[6]
        {
            ColorFormula.Term255(240,240,240,255),
            ColorFormula.Term255(229,118,118,255),
            ColorFormula.Term255(128,145,229,255),
            ColorFormula.Term255(122,184,113,255),
            ColorFormula.Term255(17,17,17,255),
            ColorFormula.Term255(86,191,183,255)
        };

    private void Start()
    {
        SmallGame1Controller.AllBricks.Add(gameObject);
        // Brick life scales with elapsed game time. At 50 s, min is 5 and life is an integer from
        // 5 to 49. Past 999 s, the upper bound is fixed at 1000 (exclusive), while min keeps
        // growing as time/10.
        int time = (int)SmallGame1Controller.TimeForThisGame;
        int min = time / 10;
        if (min<=0)
        {
            min = 1;
        }
        if (time>999)
        {
            time = 1000;
        }
        life = Random.Range(min, time);
        maxLife = life;
        Life.text = life.ToString();
        // These are integer ranges with exclusive maximums, so x runs from -8 to 8 and y from -12
        // to 12.
        transform.position = new Vector3(Random.Range(-8, 9), Random.Range(-12, 13), 0);
        transform.rotation= Quaternion.Euler(0,0,Random.Range(0,361));
        float speed = Random.Range(0.005f, 0.03f);
        // The brick drifts by this offset every frame. Translate defaults to Space.Self, so the
        // drift follows the brick's random rotation.
        randomSpeed=new Vector3(Random.Range(-1f, 1f)*speed,Random.Range(-1f, 1f) * speed,0);
        ChangeSurface();
    }
    
    private void Update()
    {
        if (ifTranslate)
        {
            transform.Translate(randomSpeed);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Each hit removes as much life as the current ball level.
        life -= SmallGame1Controller.SpawnBallLevel;
        if (life<=0)
        {
            Destroy(gameObject);
        }
        Life.text = life.ToString();
    }

    /// <summary>
    /// A brick that leaves the camera view with life left costs one player life, and it is
    /// destroyed in either case.
    /// </summary>
    private void OnBecameInvisible()
    {
        if (life>0)
        {
            SmallGame1Controller.LeftLife--;
        }
        Destroy(gameObject);
    }

    private void ChangeSurface()
    {
        GetComponent<SpriteRenderer>().color = colors[Random.Range(0, colors.Length)];
        float size = Random.Range(1f, 3f);
        transform.localScale = new Vector3(size, size, 1);
    }

    private void OnDestroy()
    {
        if (life <= 0)
        {
            SmallGame1Controller.brickDestroyNum++;
            // The threshold rises with the level. At level 1, 26 kills move the ball to level 2
            // and reset the counter, and 27 more are then needed. The level is capped at MaxLevel
            // (25).
            SmallGame1Controller.LevelUpNeednum = 25 + SmallGame1Controller.SpawnBallLevel;
            if (SmallGame1Controller.brickDestroyNum == SmallGame1Controller.LevelUpNeednum)
            {
                SmallGame1Controller.SpawnBallLevel++;
                SmallGame1Controller.brickDestroyNum = 0;
            }
            if (SmallGame1Controller.SpawnBallLevel>= SmallGame1Controller.MaxLevel)
            {
                SmallGame1Controller.SpawnBallLevel = SmallGame1Controller.MaxLevel;
            }
            // The score gains the brick's starting life, not the damage dealt to it.
            SmallGame1Controller.Score += maxLife;
        }
        // Removal runs on every destruction, whether by breaking, leaving the view or an effect,
        // which keeps AllBricks free of destroyed objects.
        SmallGame1Controller.AllBricks.Remove(gameObject);
    }
}

public class TimeEffect : MonoBehaviour
{
    private float timer;
    private int effectTime = 5;
    void Start()
    {
        
    }
    void Update()
    {
        timer += Time.deltaTime;
        // The freeze is re-applied every frame for 5 s, so bricks spawned during that time also
        // stop moving. OnDestroy releases all of them afterwards.
        if (timer<=effectTime)
        {
            for (int i = 0; i < SmallGame1Controller.AllBricks.Count; i++)
            {
                SmallGame1Controller.AllBricks[i].GetComponent<TheBrick>().ifTranslate = false;
            }
        }
        else
        {
            Destroy(gameObject);
        }
        ChangeSurface();
    }
    private void ChangeSurface()
    {
        // The effect grows toward a scale of 100 and fades toward transparent at the same time.
        transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(100,100,1),Time.deltaTime);
        GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color,Color.clear,Time.deltaTime);
    }
    private void OnDestroy()
    {
        for (int i = 0; i < SmallGame1Controller.AllBricks.Count; i++)
        {
            SmallGame1Controller.AllBricks[i].GetComponent<TheBrick>().ifTranslate = true;
        }
    }
}

public class MainBallInGame2 : MonoBehaviour
{
    public GameObject GameOver;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only collisions with objects whose name contains "SpawnBall" count as hits.
        if (collision.gameObject.name.Contains("SpawnBall"))
        {
            SmallGame2Controller.HitTime++;
        }
    }

    /// <summary>
    /// The round ends when the main ball leaves the camera view, unless it already ended when the
    /// money ran out.
    /// </summary>
    private void OnBecameInvisible()
    {
        // The ifGame2Over check stops a second GameOver screen when the money check has already
        // ended the round.
        if (!SmallGame2Controller.ifGame2Over)
        {
            SmallGame2Controller.ifGame2Over = true;
            Instantiate(GameOver);
        }
        Destroy(gameObject);
    }
}

public class SmallGame2Controller : MonoBehaviour
{
    public MoneyProperty money;

    public GameObject CautionCanvas_Go;
    public Transform ShootPoint;
    public GameObject SpawnBall;

    public GameObject GameOver;

    public GameObject MainBall;
    public GameObject NewPlay;

    public Text HitTimeText;
    public Text TimeText;
    public Text MoneyText;


    public static float TimeForThisGame;
    public static int HitTime;
    public static int Score;
    private float newPlayTimer;
    /// <summary>
    /// This is the number of seconds the NewPlay intro stays up before the main ball appears.
    /// </summary>
    private int closeNewPlayTime = 5;
    public static bool ifGame2Over;

    public const string Game2HighestScore = "Game2HighestScore";
    void Start()
    {
        ifGame2Over = false;
        TimeForThisGame = 0;
        HitTime = 0;
        Score = 0;
        newPlayTimer = 0;
    }

    private void Update()
    {
        if (!ifGame2Over)
        {
            CloseNewPlay();
            ClickAndSpawn();
            ShowText();
        }
    }

    public void ClickAndSpawn()
    {
        if (MoneyProperty.GetMoney() < 1)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太穷了！");
            ifGame2Over = true;
            Instantiate(GameOver);
            return;
        }
        print(ShootPoint.position);
        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                Vector3 target = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                Spawn(target);

            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            print(target);
            Spawn(target);
        }
    }

    private void Spawn(Vector3 target)
    {
        money.SetMoney(-1);
        Vector3 sp = Camera.main.ScreenToWorldPoint(ShootPoint.position);
        GameObject go = Instantiate(SpawnBall, sp, Quaternion.identity);
        go.GetComponent<SpawnBall2>().target = target;
    }

    private void ShowText()
    {
        MoneyText.text = "￥" + MoneyProperty.GetMoney();
        HitTimeText.text = "碰撞次数：" + HitTime;
        TimeText.text = "时间：" + TimeForThisGame.ToString("f2");
    }

    private void CloseNewPlay()
    {
        // While NewPlay is visible, only the intro timer runs. Hiding NewPlay sends later frames
        // to the else branch, so MainBall is instantiated once, and the round's time counts only
        // from then on.
        if (NewPlay.activeSelf)
        {
            newPlayTimer += Time.deltaTime;
            if (newPlayTimer >= closeNewPlayTime)
            {
                NewPlay.SetActive(false);
                Instantiate(MainBall);
            }
        }
        else
        {
            TimeForThisGame += Time.deltaTime;
        }
    }
}

public class SmallGame2GameOver : MonoBehaviour
{
    public Text ThisScore;
    public Text HighestScoreText;
    public Text AllScore;
    private void Start()
    {
        ShowText();
    }

    private void ShowText()
    {
        // The score is time × hits, truncated to an integer; for example, 12.5 s with 3 hits gives
        // 37.
        int thisScore = (int)(SmallGame2Controller.TimeForThisGame * SmallGame2Controller.HitTime);
        ThisScore.text = "本次积分：" + thisScore;
        HighestScoreText.text = "最高分：" + GetHighestScore(thisScore);
        AllScore.text = "总积分：" + GameRoom.ChangeAndGetAllScore(thisScore);
    }

    public void Again()
    {
        SceneManager.LoadScene("SmallGame2");
    }
    public void Back()
    {
        SceneManager.LoadScene("GameRoom");
    }

    /// <summary>
    /// Works like GetHighestScore in game 1, but takes the score as an argument and uses game 2's
    /// PlayerPrefs key.
    /// </summary>
    public int GetHighestScore(int thisScore)
    {
        int highestScore = PlayerPrefs.GetInt(SmallGame2Controller.Game2HighestScore);
        if (thisScore > highestScore)
        {
            PlayerPrefs.SetInt(SmallGame2Controller.Game2HighestScore, thisScore);
            highestScore = thisScore;
        }
        return highestScore;
    }
}

public class SpawnBall2 : MonoBehaviour
{
    public float Speed;
    public Vector3 target;
    private Vector3 targetV3;
    private Rigidbody2D rigid;

    void Start()
    {
        AudioControll.PlayAudioNormal(gameObject);
        targetV3 = (target - transform.position).normalized;
        rigid = GetComponent<Rigidbody2D>();
        // The push is a single AddForce call in the default Force mode, so the resulting speed
        // depends on Speed, the body's mass and the physics step.
        rigid.AddForce(targetV3 * Speed);
    }

    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
