/*
 * While Ifstart is set, shows two new values from 1 to 6 each frame until one second has
 * accumulated, then stops with the last values left showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RollDice : MonoBehaviour
{
    public Text Num1;
    public Text Num2;
    public bool Ifstart;
    private float timer;
    // Update is called once per frame
    void Update()
    {
        if (Ifstart)
        {
            Num1.text = Random.Range(1, 7).ToString();
            Num2.text = Random.Range(1, 7).ToString();
            timer += Time.deltaTime;
            if (timer>=1)
            {
                Ifstart = false;
                timer = 0;
            }
        }
    }
}
