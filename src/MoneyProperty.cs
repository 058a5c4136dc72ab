/*
 * Keeps the player's money and rent in PlayerPrefs and shows them each frame. SetMoney applies a
 * change, and the label then scrolls from the old amount to the new one. A negative balance
 * triggers game over. Start seeds the rent defaults for a new save and formats the rent due date.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyProperty : MonoBehaviour
{
    public Text MoneyText;
    public Text RentText;

    public Text RentTimeText;


    /// <summary>
    /// Float endpoints of the scroll animation. They are set in SetMoney and eased together in
    /// MoneyScroll.
    /// </summary>
    float MoneyBefore;
    float MoneyAfter;

    bool ifChange;

    public GameObject Caution;

    public const string Money = "Money";
    public const string Rent = "Rent";
    public const string RentDay = "RentDay"; // 租金到期日


    public const string ifPayRent = "ifPayRent"; // 本月是否付租
    public const string ifPayCaution = "ifPayCaution"; // 是否交了押金




    public const string ShortSavingMoney = "ShortSavingMoney";
    public const string ShortSavingDay = "ShortSavingDay";


    public const string LongSavingMoney = "LongSavingMoney";
    public const string LongSavingDay = "LongSavingDay";
    

    public static string InitialRentDay = "1-2-1";

    public static double ShortSavingRate = 0.06;
    public static double LongSavingRate = 0.2;

    public static int shortSavingDay = 20;
    public static int longSavingDay = 60;

    public static int InitialRent = 2000;
    public static int NextRent = 5000;

    public GameObject GameOverGo;
    private void Awake()
    {
       
        // Caps the frame rate, which also fixes the per-frame step of the deltaTime-based lerps.
        Application.targetFrameRate = 60;

       
    }
    private void Start()
    {
        // A game-over flag left over from an earlier session shows the game-over screen again on
        // load.
        if (PlayerPrefs.GetInt(GameOver.GameOverKey) == 1)
        {
            Instantiate(GameOverGo, transform.parent);
        }
        InitialMoney();
        ShowRentTime();
        MoneyBefore = GetMoney();
        MoneyAfter = MoneyBefore;
    }
    private void Update()
    {
        ShowText();

    }

    /// <summary>
    /// Writes each default only when its key is missing, so existing saves keep their values.
    /// </summary>
    void InitialMoney()
    {
        if (!PlayerPrefs.HasKey(Rent))
        {
            PlayerPrefs.SetInt(Rent, InitialRent);
        }
        if (!PlayerPrefs.HasKey(ifPayRent))
        {
            PlayerPrefs.SetInt(ifPayRent, 1);
        }
        if (!PlayerPrefs.HasKey(ifPayCaution))
        {
            PlayerPrefs.SetInt(ifPayCaution, 1);
        }
        if (!PlayerPrefs.HasKey(RentDay))
        {
            PlayerPrefs.SetString(RentDay, InitialRentDay);
        }
    }

    void ShowText()
    {
        string _money = GetMoney().ToString();
        string _rent = GetRent().ToString();

        // 加减钱动画
        if (ifChange)
        {
            MoneyScroll();
        }
        else
        {
            MoneyText.text = _money;
        }



        RentText.text = _rent;
    }

    public static int GetMoney()
    {
        return PlayerPrefs.GetInt(Money);

    }
    public static int GetRent()
    {
        return PlayerPrefs.GetInt(Rent);
    }

    public void SetMoney(int money)
    {

        // The argument is a signed delta. Example: 1000 + (-300) stores 700 and animates the label
        // from 1000 to 700.
        int last = GetMoney();
        int now = last + money;

        MoneyBefore = last;
        MoneyAfter = now;

        ifChange = true;

        // A negative result is stored as 0, sets the game-over flag and opens the game-over
        // screen. MoneyAfter keeps the unclamped value for the animation.
        if (now < 0)
        {
            now = 0;
            print("GameOver");
            PlayerPrefs.SetInt(GameOver.GameOverKey,1);
            Instantiate(GameOverGo, transform.parent);
        }



        PlayerPrefs.SetInt(Money, now);

        print("MoneyAfter" + MoneyAfter);

        AudioControll.PlayAudioNormal(gameObject);


    }

    void MoneyScroll()
    {

        // Each frame moves a fraction deltaTime*2 of the remaining gap. At 60 fps, 1000 toward
        // 1500 gives about 1016.7 on the first frame.
        MoneyBefore = Mathf.Lerp(MoneyBefore, MoneyAfter, Time.deltaTime * 2f);


        // The lerp never quite reaches its target, so the animation snaps to the target and stops
        // once within 0.5.
        if (Mathf.Abs(MoneyBefore - MoneyAfter) < 0.5f)
        {


            MoneyBefore = MoneyAfter;
            ifChange = false;
   
        }


        MoneyText.text = ((int)(MoneyBefore)).ToString();

    }

    void ShowRentTime()
    {

        // Splits the stored due-date string into year, month and day through DayTimeWeek and joins
        // them with Chinese date suffixes.
        string key = PlayerPrefs.GetString(RentDay);
        string _year = DayTimeWeek.ReturnDateFromFullDate(key, "Year");
        string _month = DayTimeWeek.ReturnDateFromFullDate(key, "Month");
        string _day = DayTimeWeek.ReturnDateFromFullDate(key, "Day");

        RentTimeText.text = _year + "年" + _month + "月" + _day + "日";
    }

}
