/*
 * Styles a plugin card from the grade saved under its parent object's name, so the parent must be
 * named like a Plugin grade key such as RPGPlug. When enabled, it reads the grade string and
 * recolors the parent's Image and Outline, the Text of the parent's Title child and this object's
 * Text. It also shows the grade letter. The five checks are independent and the grade strings
 * differ, so at most one runs; any other string leaves the card unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class PluginText : MonoBehaviour {

    private void OnEnable()
    {
        // A missing Title child throws as soon as Find's result is used, and a missing Image or
        // Outline on the parent throws when its color is set.
        GameObject PluginObj = transform.parent.gameObject;

        GameObject TitleText = PluginObj.transform.Find("Title").gameObject;
        string ObjName = PluginObj.name;
        string result = PlayerPrefs.GetString(ObjName);

        #region string转颜色
        // Each channel is divided by 255 to map 0-255 values into Unity's 0-1 range, the same
        // scaling as ColorFormula.Term255.
        Color _goldPlugColor = new Color(238 / 255.00f, 217 / 255.00f, 96 / 255.00f, 1f);
        Color _goldPlugColor2 = new Color(255 / 255.00f, 153 / 255.00f, 0 / 255.00f, 1f);
        Color _goldPlugColor3 = new Color(176 / 255.00f, 51 / 255.00f, 40 / 255.00f, 1f);

        Color _purpleColor = new Color(25 / 255.00f, 54 / 255.00f, 111 / 255.00f, 1f);
        Color _purpleColor2 = new Color(240 / 255.00f, 109 / 255.00f, 248 / 255.00f, 1f);

        Color _azurePlugColor = new Color(139 / 255.00f, 192 / 255.00f, 255 / 255.00f, 1f);
        Color _azurePlugColor3 = new Color(70 / 255.00f, 102 / 255.00f, 221 / 255.00f, 1f);
        Color _azurePlugColor4 = new Color(22 / 255.00f, 42 / 255.00f, 118 / 255.00f, 1f);

        Color _greenColor = new Color(236 / 255.00f, 236 / 255.00f, 236 / 255.00f, 1f);
        Color _greenColor2 = new Color(38 / 255.00f, 109 / 255.00f, 51 / 255.00f, 1f);
        Color _greenColor3 = new Color(131 / 255.00f, 201 / 255.00f, 144 / 255.00f, 1f);

        Color _nullColor = new Color(184 / 255.00f, 184 / 255.00f, 184 / 255.00f, 1f);
        Color _nullColor2 = new Color(206 / 255.00f, 206 / 255.00f, 206 / 255.00f, 1f);
        Color _nullColor3 = new Color(36 / 255.00f, 36 / 255.00f, 36 / 255.00f, 1f);


        #endregion
        // Grades S and A also log the object name and grade to the console.
        if (result == Plugin.LevelS)
        {
            print(ObjName + "/" + result);
            gameObject.GetComponent<Text>().text = Plugin.LevelS;

            PluginObj.GetComponent<Image>().color = _goldPlugColor;
            PluginObj.GetComponent<Outline>().effectColor = _goldPlugColor2;

			TitleText.GetComponent<Text>().color = _goldPlugColor3;
            GetComponent<Text>().color = _goldPlugColor3;
        }
        // In grade A, the outline and both texts share one color.
        if (result == Plugin.LevelA)
        {
            print(ObjName + "/" + result);
            gameObject.GetComponent<Text>().text = Plugin.LevelA;
            PluginObj.GetComponent<Image>().color = _purpleColor;
            PluginObj.GetComponent<Outline>().effectColor = _purpleColor2;
            TitleText.GetComponent<Text>().color = _purpleColor2;
            GetComponent<Text>().color = _purpleColor2;
        }
        if (result == Plugin.LevelB)
        {
            gameObject.GetComponent<Text>().text = Plugin.LevelB;
            PluginObj.GetComponent<Image>().color = _azurePlugColor;
            PluginObj.GetComponent<Outline>().effectColor = _azurePlugColor3;
            TitleText.GetComponent<Text>().color = _azurePlugColor4;
            GetComponent<Text>().color = _azurePlugColor4;
        }
        if (result == Plugin.LevelC)
        {
            gameObject.GetComponent<Text>().text = Plugin.LevelC;
            PluginObj.GetComponent<Image>().color = _greenColor;
            GetComponent<Text>().color = _greenColor2;
            TitleText.GetComponent<Text>().color = _greenColor2;
            PluginObj.GetComponent<Outline>().effectColor = _greenColor3;
        }
        // A genre never found reads back from GetString as an empty string and gets this neutral
        // style with no letter.
        if (result == string.Empty)
        {
            gameObject.GetComponent<Text>().text = string.Empty;
            PluginObj.GetComponent<Image>().color = _nullColor;
            PluginObj.GetComponent<Outline>().effectColor = _nullColor2;
            TitleText.GetComponent<Text>().color = _nullColor3;
            GetComponent<Text>().color = _nullColor3;
        }

    }

}
