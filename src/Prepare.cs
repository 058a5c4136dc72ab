/*
 * Awake initializes the ad SDK and preloads an ad. Start plays the intro video on the first run of
 * the process and loads the saved last scene after three seconds, or loads it at once on later
 * runs. Exceptions in either step are caught and their stack trace printed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class Prepare : MonoBehaviour
{
    public const string LastGameScene= "LastGameScene";

    /// <summary>
    /// Static, so the count survives scene loads within one app session but resets when the app
    /// restarts.
    /// </summary>
    public static int playStartNum = 1;



    public VideoPlayer StartVideo;

    private string appid = "YOUR_TGSDK_APP_ID";
    void Awake()
    {
        try
        {
            Together.TGSDK.Initialize(appid);
            Together.TGSDK.PreloadAd();//预加载广告
        }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }


    void Start()
    {
        try
        {
            if (playStartNum <= 1)
            {
                StartVideo.Play();
                playStartNum++;
                Invoke("LoadScene", 3.0f);
            }
            else
            {
                LoadScene();
            }
        }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }

    void LoadScene()
    {
        if (!PlayerPrefs.HasKey("HomeModel"))
        {
            PlayerPrefs.SetString("HomeModel", "BadHome");
        }
        // Both keys default to "BadHome", so a first launch opens the scene of that name.
        if (!PlayerPrefs.HasKey(LastGameScene))
        {
            //保存上次场景
            PlayerPrefs.SetString(LastGameScene, "BadHome");
        }
        string LastScene = PlayerPrefs.GetString(LastGameScene);
        SceneManager.LoadScene(LastScene);

    }
}
