/*
 * Plays OpenClip and spawns a new TipCanvas copy whose child named Content shows TipContent; each
 * call makes another copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tip : MonoBehaviour
{
    public GameObject TipCanvas;
    public AudioClip OpenClip;
    [Multiline(8)]
    public string TipContent;
    public void OpenTip()
    {
        AudioControll.PlayAudioWithClip(gameObject, OpenClip);
        GameObject go = Instantiate(TipCanvas);
        go.transform.Find("Content").GetComponent<Text>().text = TipContent;
    }
}
