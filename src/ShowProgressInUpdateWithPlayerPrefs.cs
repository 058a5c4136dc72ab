/*
 * Shows, every frame, the integer stored under this GameObject's name followed by "%". A missing
 * key shows "0%".
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowProgressInUpdateWithPlayerPrefs : MonoBehaviour
{
    public const string MusicProduceProgress = "MusicProduceProgress";
    public const string PaintProgress = "PaintProgress";
    void Update()
    {
        int nowPercent = PlayerPrefs.GetInt(gameObject.name);
        GetComponent<Text>().text = nowPercent + "%";

    }
}
