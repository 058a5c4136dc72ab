/*
 * A gift item whose remaining count is stored under its GameObject name, and which raises the
 * Sender character's relationship value through Feeling.Set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gift : MonoBehaviour
{
    public string Sender;
    public int feelingAmount;
    public Text Amount;


    private void OnEnable()
    {
        ShowText();
    }

    public void AddFeeing()
    {
        Feeling.Set(Sender, feelingAmount);
    }

    public void DecreaseAmount()
    {
        // The label is refreshed only in OnEnable, so a decrement shows up the next time the
        // object is enabled.
        int amount = PlayerPrefs.GetInt(gameObject.name);

        amount--;

        PlayerPrefs.SetInt(gameObject.name, amount);

    }

    void ShowText()
    {

        Amount.text = PlayerPrefs.GetInt(gameObject.name).ToString();

    }
}
