/*
 * Forces landscape orientation on Awake and records the active scene's name as LastGameScene,
 * which Prepare loads on the next launch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenePoint : MonoBehaviour
{
    public bool IfHaveTwoPoint;

    public Vector2Int CurrentPoint1;
    public Vector2Int CurrentPoint2;
    private void Awake()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
    private void Start()
    {
        string LastScene = SceneManager.GetActiveScene().name;
        PlayerPrefs.SetString("LastGameScene", LastScene);
    }
}
