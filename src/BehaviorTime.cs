/*
 * Stores named behaviour counters, such as the shower count, as PlayerPrefs ints; a key never
 * written reads as 0, so the first AddTime on it stores 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class BehaviorTime : MonoBehaviour
{
    public const string ShowerTimeForClean = "ShowerTimeForClean";//洗澡次数(影响干净值)

    public static int Get(string time_Key)
    {
        return PlayerPrefs.GetInt(time_Key);

    }
    public static void AddTime(string time_Key)
    {
        int time = Get(time_Key);
        time++;
        PlayerPrefs.SetInt(time_Key, time);

    }
    public static void Set(string time_Key, int value)
    {
        PlayerPrefs.SetInt(time_Key, value);
    }
}
