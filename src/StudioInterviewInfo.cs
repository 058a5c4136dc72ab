/*
 * Builds one random job candidate each time an interview card starts. It picks a job, rolls a
 * level from the player's matching skill in PlayerPrefs, then rolls that level's daily progress,
 * daily score and salary, shows them in the card's texts and stores them in the static
 * InterviewInfo string. That string uses the same seven-field '/' layout as a hired member record,
 * with the sixth field set to 100 and the last to 0, and GetPrice reads the salary back from field
 * 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudioInterviewInfo : MonoBehaviour
{

    /// <summary>
    /// 低级职员月薪
    /// </summary>
    public static int price_LowJob = 5000;
    /// <summary>
    /// 普通职员月薪
    /// </summary>
    public static int price_MidJob = 10000;
    /// <summary>
    /// 高级职员月薪
    /// </summary>
    public static int price_HighJob = 20000;
    /// <summary>
    /// 高级职员好感度
    /// </summary>
    public static int feeling_High = 6;
    /// <summary>
    /// 普通职员好感度
    /// </summary>
    public static int feeling_Mid = 4;
    /// <summary>
    /// 低级职员好感度
    /// </summary>
    public static int feeling_Low = 2;
    /// <summary>
    /// 最高评分
    /// </summary>
    public static int MaxScore = 300000;

    private static string low_level = "初级";
    private static string mid_level = "中级";
    private static string high_level = "高级";

    /// <summary>
    /// Order matters: CauculateInfo maps Jobs[0] to the Coding skill, Jobs[1] to Art and Jobs[2] to
    /// Plan.
    /// </summary>
    private string[] Jobs = { "程序员", "设计师", "策划" };

    /// <summary>
    /// Shared by all instances, so each new card overwrites it and it holds only the latest
    /// candidate; Studio.Start resets it to empty.
    /// </summary>
    public static string InterviewInfo = string.Empty;

    public Text JobLevel;
    public Text ProgressAbility;
    public Text ScoreAbility;
    public Text Feeling;
    public Text Price;

    // Start is called before the first frame update
    void Start()
    {
        Transform InterviewCanvas = transform.parent;
        // When the parent holds more than one child, the child at index 0 is destroyed before this
        // card's values are rolled.
        if(InterviewCanvas.childCount > 1)
        {
            Destroy(InterviewCanvas.GetChild(0).gameObject);
        }
        CauculateInfo();
        print(InterviewInfo);
    }

    private void CauculateInfo()
    {
        // Random.Range with int arguments excludes the upper bound, so this picks index 0, 1 or 2
        // evenly, and an offset such as Range(-2, 3) yields -2 to 2. A high-level programmer
        // therefore gets 13 to 17 progress and a salary of 17000 to 23000.
        string job = Jobs[Random.Range(0, Jobs.Length)];
        string level = string.Empty;
        int addProgress = 0;
        int price = 0;
        int addScore = 0;
        int cutFeeling = 0;
        if(job == Jobs[0])
        {
            int codeProperty = PlayerPrefs.GetInt("Coding");
            level = CauculateLevel(codeProperty);
            if (level == high_level)
            {
                addProgress = 15 + Random.Range(-2, 3);
                price = price_HighJob + Random.Range(-3000, 3001);
                addScore = 5000 + Random.Range(-1000, 1001);
                cutFeeling = feeling_High;
            }
            else if (level == mid_level)
            {
                addProgress = 10 + Random.Range(-1, 2);
                price = price_MidJob + Random.Range(-2000, 2001);
                addScore = 2000 + Random.Range(-500, 501);
                cutFeeling = feeling_Mid;
            }
            else if (level == low_level)
            {
                addProgress = 5 + Random.Range(-1, 2);
                price = price_LowJob + Random.Range(-1000, 1001);
                addScore = 1000 + Random.Range(-200, 201);
                cutFeeling = feeling_Low;
            }
        }
        else if (job == Jobs[1])
        {
            int ArtProperty = PlayerPrefs.GetInt("Art");
            level = CauculateLevel(ArtProperty);
            if (level == high_level)
            {
                // Designers get a fixed progress of 3, 2 or 1 with no random offset, but the
                // largest score gains.
                addProgress = 3;
                price = price_HighJob + Random.Range(-3000, 3001);
                addScore = 20000 + Random.Range(-3000, 3001);
                cutFeeling = feeling_High;
            }
            else if (level == mid_level)
            {
                addProgress = 2;
                price = price_MidJob + Random.Range(-2000, 2001);
                addScore = 10000 + Random.Range(-2000, 2001);
                cutFeeling = feeling_Mid;
            }
            else if (level == low_level)
            {
                addProgress = 1;
                price = price_LowJob + Random.Range(-1000, 1001);
                addScore = 5000 + Random.Range(-1000, 1001);
                cutFeeling = feeling_Low;
            }
        }
        else if (job == Jobs[2])
        {
            int PlanProperty = PlayerPrefs.GetInt("Plan");
            level = CauculateLevel(PlanProperty);
            if (level == high_level)
            {
                addProgress = 8 + Random.Range(-1, 2);
                price = price_HighJob + Random.Range(-3000, 3001);
                addScore = 10000 + Random.Range(-2000, 2001);
                cutFeeling = feeling_High;
            }
            else if (level == mid_level)
            {
                addProgress = 5 + Random.Range(-1, 2);
                price = price_MidJob + Random.Range(-2000, 2001);
                addScore = 6000 + Random.Range(-1100, 1101);
                cutFeeling = feeling_Mid;
            }
            else if (level == low_level)
            {
                addProgress = 3 + Random.Range(-1, 2);
                price = price_LowJob + Random.Range(-1000, 1001);
                addScore = 3000 + Random.Range(-550, 551);
                cutFeeling = feeling_Low;
            }
        }
        // The level word is prepended, so '高级' + '程序员' gives '高级程序员', the exact title
        // StudioMemberInfo checks to show its extra buttons.
        job = level + job;
        JobLevel.text = job;
        ProgressAbility.text = "每日增加" + addProgress + "开发进度";
        ScoreAbility.text = "每日增加" + addScore + "分数(单项目最多" + MaxScore + "分)";
        Feeling.text = "每日减少" + cutFeeling + "的好感度";
        Price.text = "月薪" + price + "￥";
        InterviewInfo = job + "/" + addProgress + "/" + addScore + "/" + cutFeeling + "/" + price + "/" + "100" + "/" + 0;
    }

    /// <summary>
    /// 根据属性计算人员级别
    /// </summary>
    /// <param name="propertyValue">属性值</param>
    /// <returns></returns>
    public static string CauculateLevel(int propertyValue)
    {
        // Both thresholds are compared with one Random.value draw. With a skill of 500, a draw up
        // to 0.1 gives high and a draw up to 0.5 gives mid, so roughly 10% high, 40% mid and 50%
        // low. From 1000 low can no longer come up, and from 5000 high is certain.
        float highChance = 0.0002f * propertyValue;
        float midChance = 0.001f * propertyValue;
        float random = Random.value;
        if (random <= highChance)
        {
            return high_level;
        }
        else if(random <= midChance)
        {
            return mid_level;
        }
        return low_level;
    }

    public static int GetPrice()
    {
        // Field 4 of the current candidate is the monthly salary.
        return int.Parse(InterviewInfo.Split('/')[4]);
    }
}
