/*
 * Deletes every saved key and reloads the Prepare scene, so play restarts from first-launch
 * defaults.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void RestartGame()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Prepare");
    }

}
