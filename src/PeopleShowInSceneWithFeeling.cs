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
        // Runs every frame. Only the children, which draw the person, are shown or hidden, so this
        // object stays active and its Update keeps deciding.
        for (int i = 0; i < FeelingStatusForShow.Length; i++)
        {
            if (PlayerPrefs.GetInt(Feeling.FeelingPeopleStatusKey(Owner))==FeelingStatusForShow[i])
            {
                ifShow = true;
            }
        }
        for (int j = 0; j < transform.childCount; j++)
        {
            transform.GetChild(j).gameObject.SetActive(ifShow);
        }
        // Reset so the next frame decides afresh.
        ifShow = false;
    }
}
