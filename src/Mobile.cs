/*
 * Shows the AWei contact once at Start, only if AWei's relationship value is above 50.
 */
using UnityEngine;
public class Mobile : MonoBehaviour
{
    public GameObject Contact_Awei;
    void Start()
    {
        IfShowContactAwei();
    }
    
    private void IfShowContactAwei()
    {
        int awei = Feeling.Get(Feeling.Feeling_AWei);
        // The check is strict, so a value of exactly 50 keeps the contact hidden.
        if (awei > 50)
        {
            Contact_Awei.SetActive(true);
        }
        else
        {
            Contact_Awei.SetActive(false);
        }
    }
}
