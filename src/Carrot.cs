using UnityEngine;

public class Carrot : MonoBehaviour
{
    public const string CarrotLife = "CarrotLife";
    // Start is called before the first frame update
    void Start()
    {
        int day = PlayerPrefs.GetInt("Day");
        int month = PlayerPrefs.GetInt("Month");
        // The carrot exists only while month is at most 1 and day is at most 7. It is destroyed
        // otherwise.
        if (month <= 1 && day <= 7)
        {
            
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
