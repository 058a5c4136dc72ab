/*
 * At start, shows or hides five wearable models, each from its own PlayerPrefs flag. Each key
 * constant has a matching integer *Cham constant holding that item's charm value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectForCham : MonoBehaviour
{
    //模型 好感度+值
    //戒指 2
    //烫头 2
    //原皮衬衫 4
    //原皮裤子 3
    //原皮鞋子5

    public const string Ring = "Ring";
    public const string Hat = "Hat";
    public const string CoolShirt = "CoolShirt";
    public const string CoolKuzi = "CoolKuzi";
    public const string CoolShoe = "CoolShoe";

    public const int RingCham = 2;
    public const int HatCham = 2;
    public const int CoolShirtCham = 4;
    public const int CoolKuziCham = 3;
    public const int CoolShoeCham = 5;

    public GameObject RingGo;
    public GameObject HatGo;
    public GameObject CoolShirtGo;
    public GameObject CoolKuziGo;
    public GameObject CoolShoeGo;
    // Start is called before the first frame update
    void Start()
    {
        InitialModel();
    }
    private void InitialModel()
    {
        // Only the exact value 1 shows an item; a missing key reads as 0, and 0 or any other value
        // hides it.
        if (PlayerPrefs.GetInt(Ring)==1)
        {
            RingGo.SetActive(true);
        }else
        {
            RingGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(Hat) == 1)
        {
            HatGo.SetActive(true);
        }
        else
        {
            HatGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(CoolShirt) == 1)
        {
            CoolShirtGo.SetActive(true);
        }
        else
        {
            CoolShirtGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(CoolKuzi)==1)
        {
            CoolKuziGo.SetActive(true);
        }
        else
        {
            CoolKuziGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(CoolShoe)==1)
        {
            CoolShoeGo.SetActive(true);
        }else
        {
            CoolShoeGo.SetActive(false);

        }
    }


}
