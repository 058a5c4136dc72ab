/*
 * Speech bubble popup: static helpers copy a bubble prefab and fill in a speaker name and a line,
 * picked randomly or by index. A static list tracks open bubbles. Each newly enabled bubble marks
 * the oldest listed one to close and drops it, and Close removes its own entry. Like the caution
 * popup, each bubble grows in, then shrinks and destroys its root once closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChatImage : MonoBehaviour
{
    public GameObject chatText;
    private bool isClose;
    public GameObject chatImageCanvas;
    public AudioClip CloseClip;
    /// <summary>
    /// Static, so it is shared by every bubble and outlives scene loads along with the bubbles kept
    /// by DontDestroyOnLoad.
    /// </summary>
    public static List<GameObject> chatImageArr = new List<GameObject>();

    void Start()
    {
        DontDestroyOnLoad(chatImageCanvas);
    }

    void Update()
    {
        if (!isClose)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
            if (transform.localScale.x <= 0.05f)
            {
                Destroy(chatImageCanvas);
            }
        }
    }
    private void OnEnable()
    {
        chatImageArr.Add(this.gameObject);
        // Add appends, so index 0 is the oldest. Flagging it starts its shrink in Update, and
        // removing it keeps the list from closing it twice.
        if (chatImageArr.Count > 1)
        {
            chatImageArr[0].GetComponent<ChatImage>().isClose = true;
            try
            {
                chatImageArr.RemoveAt(0);
            }
            catch (Exception e)
            {
                print(e.StackTrace);
            }
        }


    }
    private void SetText(string name, string text)
    {
        // Takes the first two Text components in hierarchy order and decides by the first one's
        // name which is the name label; the bubble needs at least two Text children.
        if ((GetComponentsInChildren<Text>())[0].name == "ChatName")
        {
            (GetComponentsInChildren<Text>())[0].text = name;
            (GetComponentsInChildren<Text>())[1].text = text;
        }
        else
        {
            (GetComponentsInChildren<Text>())[1].text = name;
            (GetComponentsInChildren<Text>())[0].text = text;
        }

    }
    public static void ShowChat(GameObject chatImageCanvas, string chatName, bool ifSpecial, string[] chatText, string[] specialChatText)
    {
        GameObject newChatImageCanvas = Instantiate(chatImageCanvas);
        // The chosen array must not be empty: Random.Range(0, 0) returns 0 and indexing an empty
        // array throws.
        if (ifSpecial) newChatImageCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, specialChatText[UnityEngine.Random.Range(0, specialChatText.Length)]);
        else newChatImageCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[UnityEngine.Random.Range(0, chatText.Length)]);
    }
    public static void ShowChatInSpecialString(GameObject chatImageCanvas, string chatName, bool ifSpecial, string[] chatText, string[] specialChatText, int chatTextIndex, int specialChatTextIndex)
    {
        GameObject newChatImageCanvas = Instantiate(chatImageCanvas);
        // Only the index for the chosen array is used and it must be in range; the other is
        // ignored.
        if (ifSpecial) newChatImageCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, specialChatText[specialChatTextIndex]);
        else newChatImageCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[chatTextIndex]);

    }
    public static void ShowChatRandomly(GameObject chatImageCanvas, string chatName, string[] chatText)
    {
        GameObject newChatImageCanvas = Instantiate(chatImageCanvas);
        newChatImageCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[UnityEngine.Random.Range(0, chatText.Length)]);
    }
    public static void ChatNormalInIndex(GameObject chatImageCanvas, string chatName, string[] chatText, int chatTextIndex)
    {
        GameObject newChatImageCanvas = Instantiate(chatImageCanvas);
        // Like ShowChatInSpecialString without the special branch: the line is taken directly by
        // index.
        newChatImageCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[chatTextIndex]);
    }
    public static void ShowOneChat(GameObject chatImageCanvas, string chatName, string chatText)
    {
        GameObject newChatImageCanvas = Instantiate(chatImageCanvas);
        newChatImageCanvas.GetComponentInChildren<ChatImage>().SetText(chatName, chatText);
    }

    /// <summary>
    /// Removes this bubble from the list, so a newer open bubble keeps its entry.
    /// </summary>
    public void Close()
    {
        AudioControll.PlayAudioWithClip(this.gameObject, CloseClip);
        // The close sound starts on this object, which stays alive while it shrinks toward the
        // destroy threshold.
        isClose = true;
        try
        {
            // List.Remove returns false when the object is absent, as after a newer bubble already
            // removed it.
            chatImageArr.Remove(gameObject);
        }
        catch (Exception e)
        {
            print(e.StackTrace);
        }
    }
    private void IfPointerOnVerticalLayout()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        isClose = true;
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButton(0) && EventSystem.current.IsPointerOverGameObject())
            {
                 isClose = true;
            }
        }
    }
}
