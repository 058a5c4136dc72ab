using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void Settings_SoundOffSilencesEverySoundCallAndThePanelSlides()
    {
        GameObject panel = Go("Setting", Root);
        panel.AddComponent<RectTransform>().anchoredPosition = new Vector2(-50, 7);
        Setting setting = panel.AddComponent<Setting>();
        setting.SettingOpenBtn = Go("Open", panel);
        setting.SettingCloseBtn = Go("Close", panel);
        setting.ThanksPanel = Go("Thanks", panel);
        setting.ThanksPanel.SetActive(false);
        setting.OpenAudio = Go("AudioOn", panel);
        setting.CloseAudio = Go("AudioOff", panel);
        Text version = Make<Text>("Version", panel);
        version.gameObject.AddComponent<Version>();
        AudioSource speaker = Make<AudioSource>("Speaker", Root);
        AudioClip clip = new AudioClip();
        ExpressPoint point = Make<ExpressPoint>("ExpressPoint", Root);
        point.gameObject.AddComponent<AudioSource>();
        point.ExpressModel = Host.Prefab(new GameObject("Express"));
        Express package = point.ExpressModel.AddComponent<Express>();
        package.Name = Make<Text>("Name", point.ExpressModel);
        package.ConsumeText = Make<Text>("Consume", point.ExpressModel);
        package.PropertyText = Make<Text>("Property", point.ExpressModel);
        Play();
        Assert.Equal("1.0 Evrivo", version.text);
        Assert.Equal(1, Pref(Setting.IfAudio));
        Assert.True(setting.OpenAudio.activeSelf && !setting.CloseAudio.activeSelf);

        setting.ChangeAudiosStatus();
        Assert.Equal(0, Pref(Setting.IfAudio));
        AudioControll.PlayAudioWithClip(speaker.gameObject, clip);
        AudioControll.PlayAudioNormal(speaker.gameObject);
        AudioControll.PlayAudioWithClips(speaker.gameObject, new[] { clip });
        Money.SetMoney(10);
        PlayerPrefs.SetString(ExpressPoint.ReturnExpressKey(ExpressPoint.ExpressDate, ExpressPoint.IndexAddOne()), "1-1-1");
        point.ShowExpress();
        Assert.NotNull(point.GetComponentInChildren<Express>());
        Assert.False(speaker.isPlaying || Money.GetComponent<AudioSource>().isPlaying || point.GetComponent<AudioSource>().isPlaying);
        setting.ChangeAudiosStatus();
        AudioControll.PlayAudioWithClip(speaker.gameObject, clip);
        Assert.True(speaker.isPlaying);
        Assert.Same(clip, speaker.clip);

        setting.OpenSetting();
        Host.RunSeconds(2);
        Assert.Equal(-130, panel.GetComponent<RectTransform>().anchoredPosition.x, 1);
        Assert.Equal(7, panel.GetComponent<RectTransform>().anchoredPosition.y);
        Assert.True(setting.SettingCloseBtn.activeSelf && !setting.SettingOpenBtn.activeSelf);
        setting.CloseSetting();
        Host.RunSeconds(2);
        Assert.Equal(-50, panel.GetComponent<RectTransform>().anchoredPosition.x, 1);
        setting.OpenThanksPanel();
        Assert.True(setting.ThanksPanel.activeSelf);

        PlayerPrefs.SetInt(Setting.IfAudio, 0);
        GameObject again = Go("Setting2", Root);
        again.AddComponent<RectTransform>();
        Setting reloaded = again.AddComponent<Setting>();
        reloaded.OpenAudio = Go("On", Root);
        reloaded.CloseAudio = Go("Off", Root);
        Host.RunFrame();
        Assert.False(Setting.ifAudio);
    }

    [Fact]
    public void Panels_ASpreadPanelGrowsAndFoldsOnAClickOffTheUiThenDeactivates()
    {
        ShowVerticalLayOut menu = Make<ShowVerticalLayOut>("Menu", Root);
        menu.ifSpread = true;
        menu.transform.localScale = new Vector3(0, 0, 0);
        CloseBtn close = Make<CloseBtn>("CloseBtn", menu.gameObject);
        close.gameObject.AddComponent<AudioSource>();
        close.CloseClip = new AudioClip();
        close.VerticleObject = menu.gameObject;
        menu.SonBtn = new[] { close.gameObject };
        Play();
        Host.RunSeconds(1);
        Assert.True(menu.transform.localScale.x > 0.95f);
        Assert.False(CameraMotion.enabled);
        Host.MouseHeld = true;
        Host.PointerOverUI = true;
        Host.RunFrame();
        Assert.True(menu.ifSpread);
        Host.PointerOverUI = false;
        Host.RunFrame();
        Host.MouseHeld = false;
        Assert.False(menu.ifSpread);
        Host.RunSeconds(1);
        Assert.True(CameraMotion.enabled);
        Assert.False(menu.gameObject.activeSelf);
        Assert.Equal(0, menu.transform.localScale.x);

        menu.gameObject.SetActive(true);
        menu.ifSpread = true;
        Host.RunSeconds(1);
        close.CloseForVerticle();
        Assert.False(menu.ifSpread);
        Assert.True(close.GetComponent<AudioSource>().isPlaying);
        Host.RunSeconds(1);
        Assert.False(menu.gameObject.activeSelf);
    }

    [Fact]
    public void Panels_CloseButtonsTipsAndSwitches()
    {
        CloseBtn close = Make<CloseBtn>("CloseBtn", Root);
        close.InactiveObject = Go("Panel", Root);
        close.DestroyObject = Go("Popup", Root);
        ActiveOneGo open = Make<ActiveOneGo>("OpenBtn", Root);
        open.Go = Go("Hidden", Root);
        open.Go.SetActive(false);
        GameObject tipCanvas = Host.Prefab(new GameObject("TipCanvas"));
        tipCanvas.tag = "Tip";
        Make<Text>("Content", tipCanvas);
        Tip tip = Make<Tip>("TipBtn", Root);
        tip.TipCanvas = tipCanvas;
        tip.TipContent = "多休息";
        ChangeGoAnimation change = Make<ChangeGoAnimation>("Change", Root);
        change.GO = Make<Animator>("Model", Root).gameObject;
        change.animator = new RuntimeAnimatorController();
        Text progress = Make<Text>(ShowProgressInUpdateWithPlayerPrefs.PaintProgress, Root);
        progress.gameObject.AddComponent<ShowProgressInUpdateWithPlayerPrefs>();
        PlayerPrefs.SetInt(ShowProgressInUpdateWithPlayerPrefs.PaintProgress, 40);
        Play();
        close.CloseForInactive();
        GameObject popup = close.DestroyObject;
        close.CloseForDestroy();
        open.Open();
        tip.OpenTip();
        change.Change();
        Host.RunFrame();
        Assert.False(close.InactiveObject.activeSelf);
        Assert.True(popup == null);
        Assert.True(open.Go.activeSelf);
        Assert.Equal("40%", progress.text);
        Assert.Same(change.animator, change.GO.GetComponent<Animator>().runtimeAnimatorController);
        Assert.Equal("多休息", GameObject.FindGameObjectsWithTag("Tip").Single().transform.Find("Content").GetComponent<Text>().text);
    }

    [Fact]
    public void Effects_FlashesFadeAndAreRemoved()
    {
        GameObject start = Go("SceneFlash", Root);
        start.AddComponent<Image>().color = Color.white;
        start.AddComponent<FlashSceneStart>().Canvas = start;
        Play();
        GameObject flash = UnityEngine.Object.Instantiate(Flash);
        Image image = flash.GetComponent<Image>();
        image.color = Color.clear;
        float darkest = 0;
        for (int i = 0; i < 16; i++)
        {
            Host.RunFrame(0.05f);
            darkest = Math.Max(darkest, image.color.a);
        }
        Assert.True(darkest > 0.97f);
        Assert.False(flash.activeSelf);
        Assert.Equal(Color.clear, image.color);
        Assert.True(start.GetComponent<Image>().color.a < 0.3f);
        Host.RunSeconds(1.5f);
        Assert.True(start == null);
        Assert.True(flash == null);
    }

    [Fact]
    public void Effects_DiceRollForASecondAndTheSearchShowsTheMatchingResult()
    {
        RollDice dice = Make<RollDice>("Dice", Root);
        dice.Num1 = Make<Text>("Num1", Root);
        dice.Num2 = Make<Text>("Num2", Root);
        BaiduResultText search = Make<BaiduResultText>("Search", Root);
        search.Keywords = Go("Keywords", Root);
        Make<Text>("A", search.Keywords).text = "游戏";
        Make<Text>("B", search.Keywords).text = "工作";
        search.Results = Go("Results", Root);
        Text resultA = Make<Text>("A", search.Results);
        Text resultB = Make<Text>("B", search.Results);
        search.ResultsPage = Go("ResultsPage", Root);
        search.ResultsPage.SetActive(false);
        search.SearchText = Make<Text>("SearchText", Root);
        Play();
        dice.Ifstart = true;
        Host.RunSeconds(0.5f);
        Assert.True(dice.Ifstart);
        Assert.InRange(int.Parse(dice.Num1.text), 1, 6);
        Host.RunSeconds(0.6f);
        Assert.False(dice.Ifstart);
        string shown = dice.Num1.text + dice.Num2.text;
        Host.RunSeconds(1);
        Assert.Equal(shown, dice.Num1.text + dice.Num2.text);

        search.SearchText.text = "工作";
        search.Search();
        Assert.Equal(0.8f, resultB.transform.localScale.x);
        Assert.Equal(0, resultA.transform.localScale.x);
        Assert.True(search.ResultsPage.activeSelf);
    }

    [Fact]
    public void World_DraggingPansTheCameraWithinItsBounds()
    {
        Play();
        CameraMotion.transform.position = new Vector3(0, 10, 0);
        Host.MouseHeld = true;
        Host.Axes["Mouse X"] = 2;
        Host.Axes["Mouse Y"] = 1;
        Host.RunFrame();
        Assert.Equal(new Vector3(-2, 9, -1), CameraMotion.transform.position);
        CameraMotion.transform.position = new Vector3(200, 10, -300);
        Host.MouseHeld = false;
        Host.RunFrame();
        Assert.Equal(new Vector3(160, 10, -100), CameraMotion.transform.position);
        Host.Touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(1, 0) } };
        Host.RunFrame();
        Assert.Equal(155, CameraMotion.transform.position.x);
    }

    [Fact]
    public void World_TheCatMovesWithTheMinuteAndTheCarrotStaysOnlyInTheFirstWeek()
    {
        Cat cat = Make<Cat>("Cat", Root);
        Go("Model", cat.gameObject);
        cat.Postions = new[] { Go("P1", Root).transform, Go("P2", Root).transform };
        cat.Postions[0].position = new Vector3(1, 0, 1);
        cat.Postions[1].position = new Vector3(5, 0, 5);
        cat.transform.position = new Vector3(9, 9, 9);
        Carrot carrot = Make<Carrot>("Carrot", Root);
        Play();
        Host.RunFrame();
        Assert.Contains(cat.transform.position, cat.Postions.Select(p => p.position));
        Assert.True(carrot != null);

        cat.transform.position = new Vector3(9, 9, 9);
        Host.RunFrame();
        Assert.Equal(new Vector3(9, 9, 9), cat.transform.position);
        Time.SetTime(0, 1);
        Host.RunFrame();
        Assert.Contains(cat.transform.position, cat.Postions.Select(p => p.position));

        PlayerPrefs.SetInt(DayTimeWeek.Day, 8);
        Carrot late = Make<Carrot>("Carrot2", Root);
        Host.RunFrame();
        Host.RunFrame();
        Assert.True(late == null);
    }

    static float Angle(Quaternion a, Quaternion b)
    {
        float dot = Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
        return (float)(2 * Math.Acos(Math.Min(1, dot)) * 180 / Math.PI);
    }

    [Fact]
    public void World_SunLightAndLampsFollowTheHourAndMinute()
    {
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 12);
        PlayerPrefs.SetInt(DayTimeWeek.Time_M, 30);
        SunLight sun = Make<SunLight>("Sun", Root);
        Light light = sun.gameObject.AddComponent<Light>();
        sun.IfNeedSunLight = true;
        GameObject lamp = Go("Lamp", Root);
        sun.Lamplights = new[] { lamp };
        Play();
        Host.RunSeconds(4);
        Assert.True(Angle(Quaternion.Euler(15 * 12.5f + 270, 90, 90), sun.transform.rotation) < 0.5f);
        Assert.Equal(230 / 255f, light.color.r, 2);
        Assert.Equal(0.642f - 0.041f * 0.5f, RenderSettings.ambientLight.g, 2);
        Assert.False(lamp.activeSelf);

        Time.SetTime(6, 30);
        Host.RunFrame();
        Assert.True(lamp.activeSelf);
    }

    [Fact]
    public void World_TownspeopleStandWhereTheirScheduleSaysAndVanishOffHours()
    {
        GameObject[] Set(string name)
        {
            return new[] { Go(name + "1", Root), Go(name + "2", Root) };
        }
        PeopleAi person = Make<PeopleAi>("Person", Root);
        person.gameObject.AddComponent<Animator>();
        Go("Model", person.gameObject);
        person.Postion = Set("Pos");
        person.Postion[1].transform.position = new Vector3(3, 0, 3);
        person.controller = new[] { null, new RuntimeAnimatorController() };
        person.TimeForBehaviorStart = new[] { 9, 22 };
        person.TimeForBehaviorEnd = new[] { 17, 6 };
        person.GoShowForEvent = Set("Show");
        person.GoNotShowForEvent = Set("Hide");
        person.NameCanvas = Set("Name");
        Time.AiPeople = new[] { person.gameObject };
        PeopleAi shopkeeper = Make<PeopleAi>("Shopkeeper", Root);
        Go("Model", shopkeeper.gameObject);
        shopkeeper.TimeNotShow = new[] { "星期一/9/12" };
        Play();
        Assert.Equal(person.Postion[0].transform.position, person.transform.position);
        Assert.Equal(new[] { true, false, false, true }, new[] { person.GoShowForEvent[0], person.GoShowForEvent[1], person.GoNotShowForEvent[0], person.GoNotShowForEvent[1] }.Select(g => g.activeSelf).ToArray());
        Assert.False(shopkeeper.transform.GetChild(0).gameObject.activeSelf);

        Time.SetTime(13, 0);
        Assert.Equal(new Vector3(3, 0, 3), person.transform.position);
        Assert.Same(person.controller[1], person.GetComponent<Animator>().runtimeAnimatorController);
        Assert.True(person.NameCanvas[1].activeSelf && !person.NameCanvas[0].activeSelf);
        shopkeeper.ShowAi();
        Assert.True(shopkeeper.transform.GetChild(0).gameObject.activeSelf);
    }
}
