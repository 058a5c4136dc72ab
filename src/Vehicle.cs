/*
 * Shows BikeGo and ElectroCarGo only when their saved model flag is exactly 1; a missing flag
 * reads as 0 and hides them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vehicle : MonoBehaviour
{
    public const string BikeModel = "BikeModel";
    public const string ElectroCarModel = "ElectroCarModel";
    public GameObject BikeGo;
    public GameObject ElectroCarGo;
    void Start()
    {
        if (PlayerPrefs.GetInt(BikeModel) == 1)
        {
            BikeGo.SetActive(true);
        }
        else
        {
            BikeGo.SetActive(false);
        }
        if (PlayerPrefs.GetInt(ElectroCarModel) == 1)
        {
            ElectroCarGo.SetActive(true);
        }
        else
        {
            ElectroCarGo.SetActive(false);
        }
    }
}
