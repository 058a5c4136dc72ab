/*
 * Sets this object's Text to the application version plus a fixed suffix.
 */
using UnityEngine;
using UnityEngine.UI;
public class Version : MonoBehaviour
{
    void Start()
    {
        gameObject.GetComponent<Text>().text = Application.version + " Evrivo";
    }
}
