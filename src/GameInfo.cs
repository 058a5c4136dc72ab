/*
 * Stores a new price for the game identified by key and updates the price label, then closes the
 * confirmation background.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameInfo : MonoBehaviour
{
    public string key;

    #region 价格
    public InputField PriceInput;
    public Text PriceText;
    public GameObject ConfirmPriceBg;
    public void ChangePrice()
    {
        string price = PriceInput.text;
        // Empty input is stored and shown as "0", so the stored value is never an empty string.
        if (price == string.Empty)
        {
            price ="0";
        }
        Game.SetGameOneInfoValue(key, 5, price);
        PriceText.text =price;
        ConfirmPriceBg.SetActive(false);
    }

    #endregion
}
