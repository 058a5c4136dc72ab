using UnityEngine;
using UnityEngine.UI;
public class TextForProperty : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // The object's name minus "Text" is the save key, so "MoneyText" shows the saved "Money"
        // value.
        string key = gameObject.name.Replace("Text", string.Empty);
        int i = PlayerPrefs.GetInt(key);
        gameObject.GetComponent<Text>().text = i.ToString();
    }
}
