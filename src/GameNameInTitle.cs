/*
 * Copies the name of the game in development from PlayerPrefs into the label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameNameInTitle : MonoBehaviour
{

    void Update()
    {
       GetComponent<Text>().text =  PlayerPrefs.GetString("GameName_InDev");
    }
}
