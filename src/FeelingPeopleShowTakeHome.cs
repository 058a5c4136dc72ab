/*
 * Shows or hides a take-home button for the character named by Owner: when enabled, it is scaled
 * to full size only if that character's feeling status equals Feeling.FeelingGood. TakeHome stores
 * Feeling.InHome for the character. It is refused while "HomeModel" is "BadHome", and the
 * "IfHaveGirl" flag allows only one owner other than "猫" at home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FeelingPeopleShowTakeHome : MonoBehaviour
{
    public string Owner;
    public GameObject CautionCanvas_Go;
    public GameObject FlashAfterAcitve;
    #region 激活时候判断是否可接回家
    private void OnEnable()
    {
        if (Owner == "猫")
        {
            if (Feeling.Get(Feeling.FeelingPeopleStatusKey(Owner)) == Feeling.FeelingGood)
            {
                transform.localScale = new Vector3(1,1,1);
            }
            else
            {
                transform.localScale = new Vector3(0,0,0);
            }
        }else
        {
            // For owners other than "猫", an existing girlfriend hides the button before the
            // feeling check runs.
            if (PlayerPrefs.GetInt("IfHaveGirl") == 1)
            {
                transform.localScale = new Vector3(0, 0, 0);
                return;
            }
            if (Feeling.Get(Feeling.FeelingPeopleStatusKey(Owner)) == Feeling.FeelingGood)
            {
                transform.localScale = new Vector3(1,1,1);
            }
            else
            {
                transform.localScale = new Vector3(0,0,0);
            }
        }
    }
    #endregion
    #region 将角色接回家 判定能否接回家
    public void TakeHome()
    {
        if (PlayerPrefs.GetString("HomeModel")=="BadHome")
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"当前的房子无法加入宠物和女友");
            return;
        }
        if (Owner=="猫")
        {
           
        }else
        {
            if (PlayerPrefs.GetInt("IfHaveGirl")==1)
            {
                CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "已经有一名女友");
                return;
            }
            // The flag is set before the status change, so any later non-"猫" owner is refused by
            // TakeHome and hidden on its next OnEnable.
            PlayerPrefs.SetInt("IfHaveGirl",1);
        }
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Owner), Feeling.InHome);
        Instantiate(FlashAfterAcitve);
        GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
    }
    #endregion
}
