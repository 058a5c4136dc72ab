/*
 * Seeds default save values in PlayerPrefs on first run, then shows the one computer model that
 * matches the saved ComputerModel id. Start writes each key only when it is missing, so existing
 * progress survives. Seeding finishes before IntialComputer reads the id. MyComputerText reads the
 * same key and compares it with the same id constants.
 */
using UnityEngine;

public class Computer : MonoBehaviour {

    public const string ComputerModel = "ComputerModel";

    public const int LowComputerNum = 1;
    public const int MidComputerNum = 2;
    public const int HighComputerNum = 3;

    public GameObject LowComputer;
    public GameObject MidComputer;
    public GameObject HighComputer;

    private void Start()
    {
        // A fresh save starts on the low model (id 1).
        if (!PlayerPrefs.HasKey(ComputerModel))
        {
            PlayerPrefs.SetInt(ComputerModel, LowComputerNum);
        }

        // The four skill keys start at Develop.Basic4Property, and their Max caps start at
        // Develop.InitMaxPropertyValue.
        if(!PlayerPrefs.HasKey("Coding"))
        {
            PlayerPrefs.SetInt("Coding", Develop.Basic4Property);
        }

        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetInt("Music", Develop.Basic4Property);
        }

        if (!PlayerPrefs.HasKey("Art"))
        {
            PlayerPrefs.SetInt("Art", Develop.Basic4Property);
        }

        if (!PlayerPrefs.HasKey("Plan"))
        {
            PlayerPrefs.SetInt("Plan", Develop.Basic4Property);
        }

        if (!PlayerPrefs.HasKey("MaxCoding"))
        {
            PlayerPrefs.SetInt("MaxCoding", Develop.InitMaxPropertyValue);
        }

        if (!PlayerPrefs.HasKey("MaxMusic"))
        {
            PlayerPrefs.SetInt("MaxMusic", Develop.InitMaxPropertyValue);
        }

        if (!PlayerPrefs.HasKey("MaxArt"))
        {
            PlayerPrefs.SetInt("MaxArt", Develop.InitMaxPropertyValue);
        }

        if (!PlayerPrefs.HasKey("MaxPlan"))
        {
            PlayerPrefs.SetInt("MaxPlan", Develop.InitMaxPropertyValue);
        }

        IntialComputer();
    }

    void IntialComputer()
    {
        int ComputerNum = PlayerPrefs.GetInt(ComputerModel);
        // Any id other than 1 or 2 shows HighComputer, and exactly one of the three models is left
        // active.
        if (ComputerNum == LowComputerNum)
        {
            LowComputer.SetActive(true);
            MidComputer.SetActive(false);
            HighComputer.SetActive(false);
        }
        else if (ComputerNum == MidComputerNum)
        {
            LowComputer.SetActive(false);
            MidComputer.SetActive(true);
            HighComputer.SetActive(false);
        }
        else
        {
            LowComputer.SetActive(false);
            MidComputer.SetActive(false);
            HighComputer.SetActive(true);
        }
    }

}
