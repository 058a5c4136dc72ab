/*
 * Static helpers that play sound on a GameObject's AudioSource, doing nothing while
 * Setting.ifAudio is false.
 */
using UnityEngine;
using UnityEngine.UI;
public class AudioControll : MonoBehaviour
{
    public static void PlayAudioWithClip(GameObject GO, AudioClip Clip)
    {
        // A null clip is skipped rather than assigned.
        if (Setting.ifAudio && Clip != null)
        {
            GO.GetComponent<AudioSource>().clip = Clip;
            GO.GetComponent<AudioSource>().Play();
        }
    }
    public static void PlayAudioNormal(GameObject GO)
    {
        if (Setting.ifAudio)
        {
            GO.GetComponent<AudioSource>().Play();
        }
    }
    public static void PlayAudioWithClips(GameObject GO, AudioClip[] clips)
    {
        if (Setting.ifAudio && GO.GetComponent<AudioSource>() && clips.Length > 0)
        {
            // Integer Random.Range excludes the upper bound, so with three clips the index is 0, 1
            // or 2.
            GO.GetComponent<AudioSource>().clip = clips[Random.Range(0, clips.Length)];
            GO.GetComponent<AudioSource>().Play();
        }
    }
}
