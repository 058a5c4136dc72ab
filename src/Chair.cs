/*
 * Shows the chair that matches the saved ChairModel key, treating a missing key as NormalChair,
 * and offers a static helper that resets the DevHealth key to Develop.BasicDevHealth.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Chair : MonoBehaviour
{
    public const string ChairModel = "ChairModel";
    public const int NormalChair = 1;
    public const int GoodChair = 2;
    public const int NormalChairHealth = 1;
    public const int GoodChairHealth = 0;
    public GameObject NormalChairGo;
    public GameObject GoodChairGo;
    private void Start()
    {
        if (!PlayerPrefs.HasKey(ChairModel))
        {
            PlayerPrefs.SetInt(ChairModel, NormalChair);
        }
        int chair = PlayerPrefs.GetInt(ChairModel);
        // Any stored value other than NormalChair, not only GoodChair, shows the good chair.
        if (chair == NormalChair)
        {
            NormalChairGo.SetActive(true);
            GoodChairGo.SetActive(false);
        }
        else
        {
            NormalChairGo.SetActive(false);
            GoodChairGo.SetActive(true); 
        }
    }
    /// <summary>
    /// 新玩法没有体力无进度条不扣健康值
    /// </summary>
    public static void AllActionNoDicreaseHealth()
    {
        PlayerPrefs.SetInt("DevHealth", Develop.BasicDevHealth);
    }
}
