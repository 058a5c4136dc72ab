/*
 * At start, picks the old or new name canvas from a saved status whose key is this object's name
 * joined with Feeling.Status; NameBtnController writes that same key through Key().
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FeelingPaopleChangeCanvas : MonoBehaviour
{
    public GameObject OldNameCanvas;
    public GameObject NewNameCanvas;
    void Start()
    {
        if (PlayerPrefs.GetInt(Key())>=Feeling.JustKnow)
        {
            OldNameCanvas.SetActive(false);
            NewNameCanvas.SetActive(true);
        }
        else if(PlayerPrefs.GetInt(Key())==0)
        {
            OldNameCanvas.SetActive(true);
            NewNameCanvas.SetActive(false);
        }
    }
    public string Key()
    {
        return gameObject.name + Feeling.Status;
    }

}
