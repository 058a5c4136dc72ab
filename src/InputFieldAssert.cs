/*
 * Removes every '/' from the attached InputField each frame, because '/' separates fields in the
 * saved game records read by Top10Page.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldAssert : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (GetComponent<InputField>().text.Contains("/"))
        {
            GetComponent<InputField>().text = GetComponent<InputField>().text.Replace("/", string.Empty);
        }
    }
}
