/*
 * Keeps a relationship value and a status for each named character in PlayerPrefs and shows one of
 * these values as text. The value is keyed by the character constant, and the status is keyed by
 * that constant plus "Status". Set is the only method shown that writes them; it also moves the
 * status and the IfHaveGirl flag when the value hits 0 or 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class Feeling : MonoBehaviour
{
    public const string Feeling_Cat = "猫";
    public const string Feeling_AWei = "阿伟";
    public const string Feeling_MeiQi = "美琪";
    public const string Feeling_You = "优";
    public const string Feeling_HaiHua = "海华";

    public const string IfHaveGirl = "IfHaveGirl";

    public GameObject Feeling_Person;



    void Update()
    {
        ShowText();
    }

    public static string Status = "Status";

    /// <summary>
    /// Example: FeelingPeopleStatusKey(Feeling_You) yields the character constant followed by
    /// "Status".
    /// </summary>
    public static string FeelingPeopleStatusKey(string people)
    {
        return people + Status;
    }


    /// <summary>
    /// Status codes stored under the status keys. A status that was never written reads as 0, which
    /// matches none of these codes.
    /// </summary>
    public static int JustKnow = 1;
    public static int FeelingGood = 2;
    public static int InHome = 3;
    public static int LeaveHome = 4;

    void ShowText()
    {
        int feeling = 0;
        // The GameObject name decides which character is shown. A name that matches no case leaves
        // feeling at 0, so the label shows "0".
        switch (Feeling_Person.name)
        {
            case "猫":
                feeling = Get(Feeling_Cat);
                break;
            case Feeling_AWei:
                feeling = Get(Feeling_AWei);
                break;
            case Feeling_MeiQi:
                feeling = Get(Feeling_MeiQi);
                break;
            case "优":
                feeling = Get(Feeling_You);
                break;
            case Feeling_HaiHua:
                feeling = Get(Feeling_HaiHua);
                break;

        }

        GetComponent<Text>().text = feeling.ToString();
    }

    public static int Get(string feeling_key)
    {
        return PlayerPrefs.GetInt(feeling_key);
    }

    public static void Set(string feeling_key, int feeling_value)
    {

        // Adds a signed delta to the stored value. Example: 95 + 10 = 105, which is stored as 105
        // and sets the status to FeelingGood unless it is InHome.
        int last = Get(feeling_key);

        int now = last + feeling_value;
        // A result at or below 0 is clamped to 0. A character who is InHome then becomes LeaveHome
        // and IfHaveGirl is cleared.
        if (now <= 0)
        {
            now = 0;

            if (PlayerPrefs.GetInt(FeelingPeopleStatusKey(feeling_key)) == InHome)
            {
                // 女孩离开家
                PlayerPrefs.SetInt(FeelingPeopleStatusKey(feeling_key), LeaveHome);

                // 如果不在家了
                PlayerPrefs.SetInt(IfHaveGirl, 0);
            }

        }




        // Reaching 100 never overrides InHome, so a character living in the home keeps that
        // status.
        if (now >= 100)
        {
            if (PlayerPrefs.GetInt(FeelingPeopleStatusKey(feeling_key)) != InHome)
            {
                PlayerPrefs.SetInt(FeelingPeopleStatusKey(feeling_key), FeelingGood);


            }
        }




        PlayerPrefs.SetInt(feeling_key, now);
    }


    /// <summary>
    /// Clears IfHaveGirl only when none of You, HaiHua or MeiQi has InHome status. Cat and AWei are
    /// not checked.
    /// </summary>
    public static void FixTheFeelingBug()
    {
        int you_status = PlayerPrefs.GetInt(FeelingPeopleStatusKey(Feeling_You));
        int haihua_status = PlayerPrefs.GetInt(FeelingPeopleStatusKey(Feeling_HaiHua));
        int meiqi_status = PlayerPrefs.GetInt(FeelingPeopleStatusKey(Feeling_MeiQi));

        if (you_status != InHome)
        {
            if (haihua_status != InHome)
            {
                if (meiqi_status != InHome)
                {
                    // 如果不在家了

                    PlayerPrefs.SetInt(IfHaveGirl, 0);

                }
            }
        }
    }



}
