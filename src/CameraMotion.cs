/*
 * Pans the camera by touch drag or held left mouse button, keeping x and z inside a box.
 */
using UnityEngine;
public class CameraMotion : MonoBehaviour
{
    public float speed = 1.0f;
    public float MouseSpeed = 1.0f;   //鼠标水平方向移动速度
    void Start()
    {

    }

    void Update()
    {
        // The clamp runs before this frame's move, so a drag past x -115..160 or z -100..190 is
        // pulled back on the next Update.
        if (transform.position.x < 160 && transform.position.x > -115 && transform.position.z < 190 && transform.position.z > -100)
        {

        }
        else
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, -115, 160), transform.position.y, Mathf.Clamp(transform.position.z, -100, 190));
        }

        //触摸屏
        if (Input.touchCount > 0)
        {
            // Touch takes precedence over the mouse; the delta is scaled by 5 and speed, and
            // Translate uses the camera's local axes.
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition * 5;
                transform.Translate(-touchDeltaPosition.x * speed, -touchDeltaPosition.y * speed, -touchDeltaPosition.y * speed);
            }
        }

        //鼠标
        else if (Input.GetMouseButton(0))
        {

            transform.Translate(new Vector3(-Input.GetAxis("Mouse X") * MouseSpeed, -Input.GetAxis("Mouse Y") * MouseSpeed, -Input.GetAxis("Mouse Y") * MouseSpeed));//getaxis mouse y是屏幕垂直移动，但是相机是斜的，所以z值也要动y值
        }
    }
}
