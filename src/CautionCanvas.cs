/*
 * Warning popup that grows in, closes itself after five seconds or on Cancel, then shrinks and
 * destroys its root canvas. The same component also offers checks that compare a requirement with
 * stored values. On failure they spawn a new popup from the prefab the caller passes and return
 * true so the caller can stop.
 */
using UnityEngine;
using UnityEngine.UI;
public class CautionCanvas : MonoBehaviour
{
    public float timeForClose;
    private bool isClose;
    public GameObject cautionCanvas;
    public AudioClip ConfirmClip;
    public AudioClip AwakeClip;
    private void Awake()
    {
        AudioControll.PlayAudioWithClip(this.gameObject, AwakeClip);
        // The root survives scene loads, so a popup raised just before a scene change still
        // finishes its animation.
        DontDestroyOnLoad(cautionCanvas);//对话框页面不删除
    }
    void Start()
    {
        Invoke("Close", 5);
    }
    private void Close()
    {
        isClose = true;
    }
    void Update()
    {
        if (!isClose)
        {
            // Each frame closes a fraction of 8 times deltaTime of the gap, e.g. about 13% at 60
            // fps, so the scale approaches but never quite reaches its target.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);
            // Because the lerp never hits zero, the root is destroyed once x drops to 0.05 or
            // below.
            if (transform.localScale.x <= 0.05f)
            {
                Destroy(cautionCanvas);
            }
        }
    }
    public void SetText(string text)
    {
        GetComponentInChildren<Text>().text = text;
    }
    private void OnEnable()
    {
    }
    public void Cancel()
    {
        AudioControll.PlayAudioWithClip(this.gameObject, ConfirmClip);
        isClose = true;
    }
    /// <summary>
    /// Unknown switch keys return true without a popup, so the caller treats them as a failed
    /// check.
    /// </summary>
    public bool ShowCaution(GameObject cautionCanvas, int value, string switchKey)
    {
        // Only the Healthy, Clean and Cham messages get the value appended, e.g. value 30 adds
        // "30!".
        string minPropety = value + "!";
        switch (switchKey)
        {
            case "Action":
                if (Property.Get("Action") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NotEnoughAction);
                    return true;
                }
                break;
            case "Healthy":
                if (Property.Get("Healthy") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NotEnoughHealthy + minPropety);
                    return true;
                }
                break;
            case "Clean":
                if (Property.Get("Clean") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NeedClean + minPropety);
                    return true;
                }
                break;
            case "Cham":
                if (Property.Get("Cham") < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NeedCham + minPropety);
                    return true;
                }
                break;
            case "Money":
                if (MoneyProperty.GetMoney() < value)
                {
                    ShowCaution(cautionCanvas, CautionWord.NotEnoughMoney);
                    return true;
                }
                break;
            default:
                return true;
        }
        return false;
    }
    public void ShowCaution(GameObject cautionCanvas, string cautionText)
    {
        // The parameter hides the cautionCanvas field, so the copy comes from the prefab passed
        // in, not from this popup's root.
        GameObject newCautionCanvas = Instantiate(cautionCanvas);
        newCautionCanvas.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }
    public void ShowCautionInHighSortOrder(GameObject cautionCanvas, string cautionText, int sortOrder)
    {
        GameObject newCautionCanvas = Instantiate(cautionCanvas);
        newCautionCanvas.GetComponent<Canvas>().sortingOrder = sortOrder;
        newCautionCanvas.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }
    public bool ShowCautionForTime(GameObject cautionCanvas, int minTime, int maxTime)//若不在时间范围之内则显示警告哦并返回true
    {
        int Time_Now = DayTimeWeek.GetTime_H();
        // Hours form the allowed window [minTime, maxTime). With min 22 and max 6 it wraps
        // midnight: hour 23 passes and hour 10 warns. With min 9 and max 17, hour 17 or 8 warns
        // and 12 passes.
        if (maxTime < minTime)
        {
            if (Time_Now >= maxTime && Time_Now < minTime)
            {
                ShowCaution(cautionCanvas, CautionWord.NotInTime);
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (Time_Now >= maxTime || Time_Now < minTime)
            {
                ShowCaution(cautionCanvas, CautionWord.NotInTime);
                return true;
            }
            else
            {
                return false;
            }
        }

    }
    public bool ShowCautionForFeeling(GameObject cautionCanvas, string feelingPerson, int value)
    {
        string minFeeling = value + "!";
        if (Feeling.Get(feelingPerson) < value)
        {
            ShowCaution(cautionCanvas, CautionWord.NeedFeeling + minFeeling);
            return true;
        }
        return false;
    }
}
