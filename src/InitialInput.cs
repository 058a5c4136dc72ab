/*
 * Clears the attached InputField's text when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitialInput : MonoBehaviour
{
    void Start()
    {
        GetComponent<InputField>().text = string.Empty;
    }
}
