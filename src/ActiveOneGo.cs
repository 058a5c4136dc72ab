/*
 * Activates the GameObject set in Go whenever Open is called.
 */
using UnityEngine;

public class ActiveOneGo : MonoBehaviour
{
    public GameObject Go;

    public void Open()
    {
        Go.SetActive(true);
    }
}
