/*
 * Runs the game's scripts on the stub host without the engine. After resetting the host and the ad
 * SDK, it hooks sceneLoaded so that loading "Prepare" or a home scene builds that scene's objects,
 * then opens "Prepare". It runs 0.1-second frames until another scene is active or 100 frames have
 * passed, then prints the Text components that BuildHome stored in static fields.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Plays the engine's part: builds the first scene, runs frames, and builds the home scene's core
/// objects when the game loads it, then prints what they show.
/// </summary>
public static class Program
{
    /// <summary>
    /// Filled only by BuildHome, but read by Main, so a home scene must have loaded before the
    /// frame loop ends.
    /// </summary>
    static Text dayText, timeText, weekText, moneyText, rentText, rentTimeText, chamText, actionText, healthyText, cleanText;

    public static void Main()
    {
        Host.Reset();
        Together.TGSDK.Reset();
        // Subscribed before OpenScene, so the first load already reaches this handler.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Prepare") BuildPrepare();
            else if (scene.name == Home.BadHome || scene.name == Home.GoodHome) BuildHome();
        };
        Host.OpenScene("Prepare");
        int frames = 0;
        // Afterwards frames holds the number of frames run. If the switch happens during frame 25,
        // the next check fails on the name before frames++ runs, so frames stays 25 and prints as
        // 2.5 s.
        while (SceneManager.GetActiveScene().name == "Prepare" && frames++ < 100)
        {
            Host.RunFrame(0.1f);
        }
        // The home scene is built at the end of the frame that switched to it, so this extra frame
        // runs its scripts' Start and Update before the texts are read.
        Host.RunFrame(0.1f);
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name + " (after " + frames / 10f + " s)");
        Console.WriteLine("date: " + dayText.text + "  time: " + timeText.text + "  week: " + weekText.text);
        Console.WriteLine("money: " + moneyText.text + "  rent: " + rentText.text + " due " + rentTimeText.text);
        Console.WriteLine("charm: " + chamText.text + "  action: " + actionText.text + "  healthy: " + healthyText.text + "  clean: " + cleanText.text);
    }

    static T Make<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    static void BuildPrepare()
    {
        GameObject root = new GameObject("Prepare");
        // Kept inactive while Prepare is added, so StartVideo is already set when the next
        // SetActive wakes the script.
        root.SetActive(false);
        root.AddComponent<Prepare>().StartVideo = root.AddComponent<VideoPlayer>();
        root.SetActive(true);
        Console.WriteLine("scene: Prepare  ad SDK initialised: " + (Together.TGSDK.AppId != null) + "  preloaded: " + Together.TGSDK.Preloaded);
    }

    static void BuildHome()
    {
        // Stays inactive until every reference below is wired, so SetActive(true) at the end wakes
        // the three scripts with their fields filled.
        GameObject root = new GameObject("Canvas");
        root.SetActive(false);
        // Host.Prefab takes these trees out of the scene, so CautionCanvas and GameOver neither
        // wake nor update here.
        GameObject caution = Host.Prefab(new GameObject("CautionCanvas"));
        Make<CautionCanvas>("Caution", caution.transform).cautionCanvas = caution;
        Make<Text>("Text", caution.transform.GetChild(0));
        GameObject gameOver = Host.Prefab(new GameObject("GameOver"));
        gameOver.AddComponent<GameOver>();

        MoneyProperty money = Make<MoneyProperty>("Money", root.transform);
        // Each chained assignment both wires the component and keeps the Text for Main's printout.
        money.MoneyText = moneyText = Make<Text>("MoneyText", money.transform);
        money.RentText = rentText = Make<Text>("RentText", money.transform);
        money.RentTimeText = rentTimeText = Make<Text>("RentTimeText", money.transform);
        money.Caution = caution;
        money.GameOverGo = gameOver;

        Property property = Make<Property>("Property", root.transform);
        property.ChamText = chamText = Make<Text>("ChamText", property.transform);
        property.ActionText = actionText = Make<Text>("ActionText", property.transform);
        property.HealthyText = healthyText = Make<Text>("HealthyText", property.transform);
        property.CleanText = cleanText = Make<Text>("CleanText", property.transform);
        property.CautionCanvas_Go = caution;
        property.GameOverGo = gameOver;

        DayTimeWeek time = Make<DayTimeWeek>("DayTimeWeek", root.transform);
        time.DayText = dayText = Make<Text>("DayText", time.transform);
        time.TimeText = timeText = Make<Text>("TimeText", time.transform);
        time.WeekText = weekText = Make<Text>("WeekText", time.transform);
        time.property = property;
        time.Money = money;
        time.RentTimeText = rentTimeText;
        time.CautionCanvas_Go = caution;
        root.SetActive(true);
    }
}
