/*
 * Follows the in-game clock each frame: it turns the sun towards an angle set by the hour, sets
 * the sun and ambient brightness, and switches every lamp on at night. Targets are approached with
 * Lerp at five times the frame time, so changes ease in rather than jump.
 */
using UnityEngine;

public class SunLight : MonoBehaviour
{

    public GameObject[] Lamplights;
    public bool IfNeedSunLight;
    private Light sunlight;

    // Start is called before the first frame update
    void Start()
    {
        sunlight = GetComponent<Light>();
        // With the sun turned off, ambient light and lamps still follow the clock in Update.
        if (!IfNeedSunLight)
        {
            GetComponent<Light>().enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        float sunBrightness = 0;
        float ambientBrightness = 0;
        // Hours plus minutes as a fraction.
        float time = DayTimeWeek.GetTime_H() + DayTimeWeek.GetTime_M() / 60f;
        // The x angle advances 15 degrees per hour: 270 at midnight, 360 at 6 and 450 (that is,
        // 90, overhead) at noon.
        Vector3 target = new Vector3(15F * time + 270, 90, 90);
        if (time >= 0 && time < 12)
        {
            // Sun brightness rises linearly from 0 at midnight to 240/255 at noon and falls back
            // after it; ambient goes from 0.15 to 0.642 and back.
            sunBrightness = 20 * time / 255f;
            ambientBrightness = 0.041f * time + 0.15f;
            // Lamps are lit from 0 to 6 and from 18 onwards.
            if (time >= 0 && time <= 6) {
                AllLampLight(true);
            }
            else
            {
                AllLampLight(false);
            }
        }
        else if (time >= 12 && time < 24)
        {
            sunBrightness = (240 - 20 * (time - 12)) / 255f;
            ambientBrightness = 0.642f - 0.041f * (time - 12);
            if (time >= 18 && time < 24)
            {
                AllLampLight(true);
            }
            else
            {
                AllLampLight(false);
            }
        }
        if (IfNeedSunLight)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(target), Time.deltaTime * 5);
            sunlight.color = Color.Lerp(sunlight.color, new Color(sunBrightness, sunBrightness, sunBrightness), Time.deltaTime * 5);
        }
        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, new Color(ambientBrightness, ambientBrightness, ambientBrightness), Time.deltaTime * 5);
    }

    private void AllLampLight(bool ifActive)
    {
        for (int i = 0; i < Lamplights.Length; i++)
        {
            Lamplights[i].SetActive(ifActive);
        }
    }
}
