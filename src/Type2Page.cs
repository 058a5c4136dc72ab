/*
 * When enabled, fills the three genre time labels from one of two sets of PlayerPrefs keys, chosen
 * by the game-type string of the game in development.
 */
using UnityEngine;
using UnityEngine.UI;

public class Type2Page : MonoBehaviour
{
    public Text RPGTimeText;
    public Text SLGTimeText;
    public Text SGTimeText;
    public Text Type1Text;
    private void OnEnable()
    {

        
        // Only an exact match with the first literal picks the "_O" keys. Any other value,
        // including a missing key, falls through to the second literal and the "_C" keys.
        if (PlayerPrefs.GetString("GameType1_InDev") == "原创")
        {
            Type1Text.text = "原创";
            int rpg = PlayerPrefs.GetInt("RPGTime_O");
            int slg = PlayerPrefs.GetInt("SLGTime_O");
            int sg = PlayerPrefs.GetInt("SGTime_O");





            RPGTimeText.text = rpg.ToString();
            SLGTimeText.text = slg.ToString();
            SGTimeText.text = sg.ToString();
        }
        else
        {
            Type1Text.text = "抄袭";
            int rpg = PlayerPrefs.GetInt("RPGTime_C");
            int slg = PlayerPrefs.GetInt("SLGTime_C");
            int sg = PlayerPrefs.GetInt("SGTime_C");





            RPGTimeText.text = rpg.ToString();
            SLGTimeText.text = slg.ToString();
            SGTimeText.text = sg.ToString();
        }

        // Logs the raw stored type string to the Unity console each time the page opens.
        print( PlayerPrefs.GetString("GameType1_InDev"));
      

        
      
    }
}
