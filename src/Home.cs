/*
 * Names the saved home-model key and its two values; GetActiveHome returns the stored string,
 * which is empty if the key was never set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Home : MonoBehaviour
{
    public const string HomeModel= "HomeModel";
    public const string BadHome = "BadHome";
    public const string GoodHome = "GoodHome";
    private void Start()
    {
    }
    public static string GetActiveHome()
    {
        string home = PlayerPrefs.GetString(HomeModel);
        return home;
    }


}
