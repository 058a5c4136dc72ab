/*
 * Each time it is enabled, fills a stats panel from PlayerPrefs. It shows six skill values as text
 * and activates one of three computer intro objects, picked by the saved ComputerModel id using
 * the constants on Computer.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyComputerText : MonoBehaviour {

    public Text CodingText;
    public Text ArtText;
    public Text MusicText;
    public Text PlanText;
    public Text OriginalityText;
    public Text HairText;

    public GameObject LowComputerIntro;
    public GameObject MidComputerIntro;
    public GameObject HighComputerIntro;

    private void OnEnable()
    {
        PropertyText();
        ComputerIntroText();
    }

    void PropertyText()
    {
        // GetInt returns 0 for keys never written, so Originality and Hair, which Computer does
        // not seed, show 0 until something else sets them; Originality also gets a percent sign.
        CodingText.text = PlayerPrefs.GetInt("Coding").ToString();
        ArtText.text = PlayerPrefs.GetInt("Art").ToString();
        MusicText.text = PlayerPrefs.GetInt("Music").ToString();
        PlanText.text = PlayerPrefs.GetInt("Plan").ToString();
        OriginalityText.text = PlayerPrefs.GetInt("Originality").ToString() + "%";
        HairText.text = PlayerPrefs.GetInt("Hair").ToString();
    }

    void ComputerIntroText()
    {
        int ComputerInt = PlayerPrefs.GetInt("ComputerModel");
        // This is the same mapping as Computer.IntialComputer: any id besides 1 or 2 shows the
        // high intro.
        if(ComputerInt == Computer.LowComputerNum)
        {
            LowComputerIntro.SetActive(true);
            MidComputerIntro.SetActive(false);
            HighComputerIntro.SetActive(false);
        }
        else if(ComputerInt == Computer.MidComputerNum)
        {
            LowComputerIntro.SetActive(false);
            MidComputerIntro.SetActive(true);
            HighComputerIntro.SetActive(false);
        }
        else
        {
            LowComputerIntro.SetActive(false);
            MidComputerIntro.SetActive(false);
            HighComputerIntro.SetActive(true);
        }

    }

}
