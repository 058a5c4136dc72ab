/*
 * Opens the publisher sale page with an intro chat line. If the publisher-angry flag is set, it
 * shows a complaint instead and closes the page immediately.
 */
using UnityEngine;

public class GameSoldPage : MonoBehaviour
{
    public const string PublisherInMad = "PublisherInMad";
    public MoneyProperty Money;
    public GameObject ChatImageCanvas;
    private void OnEnable()
    {
        if (PlayerPrefs.GetInt(PublisherInMad) == 1)
        {
            string[] ch =
            {
                "恩？怎么又是你啊？我很忙的！"
            };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", ch, 0);

            // Deactivating inside OnEnable blocks any sale while the flag is 1. GameInfoForSold
            // sets the flag.
            gameObject.SetActive(false);
        }
        else
        {


            string[] ch =
            {
                "有什么想卖的游戏？点击你的游戏输入售价我来判断要不要！卖完后你的游戏就不再是你的了！这是一次性卖掉价格！"
            };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", ch, 0);
        }

       

        
    }

    /// <summary>
    /// Resets the angry flag so the sale page opens normally again.
    /// </summary>
    public static void PublisherNotMad()
    {
        PlayerPrefs.SetInt(PublisherInMad,0);
    }

}
