/*
 * Shows one hired member's record from PlayerPrefs under Key each time the panel is enabled, and
 * offers firing and bonus actions. Both actions charge the member's salary, refuse when it exceeds
 * the player's money, and collapse the parent layout. Firing also frees a desk, lowers rent by the
 * salary and deletes the record.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudioMemberInfo : MonoBehaviour
{

    public string Key;

    public Text JobLevel;
    public Text ProgressAbility;
    public Text ScoreAbility;
    public Text Feeling;
    public Text Price;
    public int Salary;
    public Text BonusText;
    public MoneyProperty money;
    public GameObject FlashAfterAcitve;
    public GameObject CautionCanvas_Go;
    public GameObject AskCodingBtn;
    public GameObject AskPlanBtn;

    void OnEnable()
    {
        string info = PlayerPrefs.GetString(Key);
        string[] infoList = info.Split('/');
        string jobLevel = infoList[0];
        string addProgress = infoList[1];
        string addScore = infoList[2];
        string cutFeeling = infoList[3];
        string price = infoList[4];
        // Field 6 is the score added so far, shown beside the per-project cap; field 5 is not
        // shown on this panel.
        string experience = infoList[6];
        JobLevel.text = jobLevel;
        ProgressAbility.text = "每日增加" + addProgress + "开发进度";
        ScoreAbility.text = "每日增加" + addScore + "分数(单项目最多" + StudioInterviewInfo.MaxScore + "分,已经增加" + experience + "分)";
        Feeling.text = "每日减少" + cutFeeling + "的好感度";
        Price.text = "月薪" + price + "￥";
        // Cached for the action methods, so it reflects the record as it was when the panel was
        // last enabled.
        Salary = int.Parse(price);
        BonusText.text = Salary + "￥";

        // These titles must match exactly what StudioInterviewInfo composes from level and job.
        if(jobLevel == "高级程序员")
        {
            AskCodingBtn.SetActive(true);
        }
        else
        {
            AskCodingBtn.SetActive(false);
        }
        if(jobLevel == "高级策划")
        {
            AskPlanBtn.SetActive(true);
        }
        else
        {
            AskPlanBtn.SetActive(false);
        }
    }

    public void FireMember()
    {
        // Money equal to the salary is still enough; only a larger salary is refused.
        if (Salary > MoneyProperty.GetMoney())
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太穷了！");
            return;
        }
        money.SetMoney(-Salary);
        Instantiate(FlashAfterAcitve);
        Studio.AddRestJobDesk();
        Studio.ChangeRent(-Salary);
        GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        PlayerPrefs.DeleteKey(Key);
    }

    public void GiveBonus()
    {
        if (Salary > MoneyProperty.GetMoney())
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "你太穷了！");
            return;
        }
        money.SetMoney(-Salary);
        Instantiate(FlashAfterAcitve);
        Studio.ChangeOneMemberStatus(Key, 5, 100);//给奖金
        GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
    }

}
