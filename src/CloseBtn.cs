/*
 * Close-button handlers: each plays CloseClip through AudioControll on this object, then either
 * hides InactiveObject, clears a layout's spread flag, or destroys DestroyObject.
 */
using UnityEngine;

public class CloseBtn : MonoBehaviour {

    public GameObject InactiveObject;
    public GameObject VerticleObject;
    public GameObject DestroyObject;
    public AudioClip CloseClip;

    public void CloseForInactive()
    {
        PlayAudio();
        InactiveObject.SetActive(false);
    }

    public void CloseForVerticle()
    {
        PlayAudio();
        // VerticleObject must carry a ShowVerticalLayOut component, or this line throws.
        VerticleObject.GetComponent<ShowVerticalLayOut>().ifSpread = false;
    }

    public void CloseForDestroy()
    {
        PlayAudio();
        print(DestroyObject.name);
        Destroy(DestroyObject);
    }

    void PlayAudio()
    {
        AudioControll.PlayAudioWithClip(gameObject, CloseClip);
    }
}
