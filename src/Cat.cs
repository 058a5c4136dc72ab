/*
 * Moves the cat to a random spot from Postions each time the in-game hour or minute changes, also
 * turning its first child by a random yaw.
 */
using UnityEngine;

public class Cat : MonoBehaviour
{
    public Transform[] Postions;
    private int time_HNow;
    private int time_MNow;
    private int time_HLast;
    private int time_MLast;
    void Start()
    {
        time_HLast = 0;
        time_MLast = 0;
    }
    void Update()
    {
        time_HNow = DayTimeWeek.GetTime_H();
        time_MNow = DayTimeWeek.GetTime_M();
        if (time_HNow != time_HLast || time_MNow != time_MLast)
        {
            transform.position = Postions[Random.Range(0, Postions.Length)].position;
            // Integer Range gives 0 to 359 degrees, added to the current rotation.
            transform.GetChild(0).Rotate(new Vector3(0, Random.Range(0, 360), 0));
            time_HLast = time_HNow;
            time_MLast = time_MNow;
        }
    }
}
