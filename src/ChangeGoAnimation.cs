/*
 * Swaps the Animator controller on GO for the assigned one when Change is called.
 */
using UnityEngine;

public class ChangeGoAnimation : MonoBehaviour
{
    public GameObject GO;
    public RuntimeAnimatorController animator;
    public void Change()
    {
        GO.GetComponent<Animator>().runtimeAnimatorController = animator;
    }
}
