/*
 * Drives a character's name button. Each chat handler shows a line through ChatImage and calls
 * NormalChatTime, which plays this object's AudioSource when sound is on and passes two minutes to
 * dayTimeWeek.SetTime. Handlers differ in how they pick the line: fixed text, a cycling index, or
 * an index that stops on the last line and saves a PlayerPrefs flag so later clicks repeat that
 * line. ChatIndex is shared by the index-based handlers and lives only on this component, so it
 * restarts at zero on each scene load while the flags persist.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
public class NameBtnController : MonoBehaviour
{
    private string chatName;//寻找互动的名字作为被点击的名字

    public GameObject ChatImageCanvas;
    [Serializable]
    public class Chat
    {
        public string[] ChatText;
    }
    public Chat chat=new Chat();
    public DayTimeWeek dayTimeWeek;
    public string[] specialChat;
    public GameObject VerticalLayOut_Active;
    void Start()
    {
        // The speaker name is read from the child Text once at start, so changing the label later
        // does not change the name shown in chats.
        chatName = gameObject.GetComponentInChildren<Text>().text;
    }
    /// <summary>
    /// 这个人物的交互为一段对话（点击后不变）
    /// </summary>
    public void NormalChat()
    {
        ///没有选项时的交互（反复只有一段话）
        ChatImage.ShowChat(ChatImageCanvas, chatName, false, chat.ChatText, chat.ChatText);
        NormalChatTime(2);
    }
    int ChatIndex;
    /// <summary>
    /// 点击交互对话会依次递增（结束则从第一句重新开始）
    /// </summary>
    public void ChatInIndex()
    {
        ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, chat.ChatText,ChatIndex);
        ChatIndex++;
        // The index wraps after the last line; with three lines, clicks show indexes 0, 1, 2, 0,
        // and so on.
        if (ChatIndex == chat.ChatText.Length)
        {
            ChatIndex = 0;
        }
        NormalChatTime(2);
    }
    private int SpecialChatIndex;
    public const string XiaoDingEvent = "XiaoDingEvent";
    public void CarrotChat()
    {
        int day = DayTimeWeek.GetDay();
        #region 小萝卜特殊交互逻辑
        // Days 1 to 5 use chat.ChatText and later days use specialChat. Each list stops one line
        // before its end, setting CarrotLife to 1 or 2, and after that only the last line is
        // shown. With four lines, clicks show 0, 1 and 2, the flag is set, and every later click
        // shows 3.
        if (day <= 5)
        {
            if (PlayerPrefs.GetInt("CarrotLife") == 1)
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, chat.ChatText, chat.ChatText.Length-1);
            }
            else
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, chat.ChatText, ChatIndex);
                ChatIndex++;
                if (ChatIndex == chat.ChatText.Length - 1)
                {
                    PlayerPrefs.SetInt("CarrotLife", 1);
                }
            }
           
        }
        else
        {
            if (PlayerPrefs.GetInt("CarrotLife") == 2)
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, specialChat, specialChat.Length - 1);
            }
            else
            {
                ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, specialChat, SpecialChatIndex);
                SpecialChatIndex++;
                if (SpecialChatIndex == specialChat.Length - 1)
                {
                    PlayerPrefs.SetInt("CarrotLife", 2);
                }
            }
        }
        #endregion
        NormalChatTime(2);
    }
    public void FeelingPeopleTalk()
    {
        NormalChatTime(2);
        ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, chat.ChatText,ChatIndex);
        ChatIndex++;
        // After the final line, the parent's saved status becomes Feeling.JustKnow and its "New"
        // and "Old" children are swapped, matching what FeelingPaopleChangeCanvas shows on the
        // next start.
        if (ChatIndex == chat.ChatText.Length)
        {
            GameObject Go=GetComponentInParent<FeelingPaopleChangeCanvas>().gameObject;
            PlayerPrefs.SetInt(Go.GetComponent<FeelingPaopleChangeCanvas>().Key(), Feeling.JustKnow);
            Go.transform.Find("New").gameObject.SetActive(true);
            Go.transform.Find("Old").gameObject.SetActive(false);
        }
    }
    public void XiaoDingTalk()
    {
        NormalChatTime(2);
        //对话只有一次...之后小顶没什么可对话的
        if (PlayerPrefs.GetInt(XiaoDingEvent) == 0)
        {
            ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, chat.ChatText, ChatIndex);
            ChatIndex++;
            if (ChatIndex == chat.ChatText.Length)
            {
                PlayerPrefs.SetInt(XiaoDingEvent, 1);
            }
        }
        // This check runs in the same call as the one above, so the click that sets the flag shows
        // the last line again, and every later click shows only that line.
        if (PlayerPrefs.GetInt(XiaoDingEvent) == 1)
        {
            ChatIndex = chat.ChatText.Length - 1;
            ChatImage.ChatNormalInIndex(ChatImageCanvas, chatName, chat.ChatText, ChatIndex);
        }
    }
    private void NormalChatTime(int minute)
    {
        // Sound plays only when the static Setting.ifAudio is true and this object has an
        // AudioSource.
        if (Setting.ifAudio && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().Play();
        }
        dayTimeWeek.SetTime(0, minute);
    }

    public void ShowVerticalLayOutFuc()
    {
        AudioControll.PlayAudioNormal(gameObject);
        CloseOtherVerticalLayOut(VerticalLayOut_Active);
    }
    /// <summary>
    /// Activates the target layout at zero scale with ifSpread set, then clears ifSpread on every
    /// other active object tagged "VerticalLayOut". The target is activated first so the tag search
    /// finds it and skips it; inactive objects are not returned by FindGameObjectsWithTag and keep
    /// their flag.
    /// </summary>
    private void CloseOtherVerticalLayOut(GameObject layoutGo)
    {
        layoutGo.SetActive(true);
        layoutGo.transform.localScale=new Vector3(0,0,0);
        layoutGo.GetComponent<ShowVerticalLayOut>().ifSpread = true;
        GameObject[] OtherVerticalLayOutGO = GameObject.FindGameObjectsWithTag("VerticalLayOut");
        for (int i = 0; i < OtherVerticalLayOutGO.Length; i++)
        {
            if (OtherVerticalLayOutGO[i] == layoutGo)
            {
                continue;
            }
                OtherVerticalLayOutGO[i].GetComponent<ShowVerticalLayOut>().ifSpread = false;

        }
    }

    #region 进入生活场景
    public string GameScene;
    public void GotoGameScene()
    {
        // Portrait is set before loading; ScenePoint in a game scene sets LandscapeLeft again on
        // Awake.
        Screen.orientation = ScreenOrientation.Portrait;
        SceneManager.LoadScene(GameScene);
    }
    #endregion

}
