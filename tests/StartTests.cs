/*
 * Drives start-up and the reward-ad button. The Prepare scene opens, with its objects built on
 * load, and is checked for SDK start, the opening video and the hand-off to the last saved scene.
 * The ad button is built in the home scene and checked for visibility and payout against the SDK
 * double's ready state and a daily count kept in PlayerPrefs.
 */
using System;
using Together;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartUp_PlaysTheVideoOnTheFirstVisitThenLoadsTheSavedScene()
    {
        VideoPlayer video = null;
        // The handler builds the Prepare object inactive, so the video is assigned before Prepare
        // starts. It stays subscribed, so the second visit builds a new one and replaces video.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Prepare") return;
            GameObject go = new GameObject("Prepare");
            go.SetActive(false);
            video = go.AddComponent<VideoPlayer>();
            go.AddComponent<Prepare>().StartVideo = video;
            go.SetActive(true);
        };
        Host.OpenScene("Prepare");
        Assert.Equal("YOUR_TGSDK_APP_ID", TGSDK.AppId);
        Assert.True(TGSDK.Preloaded);

        // At 2.9 seconds the video still plays in Prepare. By 3.1 seconds the saved default scene,
        // BadHome, has loaded and been stored.
        Host.RunSeconds(2.9f);
        Assert.True(video.isPlaying);
        Assert.Equal("Prepare", SceneManager.GetActiveScene().name);
        Host.RunSeconds(0.2f);
        Assert.Equal(Home.BadHome, SceneManager.GetActiveScene().name);
        Assert.Equal(Home.BadHome, PlayerPrefs.GetString(Home.HomeModel));
        Assert.Equal(Home.BadHome, PlayerPrefs.GetString(Prepare.LastGameScene));

        PlayerPrefs.SetString(Prepare.LastGameScene, "Studio");
        // On a return visit with a saved last scene, the video is skipped and that scene loads on
        // the next frame.
        Host.OpenScene("Prepare");
        Host.RunFrame();
        Assert.False(video.isPlaying);
        Assert.Equal("Studio", SceneManager.GetActiveScene().name);
    }

    AdvertiseMent AdButton()
    {
        AdvertiseMent ad = Make<AdvertiseMent>("ADBtn", Root);
        ad.money = Money;
        // Half scale matches neither outcome, so a scale of 0 or 1 shows the button has decided.
        ad.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        return ad;
    }

    [Fact]
    public void RewardAd_ShowsOnlyWithAnAdReadyAndPaysOneHundredPerAd()
    {
        AdvertiseMent ad = AdButton();
        Play();
        Host.RunSeconds(3);
        Assert.Equal(0, ad.transform.localScale.x);
        ad.ShowRewardAD();
        Assert.Equal(0, MoneyProperty.GetMoney());
        Assert.Equal(0, Pref(AdvertiseMent.ADCount));

        // After an ad is readied, a fresh button is built. It shows after about three seconds and
        // pays 100 per ad shown.
        TGSDK.ReadyAd(true);
        ad = AdButton();
        Host.RunSeconds(3.1f);
        Assert.Equal(1, ad.transform.localScale.x);
        ad.ShowRewardAD();
        Assert.Equal(1, TGSDK.AdsShown);
        Assert.Equal(100, MoneyProperty.GetMoney());
        Assert.Equal(1, Pref(AdvertiseMent.ADCount));
    }

    [Fact]
    public void RewardAd_IsHiddenAtFifteenToday_AndTheCountResetsOnANewDay()
    {
        TGSDK.ReadyAd(true);
        PlayerPrefs.SetInt(AdvertiseMent.ADDay, DateTime.Now.Day);
        // Fifteen ads already shown today keeps the button hidden.
        PlayerPrefs.SetInt(AdvertiseMent.ADCount, 15);
        AdvertiseMent ad = AdButton();
        Play();
        Host.RunSeconds(3);
        Assert.Equal(0, ad.transform.localScale.x);

        // Day % 28 + 1 is never today's day: 28 gives 1 and 31 gives 4, so the result is always a
        // valid day from 1 to 28.
        PlayerPrefs.SetInt(AdvertiseMent.ADDay, DateTime.Now.Day % 28 + 1);
        // No frame runs, so the count resets to 0 and the saved day becomes today as the button is
        // created.
        AdButton();
        Assert.Equal(0, Pref(AdvertiseMent.ADCount));
        Assert.Equal(DateTime.Now.Day, Pref(AdvertiseMent.ADDay));
    }
}
