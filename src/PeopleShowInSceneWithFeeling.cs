using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class PeopleShowInSceneWithFeeling : MonoBehaviour
{
    
    public int[] FeelingStatusForShow;
    public string Owner;
    public bool ifShow;

    // Update is called once per frame
    void Update()
    {
        // Runs every frame. Once this object is set inactive its Update no longer runs, so
        // something else must re-enable it.
        for (int i = 0; i < FeelingStatusForShow.Length; i++)
        {
            if (PlayerPrefs.GetInt(Feeling.FeelingPeopleStatusKey(Owner))==FeelingStatusForShow[i])
            {
                ifShow = true;
            }
        }
        if (ifShow)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
        // Reset so the next frame decides afresh.
        ifShow = false;
    }
}
