/*
 * Keeps the player's stats in PlayerPrefs and shows them in UI texts. Start fills missing keys
 * with defaults, recomputes Cham from Hair and BasicCham, then fills the texts. Set applies a
 * change with per-stat clamping, then repeats the game-over check, the Cham recompute and the text
 * refresh. Get is static, so other code can read any stat without an instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Property : MonoBehaviour
{
    public const string Cham = "Cham";//负责的人对其好感度决定其对其成长的重视程度
    public const string BasicCham = "BasicCham";
    public const string Action = "Action";//活动力，活动力越多可做事情越多
    public const string MaxAction = "MaxAction";
    public const string Healthy = "Healthy";//健康值，与成长关系不大决定其可活动时间
    public const string Clean = "Clean";//干净度负责其情绪如果不清理到一定程度开始丧失健康值
    // Start is called before the first frame update

    public Text ChamText;
    public Text ActionText;
    public Text HealthyText;
    public Text CleanText;
    public GameObject CautionCanvas_Go;
    public GameObject GameOverGo;


    /// <summary>
    /// This is the cap used when raising MaxAction; the local of the same name inside Set holds the
    /// stored MaxAction instead.
    /// </summary>
    private int maxAction=150;
    
    void Start()
    {
        InitialProperty();
        ChamRelation();
        ShowText();
    }

    private void InitialProperty()
    {

        if (!PlayerPrefs.HasKey("Hair"))
        {
            PlayerPrefs.SetInt("Hair", Develop.MaxHair);
        }
        if (!PlayerPrefs.HasKey(Action))
        {
            PlayerPrefs.SetInt(Action, 100);
        }
        if (!PlayerPrefs.HasKey(MaxAction))
        {
            PlayerPrefs.SetInt(MaxAction, 100);
        }
        if (!PlayerPrefs.HasKey(Healthy))
        {
            PlayerPrefs.SetInt(Healthy, 100);
        }
        if (!PlayerPrefs.HasKey(Clean))
        {
            PlayerPrefs.SetInt(Clean, 100);
        }
        if (!PlayerPrefs.HasKey(Cham))
        {
            PlayerPrefs.SetInt(Cham, 50);
        }
        if (!PlayerPrefs.HasKey(BasicCham))
        {
            PlayerPrefs.SetInt(BasicCham, 30);
        }
    }
   
    private void ChamRelation()
    {
        int hair = PlayerPrefs.GetInt("Hair");
        int basicCham = PlayerPrefs.GetInt(BasicCham);
        int clean = PlayerPrefs.GetInt(Clean);
        int cham;
        // Charm scales BasicCham by Hair out of 100000: BasicCham 30 with Hair 50000 gives
        // (int)(30 × 0.5) = 15, and the cast truncates toward zero.
        cham = (int)(basicCham * (hair / 100000f));
        // A negative Clean forces Cham to 0 whatever the hair count.
        if (clean<0)
        {
            cham = 0;
        }
        PlayerPrefs.SetInt(Cham, cham);
    }
    /// <summary>
    /// 展示属性
    /// </summary>
    void ShowText()
    {
        int healthy = PlayerPrefs.GetInt(Healthy);
        int clean = PlayerPrefs.GetInt(Clean);
        ChamText.text = PlayerPrefs.GetInt(Cham).ToString();
        ActionText.text = PlayerPrefs.GetInt(Action).ToString();
        HealthyText.text = healthy.ToString();
        CleanText.text = clean.ToString();
        ChamText.text = PlayerPrefs.GetInt(Cham).ToString();
    }
    #region 获取属性值
    public static int Get(string property)
    {
        return PlayerPrefs.GetInt(property);
    }
    #endregion

    #region 修改属性值
    public void Set(string property,int value)
    {
        int currentValue = Get(property);
        // Only Action, Healthy, Clean and BasicCham are written in this block; besides MaxAction
        // below, any other key, Cham included, is left unchanged by Set.
        if (property==Action||property==Healthy||property==Clean||property==BasicCham)
        {
            // When the sum passes 100, Action is capped at the stored MaxAction: current 90 plus
            // 20 with MaxAction 150 stores 110. The other three stats clamp to 100.
            if (currentValue+value > 100)
            {
                //当属性修改超过100
                if (property==Action)
                {
                    //属性为活动力，增加量有最大量
                    int maxAction = Get(MaxAction);
                    if (currentValue + value >= maxAction)
                    {
                        PlayerPrefs.SetInt(property, maxAction);

                    }else
                    {
                        PlayerPrefs.SetInt(property, currentValue + value);

                    }
                }else
                {
                    PlayerPrefs.SetInt(property, 100);
                }
            }
            else if (currentValue + value < 0)
            {
                //当属性修改至0以下
                if (property==Clean)
                {
                    //属性为清洁度，当下值为负值时更新当前值
                    PlayerPrefs.SetInt(property, currentValue + value);

                }else
                {
                    // Below zero, stats clamp to 0, while Clean above keeps its negative sum,
                    // which ChamRelation then turns into zero charm.
                    PlayerPrefs.SetInt(property, 0);
                }

            }
            else
            {

                PlayerPrefs.SetInt(property, currentValue + value);
            }
        }
        // MaxAction floors at 0, and a raise that would pass maxAction (150) is dropped entirely,
        // so 140 plus 20 leaves 140.
        if (property == MaxAction)
        {
            if (currentValue + value < 0)
            {
                PlayerPrefs.SetInt(property, 0);
                //保有活动力
            }else
            {
                if (currentValue + value > maxAction)
                {

                }else
                {
                    //升级活力
                    PlayerPrefs.SetInt(property, currentValue + value);
                }
            }
        }

        #region 自动识别健康值为零游戏gameover
        NoHealthy();
        #endregion

        ChamRelation();
        ShowText();
    }
    /// <summary>
    /// 无健康体力值直接Game Over
    /// </summary>
    private void NoHealthy()
    {
        // Game over needs Healthy at or below 0 after day 1; on day 1, zero health does not end
        // the game.
        if (Get(Healthy) <= 0)
        {
            if (DayTimeWeek.GetDay()>1)
            {
                PlayerPrefs.SetInt("GameOver", 1);
                Instantiate(GameOverGo, transform.parent);
            }
        }
    }
    #endregion
}
