/*
 * Flashes the attached Image to opaque black and back to clear, then deactivates its own
 * GameObject. Because ifShow is reset before deactivation, each re-activation replays the full
 * flash.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashAfterAcitve : MonoBehaviour
{
    public GameObject FlashCanvas;
    bool ifShow = true;
    // Start is called before the first frame update
    void Start()
    {
        // Start runs once per component, so FlashCanvas is destroyed 2 seconds after the first
        // activation, no matter how many flashes follow.
        Destroy(FlashCanvas,2f);
    }

    // Update is called once per frame
    void Update()
    {
        if (ifShow)
        {
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.black , Time.deltaTime * 8f);


            // Lerp with factor deltaTime*8 only approaches the target, so the phase switches once
            // alpha is within 0.03 of fully opaque.
            if ( Color.black.a - GetComponent<Image>().color.a < 0.03f)
            {
            

                ifShow = false;
            }
        }
        else
        {
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime * 8f);


            if ( GetComponent<Image>().color.a - Color.clear.a < 0.03f)
            {


                GetComponent<Image>().color = Color.clear;
                // ifShow is restored before SetActive(false), so the next OnEnable-driven Update
                // starts with the fade-to-black phase again.
                ifShow = true;
                gameObject.SetActive(false);
                 
            }
        }
    }
}
