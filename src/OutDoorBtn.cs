/*
 * Opens the vehicle choice page for one destination and prepares its three ChooseVehicleTimeText
 * buttons. Start reads the player's current map point from a ScenePoint. ShowChooseVehicle
 * measures the straight distance to this button's point and turns it into a trip time per vehicle
 * from each button's Speed. It writes the times and labels, flags buttons whose arrival would fall
 * outside OpenTime to CloseTime, and hands each button the scene to load.
 */
using UnityEngine.UI;
using UnityEngine;
public class OutDoorBtn : MonoBehaviour
{
    Vector2Int CurrentPoint;
    public GameObject ScenePoint;
    public bool IfHaveTwoPoint;
    public Vector2Int BtnPoint_BadHome;
    public Vector2Int BtnPoint_GoodHome;
    public GameObject ChooseVehiclePageGo;
    public int OpenTime;
    public int CloseTime;
    public string TheSceneToGo;
    public Text FootTime;
    public Text BikeTime;
    public Text ElectroCarTime;
    void Start()
    {
        // Without a ScenePoint, CurrentPoint stays at (0, 0) and distances are measured from the
        // origin.
        if (ScenePoint != null)
        {
            //如果现场的点有两个
            if (ScenePoint.GetComponent<ScenePoint>().IfHaveTwoPoint)
            {
                if (PlayerPrefs.GetString("HomeModel") == "BadHome")
                {
                    CurrentPoint = ScenePoint.GetComponent<ScenePoint>().CurrentPoint1;
                }
                else
                {
                    CurrentPoint = ScenePoint.GetComponent<ScenePoint>().CurrentPoint2;
                }
            }
            else
            {
                CurrentPoint = ScenePoint.GetComponent<ScenePoint>().CurrentPoint1;
            }
        }
    }
    public void ShowChooseVehicle()
    {
        ChooseVehiclePageGo.SetActive(true);
        ChooseVehiclePageGo.transform.localScale = new Vector3(0, 0, 0);
        ChooseVehiclePageGo.GetComponent<ShowVerticalLayOut>().ifSpread = true;
        Vector2Int target;
        // This component's own IfHaveTwoPoint picks the destination point. It is separate from the
        // ScenePoint flag that picked the starting point in Start.
        if (IfHaveTwoPoint)
        {
            if (PlayerPrefs.GetString("HomeModel") == "BadHome")
            {
                target = BtnPoint_BadHome;
            }
            else
            {
                target = BtnPoint_GoodHome;
            }
        }
        else
        {
            target = BtnPoint_BadHome;
        }
        float distance = Vector2Int.Distance(CurrentPoint, target);
        int footSpeed = FootTime.GetComponent<ChooseVehicleTimeText>().Speed;
        int bikeSpeed = BikeTime.GetComponent<ChooseVehicleTimeText>().Speed;
        int electroCarSpeed = ElectroCarTime.GetComponent<ChooseVehicleTimeText>().Speed;
        // The float distance divided by the int speed is truncated, then raised to at least 1.
        // Example: from (0, 0) to (3, 4) the distance is 5; speed 2 gives 2, and speed 10 gives 0,
        // which becomes 1.
        int footTime = (int)(distance / footSpeed);
        if (footTime <= 0) footTime = 1;
        int bikeTime = (int)(distance / bikeSpeed);
        if (bikeTime <= 0) bikeTime = 1;
        int electroCarTime = (int)(distance / electroCarSpeed);
        if (electroCarTime <= 0) electroCarTime = 1;
        FootTime.GetComponent<ChooseVehicleTimeText>().Time = footTime;
        BikeTime.GetComponent<ChooseVehicleTimeText>().Time = bikeTime;
        ElectroCarTime.GetComponent<ChooseVehicleTimeText>().Time = electroCarTime;
        FootTime.text = "消耗" + footTime + "分钟";
        BikeTime.text = "消耗" + bikeTime + "分钟";
        ElectroCarTime.text = "消耗" + electroCarTime + "分钟";

        CalculateIfInOpenTime(FootTime, footTime);
        CalculateIfInOpenTime(BikeTime, bikeTime);
        CalculateIfInOpenTime(ElectroCarTime, electroCarTime);
        string homeModel = PlayerPrefs.GetString("HomeModel");
        // A generic Home destination is replaced by BadHome or GoodHome from the saved HomeModel.
        // The field keeps that concrete name on later calls.
        if (TheSceneToGo == "Home")
        {
            if (homeModel == "BadHome")
            {
                TheSceneToGo = "BadHome";
            }
            else
            {
                TheSceneToGo = "GoodHome";
            }
        }

        FootTime.GetComponent<ChooseVehicleTimeText>().TheSceneToGo = TheSceneToGo;
        BikeTime.GetComponent<ChooseVehicleTimeText>().TheSceneToGo = TheSceneToGo;
        ElectroCarTime.GetComponent<ChooseVehicleTimeText>().TheSceneToGo = TheSceneToGo;
    }
    void CalculateIfInOpenTime(Text timeText,int consumeTime)
    {
        int currentTime_Hour = DayTimeWeek.GetTime_H();
        int currenttime_Minute = DayTimeWeek.GetTime_M();
        // The arrival hour: the trip's minutes carried into hours, wrapped past midnight.
        int arrivalHour = (currentTime_Hour + (currenttime_Minute + consumeTime) / 60) % 24;
        // Equal open and close hours mean no caution, and neither of the next two branches runs
        // then.
        if (OpenTime == CloseTime)
        {
            timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = false;
        }
        if (OpenTime < CloseTime)
        {
            // Example with OpenTime 9 and CloseTime 21: leaving at 20:50 on a 15 minute trip gives
            // arrival hour 21, which is outside the window, so the button gets the caution.
            if (OpenTime <= arrivalHour && arrivalHour < CloseTime)
            {
                //时间没问题
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = false;
            }
            else
            {
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = true;
            }
        }
        if (CloseTime < OpenTime)
        {
            // Here the hours wrap past midnight. Example with OpenTime 22 and CloseTime 2: arrival
            // hour 23 or 1 passes, and hour 5 gets the caution.
            if ((OpenTime <= arrivalHour && arrivalHour < 24) || (0 <= arrivalHour && arrivalHour < CloseTime))
            {
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = false;
            }
            else
            {
                timeText.GetComponent<ChooseVehicleTimeText>().IfCaution = true;
            }
        }
    }
}
