/*
 * RestartBtn clears every PlayerPrefs key, including the GameOverKey flag checked by
 * MoneyProperty, and loads the "Prepare" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public const string GameOverKey = "GameOver";
    public void RestartBtn()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Prepare");
    }
}
