/*
 * Drives one vehicle choice button on the trip page. On start it greys the button out when that
 * vehicle is not owned, or, outside a Home scene, when it is not the vehicle saved as the way the
 * player left. OutDoorBtn fills in Time, TheSceneToGo and IfCaution before the player presses it.
 * Goout then either shows a caution or saves this button's name as the new way out, advances the
 * clock by Time and loads the destination scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChooseVehicleTimeText : MonoBehaviour
{
    public int Speed;
    public int Time;
    public GameObject ChooseBtn;
    public const string OutDoorWay = "OutDoorWay";
    public string TheSceneToGo;
    public DayTimeWeek DayTimeWeek;

    public GameObject CautionCanvas_Go;
    public bool IfCaution;

    void Start()
    {
        ShowCantUseImage();
    }

    void ShowCantUseImage()
    {
        Transform CantUseBG = ChooseBtn.transform.Find("CantUseBG");
        // PlayerPrefs.GetInt returns 0 for a missing key, so a vehicle never bought counts as
        // unavailable and its button is disabled.
        if(PlayerPrefs.GetInt(Vehicle.BikeModel)==0&&ChooseBtn.name.Contains("Bike"))
        {
            DisableBtn(CantUseBG);
        }
        if(PlayerPrefs.GetInt(Vehicle.ElectroCarModel)==0&&ChooseBtn.name.Contains("ElectroCar"))
        {
            DisableBtn(CantUseBG);
        }
        if(SceneManager.GetActiveScene().name.Contains("Home"))
        {
        }
        else
        {
            // Away from home, only the button whose name matches the one saved by Goout stays
            // enabled, so the trip back must use that same button.
            string way=PlayerPrefs.GetString(OutDoorWay);
            if(ChooseBtn.name==way)
            {
            }
            else
            {
                DisableBtn(CantUseBG);
            }
            print(way);
            
        }
        
    }
    void DisableBtn(Transform CantUseBG)
    {
        CantUseBG.gameObject.SetActive(true);
        ChooseBtn.GetComponent<Button>().enabled=false;
    }
    public void Goout()
    {
        if(IfCaution)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go,"计算出行时间后未营业！");
        }
        else
        {
            print(ChooseBtn.name);
            PlayerPrefs.SetString(OutDoorWay,ChooseBtn.name);
            this.DayTimeWeek.SetTime(0, Time);
            SceneManager.LoadScene(TheSceneToGo);
        }
    }
}
