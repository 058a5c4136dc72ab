/*
 * Saves the chosen roommate name from a button's text under AweiName. When ifShowName is set, it
 * shows the saved name at start and uses the configured fontSize for names longer than three
 * characters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class RoomMateName : MonoBehaviour
{

    public const string AweiName = "AweiName";
    public Text ChooseNameBtnText;
    public Text Name;
    public int fontSize;
    public bool ifShowName;
    private void Start()
    {
        if (ifShowName)
        {
            string name = PlayerPrefs.GetString(AweiName);
            if (name.Length > 3)
            {
                Name.fontSize = fontSize;
            }
            Name.text = name;
        }
    }
    public void SetName()
    {
        PlayerPrefs.SetString(AweiName, ChooseNameBtnText.text);
    }
}
