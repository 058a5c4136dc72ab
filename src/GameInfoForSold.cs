/*
 * Lets the player offer a game to the publisher at a typed price. It compares the price with a
 * ceiling derived from Score and then either sells the game, refuses the offer, or makes the
 * publisher angry.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameInfoForSold : MonoBehaviour
{
    public string key;
    public int Score;
    public InputField priceInput;
    public GameObject ChatImageCanvas;
    public MoneyProperty Money;
    public GameObject FlashAfterAcitve;
    public GameObject ContactPublisher;

    private int maxFitRate = 50;
    private int protectPrice = 350;


    private void Start()
    {
        // Walks up the parent chain from Game to Mask to ShowVerticalLayOut to reach the publisher
        // panel, and takes Money from that panel's GameSoldPage.
        ContactPublisher =
            GetComponentInParent<Game>().GetComponentInParent<Mask>().GetComponentInParent<ShowVerticalLayOut>().gameObject;
        Money = ContactPublisher.GetComponent<GameSoldPage>().Money;
    }

    public void Sold()
    {
        // Integer division truncates Score first. Example: Score 2500 gives 2500/1000 = 2, then
        // 2*50 + 350 = 450. Any Score below 1000 gives 350.
        int AllowSoldPrice = Score / 1000 * maxFitRate + protectPrice;
        // int.Parse throws a FormatException for empty or non-numeric text.
        int inputPrice = int.Parse(priceInput.text);
        if (inputPrice <= AllowSoldPrice)
        {
            Money.SetMoney(inputPrice);

            // With a ceiling of 450, a price of 200 (≤ 225) gets the eager reply and 300 gets the
            // reluctant one. Both add the price to the player's money.
            if (inputPrice <= AllowSoldPrice / 2)
            {
                string[] ch =
                {
                    "哦？哈哈不错~卖给我吧卖给我吧~"
                };
                ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", ch, 0);
                Instantiate(FlashAfterAcitve);
                ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
            }
            else if (inputPrice > AllowSoldPrice / 2)
            {
                string[] ch = { "恩...好吧好吧...价格还行吧就这样吧~" };
                ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", ch, 0);
                Instantiate(FlashAfterAcitve);
                ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
            }
            // Deleting the game's record removes the sold game from the player's saved games.
            PlayerPrefs.DeleteKey(key);
        }
        else if (inputPrice <= AllowSoldPrice * 2)
        {

            string[] ch = { "不行啦~感觉不值这么多钱~" };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", ch, 0);
            ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
        }

        else if (inputPrice > AllowSoldPrice * 2)
        {
            string[] ch = { "恩？你疯了？觉得我很闲吗？" };
            ChatImage.ChatNormalInIndex(ChatImageCanvas, "发行商", ch, 0);
            // Above double the ceiling (for example, over 900 with a ceiling of 450), the flag
            // makes GameSoldPage close itself on the next open until PublisherNotMad clears it.
            PlayerPrefs.SetInt(GameSoldPage.PublisherInMad,1);
            ContactPublisher.GetComponent<ShowVerticalLayOut>().ifSpread = false;
        }
    }
}
