using UnityEngine;
using UnityEngine.UI;

public class FlashSceneStart : MonoBehaviour
{
    public GameObject Canvas;
    // Start is called before the first frame update
    void Start()
    {
        // The canvas is removed after 1 second, even if the fade to clear has not finished.
        Destroy(Canvas,1f);
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime * 3f);


        if (GetComponent<Image>().color.a - Color.clear.a < 0.05f)
        {


            GetComponent<Image>().color = Color.clear;
        }
    }
}
