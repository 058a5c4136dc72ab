/*
 * Finds the keyword label whose text equals the typed search text, shows only the result label
 * with the same GameObject name as that keyword, and opens the results page. If no keyword text
 * matches, nothing changes. If several keywords match, each pass rescales the results again, so
 * the last match decides what stays visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaiduResultText : MonoBehaviour
{
    public GameObject Keywords;
    public GameObject Results;
    public GameObject ResultsPage;
    public Text SearchText;


    public void Search()
    {
        string search = SearchText.text;

        Text[] keyWords = Keywords.GetComponentsInChildren<Text>();
        foreach (Text keyword in keyWords)
        {
            if (keyword.text == search)
            {

                Text[] results = Results.GetComponentsInChildren<Text>();
                foreach (Text result in results)
                {
                    if (result.name == keyword.name)
                    {
                        // Results are hidden by setting their scale to zero rather than
                        // deactivating them. They stay active, so GetComponentsInChildren still
                        // finds them on later searches.
                        result.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    }
                    else
                    {
                        result.transform.localScale = new Vector3(0, 0, 0);
                    }
                }

                ResultsPage.SetActive(true);

            }
        }
    }

}
