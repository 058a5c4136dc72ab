/*
 * On scene start, fills in missing bed keys with the bad defaults, then shows the one bed object
 * that matches the stored BedModel. It also rewrites BedHealth to match that model.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bed : MonoBehaviour
{
    public const string BedHealth = "BedHealth";
    public const string BedModel = "BedModel";
    public const int BadBedHealth = 0;
    public const int GoodBedHealth = 1;
    public const int BadBedModel = 1;
    public const int GoodBedModel = 2;

    public GameObject BadBed;
    public GameObject GoodBed;
    private void Start()
    {
        if (!PlayerPrefs.HasKey(BedHealth))
        {
            PlayerPrefs.SetInt(BedHealth, BadBedHealth);
        }
        if (!PlayerPrefs.HasKey(BedModel))
        {
            PlayerPrefs.SetInt(BedModel, BadBedModel);
        }
        int bedmodel = PlayerPrefs.GetInt(BedModel);
        if (bedmodel == BadBedModel)
        {
            BadBed.SetActive(true);
            GoodBed.SetActive(false);
            PlayerPrefs.SetInt(BedHealth, BadBedHealth);
        }
        // This is a separate if, not an else, so a stored model other than 1 or 2 matches neither
        // branch and leaves both objects and BedHealth as they were.
        if (bedmodel == GoodBedModel)
        {
            BadBed.SetActive(false);
            GoodBed.SetActive(true);
            PlayerPrefs.SetInt(BedHealth, GoodBedHealth);
        }
    }
}
