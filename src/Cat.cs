using UnityEngine;

/// <summary>
/// Moves the cat to a random point each time the in-game minute changes.
/// </summary>
public class Cat : MonoBehaviour
{
    public Transform[] Postions;
    private int time_HBefore;
    private int time_MBefore;
    private int time_HAfter;
    private int time_MAfter;
    void Start()
    {
        // Starting from 0:00 makes the first frame move the cat unless the game time is exactly
        // 0:00.
        time_HAfter = 0;
        time_MAfter = 0;
    }
    void Update()
    {
        time_HBefore = DayTimeWeek.GetTime_H();
        time_MBefore = DayTimeWeek.GetTime_M();
        if (time_HBefore != time_HAfter || time_MBefore != time_MAfter)
        {
            // Postions must not be empty or the index throws.
            transform.position = Postions[Random.Range(0, Postions.Length)].position;
            // The rotation adds to the current turn, so it is relative and random.
            transform.GetChild(0).Rotate(new Vector3(0, Random.Range(0, 360), 0));
            time_HAfter = time_HBefore;
            time_MAfter = time_MBefore;
        }
    }
}
