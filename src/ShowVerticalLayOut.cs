/*
 * Shows and hides a spread-out panel by easing its scale toward one or zero every frame, and turns
 * off the main camera's CameraMotion while the panel is open. A tap or click that lands on no UI
 * element sets ifSpread to false, which closes the panel. Once the panel has shrunk, it
 * deactivates itself, but only after every SonBtn AudioSource has stopped playing, so a sound is
 * not cut off.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowVerticalLayOut : MonoBehaviour
{
    public bool ifSpread;
    public GameObject[] SonBtn;
    private void Start()
    {
        print(gameObject.name);
    }

    // Update is called once per frame
    void Update()
    {
        if (ifSpread==true)
        {
            Camera.main.GetComponent<CameraMotion>().enabled = false;
            transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(1,1,1),Time.deltaTime*8);
        }
        else
        {
            // The scale eases by a fraction of deltaTime*8 of the remaining gap each frame. At 60
            // fps that is about 0.13, so a scale of 1 is near 0.87 after one frame and never
            // reaches zero exactly.
            transform.localScale= Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime*8);
            Camera.main.GetComponent<CameraMotion>().enabled = true;
            // The snap at 0.05 ends the easing, so the deactivation check below can run.
            if (transform.localScale.x<=0.05f)
            {
                transform.localScale = new Vector3(0, 0, 0);
                int len = SonBtn.Length;
                if (len>0)
                {                   
                    // The loop breaks on the first child whose sound is playing. Only a pass that
                    // reaches the last index without breaking deactivates the panel, so it stays
                    // active and retries the check next frame.
                    for (int i = 0; i <len; i++)
                    {
                        if(SonBtn[i].GetComponent<AudioSource>().isPlaying)
                        {
                            break; 
                        }                       
                        if (i == len-1)
                        {
                            this.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // With no child buttons there is nothing to wait for, so the panel deactivates
                    // as soon as it has shrunk.
                    this.gameObject.SetActive(false);
                }
                
            }
        }

        // This runs after the scale step, so a close caused by an outside click starts shrinking
        // the panel on the next frame.
        IfPointerOnVerticalLayout();
    }
    public void SetCLose()
    {
        ifSpread = false;
    }

    //手指是否触碰到了展开的子物体
    void IfPointerOnVerticalLayout()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)//如果是IOS或Android
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))//手指不在物体上
                    {
                        ifSpread= false;
                    }                   
                }
            }
        }
        else//PC输入
        {
            // GetMouseButton is true on every frame the button is held, not only on the press,
            // unlike the touch branch, which reacts only to TouchPhase.Began.
            if (Input.GetMouseButton(0)&& !EventSystem.current.IsPointerOverGameObject())
            {
                ifSpread= false;
            }
        }
    }
}
