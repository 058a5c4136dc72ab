/*
 * Each time it is enabled, shows and stores a price of (100 - Healthy) × 10, so Healthy 70 gives
 * 300.
 */
using UnityEngine;
using UnityEngine.UI;

public class CureMoney : MonoBehaviour {

    public int Money;

    private void OnEnable()
    {
        int Healthy = PlayerPrefs.GetInt("Healthy");
        int HealthyMax = (100 - Healthy)*10;

        GetComponent<Text>().text = HealthyMax + "￥";
        Money = HealthyMax;

    }

}
