/*
 * Life-sim scenarios in the home and studio scenes: shopping and parcel delivery, saved furniture,
 * moving house, relationship feelings, the studio's founding, hours and staff, and the new-player
 * tutorial. Each test wires the objects it needs under Root, sometimes through a helper, seeds
 * PlayerPrefs, and then calls Play. It then drives public methods and frames, and checks the saved
 * keys, object visibility and popups. Where a test destroys and rebuilds objects, it stands in for
 * a reload that reads the same save.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LifeTests : GameTest
{
    /// <summary>
    /// Set by Shop and read by Package, so Shop must run before Package is called.
    /// </summary>
    ExpressPoint point;

    /// <summary>
    /// Builds the delivery point with its chair and shirt objects, an Express package prefab, and a
    /// shop button with the given content and price. content picks what the parcel holds: the tests
    /// use 1 for the chair upgrade and 6 for the shirt. Calling it again replaces point, so Package
    /// then looks under the new point.
    /// </summary>
    TaoBao Shop(int content, int price)
    {
        point = Make<ExpressPoint>("ExpressPoint", Root);
        point.gameObject.AddComponent<AudioSource>();
        point.property = Property;
        point.time = Time;
        point.NormalChairGo = Go("NormalChair", Root);
        point.GoodChairGo = Go("GoodChair", Root);
        point.GoodChairGo.SetActive(false);
        point.ShirtGo = Go("Shirt", Root);
        point.ShirtGo.SetActive(false);
        // The clock is pointed at this delivery point, which is how a time change can make a
        // parcel appear.
        Time.ExpressPoint = point.gameObject;

        GameObject package = Host.Prefab(new GameObject("Express"));
        package.AddComponent<AudioSource>();
        Express express = package.AddComponent<Express>();
        express.Name = Make<Text>("Name", package);
        express.ConsumeText = Make<Text>("Consume", package);
        express.PropertyText = Make<Text>("Property", package);
        express.FlashAfterAcitve = Flash;
        express.Caution = Caution;
        express.ChatImageCanvas = Chat;
        express.Vertical = Make<ShowVerticalLayOut>("Menu", package);
        // The parcel's menu starts spread, so a test can see it collapse.
        express.Vertical.ifSpread = true;
        point.ExpressModel = package;

        TaoBao shop = Make<TaoBao>("Chair", Root);
        shop.gameObject.AddComponent<Button>();
        shop.gameObject.AddComponent<AudioSource>();
        shop.ExpressContent = content;
        shop.Price = price;
        shop.ChatText = new[] { "买到了" };
        shop.ChatImageCanvas = Chat;
        shop.BoughtBG = Host.Prefab(new GameObject("Bought"));
        shop.Time = Time;
        shop.money = Money;
        shop.FlashAfterAcitve = Flash;
        shop.Caution = Caution;
        return shop;
    }

    Express Package()
    {
        // Stays null until a delivery has spawned a package under the point.
        return point.GetComponentInChildren<Express>();
    }

    [Fact]
    public void Shop_APurchaseArrivesAtTenNextDayAndTakingItUpgradesTheHome()
    {
        // 500 less the price of 300 leaves the 200 checked after the purchase.
        PlayerPrefs.SetInt(MoneyProperty.Money, 500);
        TaoBao shop = Shop(1, 300);
        Play();
        shop.Purchase();
        Assert.Equal(200, MoneyProperty.GetMoney());
        // Buying also moves the clock, to 10:05.
        Assert.Equal("10:05", Time.TimeText.text);
        Assert.False(shop.GetComponent<Button>().enabled);
        Assert.Equal("Bought(Clone)", shop.transform.GetChild(0).name);
        Assert.Equal(CautionWord.PurchaseOK, Cautions().Single());
        // Delivery is recorded for the day after the purchase.
        Assert.Equal("1-1-2", PlayerPrefs.GetString("ExpressDateex1"));
        // The chat bubble appears only after a delay, so one second runs before it is read.
        Host.RunSeconds(1);
        Assert.Equal("我:买到了", Chats().Single());

        PlayerPrefs.SetInt(DayTimeWeek.Day, 2);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 9);
        PlayerPrefs.SetInt(DayTimeWeek.Time_M, 0);
        // From 9:00 on day 2, 50 minutes leaves the clock at 9:50 with no parcel. The further 10
        // minutes reach 10:00, the moment the parcel is expected.
        Time.SetTime(0, 50);
        Assert.Null(Package());
        Time.SetTime(0, 10);
        Express express = Package();
        Assert.True(point.GetComponent<AudioSource>().isPlaying);
        // The parcel's labels are filled on the following frame, not at spawn.
        Host.RunFrame();
        Assert.Equal("椅子", express.Name.text);
        Assert.Equal("消耗20m/10体", express.ConsumeText.text);
        Assert.Equal("降低5干净", express.PropertyText.text);

        // Taking costs what the labels show: 10 action and 5 clean bring 100 down to 90 and 95,
        // and 20 minutes move 10:00 to 10:20.
        express.TakeExpress();
        Assert.Equal(2, Pref(Chair.ChairModel));
        Assert.True(point.GoodChairGo.activeSelf);
        Assert.False(point.NormalChairGo.activeSelf);
        Assert.Equal(90, Pref(Property.Action));
        Assert.Equal(95, Pref(Property.Clean));
        Assert.Equal("10:20", Time.TimeText.text);
        Assert.False(PlayerPrefs.HasKey("ExpressDateex1") || PlayerPrefs.HasKey("ExpressContentex1"));
        Host.RunSeconds(3);
        // Unity's overloaded equality reports a destroyed object as null, which is how removal of
        // the parcel is checked.
        Assert.True(express == null);
    }

    [Fact]
    public void Shop_RefusedWhenPoorAndTakingRefusedWithoutEnergy_TheOrderWaitsAcrossLoads()
    {
        PlayerPrefs.SetInt(MoneyProperty.Money, 100);
        TaoBao shop = Shop(6, 300);
        Play();
        shop.Purchase();
        // With 100 against a price of 300, the order is refused: no order index is stored and the
        // button stays clickable.
        Assert.Equal(CautionWord.NotEnoughMoney, Cautions().Single());
        Assert.Equal(0, Pref(ExpressPoint.ExpressIndex));
        Assert.True(shop.GetComponent<Button>().enabled);

        PlayerPrefs.SetInt(MoneyProperty.Money, 400);
        shop.Purchase();
        // Before the rebuild, the save's date jumps to month 12 day 30 and action drops to 2, so
        // the reloaded parcel can be taken only after action is raised.
        PlayerPrefs.SetInt(DayTimeWeek.Month, 12);
        PlayerPrefs.SetInt(DayTimeWeek.Day, 30);
        PlayerPrefs.SetInt(Property.Action, 2);
        Object.Destroy(shop.gameObject);
        Object.Destroy(point.gameObject);
        // This frame carries out the destroys before new objects reuse the same names.
        Host.RunFrame();
        TaoBao again = Shop(6, 300);
        Host.RunFrame();
        // Two frames let the rebuilt shop and point read the saved pending order and spawn its
        // parcel.
        Host.RunFrame();
        Assert.False(again.GetComponent<Button>().enabled);
        Express express = Package();
        Assert.NotNull(express);

        express.TakeExpress();
        // Last is used because earlier popups from the first purchases may still be open.
        Assert.Equal(CautionWord.NotEnoughAction, Cautions().Last());
        Assert.Equal(0, Pref(ObjectForCham.CoolShirt));
        PlayerPrefs.SetInt(Property.Action, 50);
        express.TakeExpress();
        Assert.True(point.ShirtGo.activeSelf);
        // Taking the shirt sets both the basic and the current charm to 34.
        Assert.Equal(34, Pref(Property.BasicCham));
        Assert.Equal(34, Pref(Property.Cham));
    }

    [Fact]
    public void Home_ShowsTheSavedFurnitureOutfitAndVehicles()
    {
        Bed bed = Make<Bed>("Bed", Root);
        bed.BadBed = Go("BadBed", Root);
        bed.GoodBed = Go("GoodBed", Root);
        Chair chair = Make<Chair>("Chair", Root);
        chair.NormalChairGo = Go("NormalChair", Root);
        chair.GoodChairGo = Go("GoodChair", Root);
        Computer computer = Make<Computer>("Computer", Root);
        computer.LowComputer = Go("Low", Root);
        computer.MidComputer = Go("Mid", Root);
        computer.HighComputer = Go("High", Root);
        // With an empty save, this first part checks the defaults: the plain bed and chair, the
        // low computer, and the starting skill values.
        Play();
        Assert.True(bed.BadBed.activeSelf && !bed.GoodBed.activeSelf && chair.NormalChairGo.activeSelf && !chair.GoodChairGo.activeSelf);
        Assert.True(computer.LowComputer.activeSelf && !computer.MidComputer.activeSelf && !computer.HighComputer.activeSelf);
        Assert.Equal(new[] { 1, 0, 1, 20, 1500 }, new[] { Pref(Bed.BedModel), Pref(Bed.BedHealth), Pref(Chair.ChairModel), Pref(Develop.Coding), Pref(Develop.MaxPlan) });

        PlayerPrefs.SetInt(Bed.BedModel, 2);
        PlayerPrefs.SetInt(Computer.ComputerModel, 3);
        PlayerPrefs.SetInt(ObjectForCham.Ring, 1);
        PlayerPrefs.SetInt(Vehicle.BikeModel, 1);
        PlayerPrefs.SetInt(Develop.Originality, 80);
        // Root is already active, so components added from here on start during the next frame
        // without another Play.
        Bed good = Make<Bed>("Bed2", Root);
        good.BadBed = Go("BadBed", Root);
        good.GoodBed = Go("GoodBed", Root);
        ObjectForCham outfit = Make<ObjectForCham>("Outfit", Root);
        GameObject[] items = { outfit.RingGo = Go("Ring", Root), outfit.HatGo = Go("Hat", Root), outfit.CoolShirtGo = Go("Shirt", Root), outfit.CoolKuziGo = Go("Kuzi", Root), outfit.CoolShoeGo = Go("Shoe", Root) };
        Vehicle vehicle = Make<Vehicle>("Vehicle", Root);
        vehicle.BikeGo = Go("Bike", Root);
        vehicle.ElectroCarGo = Go("ElectroCar", Root);
        GameObject page = Go("ComputerPage", Root);
        // The page stays inactive through that frame and is switched on only afterwards, so its
        // enable-time refresh reads the save the frame left behind.
        page.SetActive(false);
        MyComputerText texts = page.AddComponent<MyComputerText>();
        // All four skill labels share one Text, so only its final content is checked.
        texts.CodingText = texts.ArtText = texts.MusicText = texts.PlanText = Make<Text>("Skill", page);
        texts.OriginalityText = Make<Text>("Originality", page);
        texts.HairText = Make<Text>("Hair", page);
        texts.LowComputerIntro = Go("LowIntro", page);
        texts.MidComputerIntro = Go("MidIntro", page);
        texts.HighComputerIntro = Go("HighIntro", page);
        Host.RunFrame();
        page.SetActive(true);
        Assert.True(!good.BadBed.activeSelf && good.GoodBed.activeSelf);
        // A good bed also rewrites the saved bed health to GoodBedHealth.
        Assert.Equal(Bed.GoodBedHealth, Pref(Bed.BedHealth));
        // Only the ring is saved, so it alone of the five outfit items is shown.
        Assert.Equal(new[] { true, false, false, false, false }, items.Select(i => i.activeSelf).ToArray());
        Assert.True(vehicle.BikeGo.activeSelf && !vehicle.ElectroCarGo.activeSelf);
        Assert.Equal("20", texts.CodingText.text);
        Assert.Equal("80%", texts.OriginalityText.text);
        Assert.True(texts.HighComputerIntro.activeSelf && !texts.LowComputerIntro.activeSelf);
    }

    [Fact]
    public void MoveHouse_TheAgentChargesTheRentAndMovesToTheGoodHome()
    {
        PlayerPrefs.SetInt(MoneyProperty.Money, 1500);
        Agent agent = Make<Agent>("Agent", Root);
        agent.ChatImageCanvas = Chat;
        agent.Money = Money;
        agent.CautionCanvas_Go = Caution;
        agent.VerticalLayOut_ContactAgent = Make<ShowVerticalLayOut>("ContactAgent", Root).gameObject;
        Play();
        // The agent greets as soon as the scene starts, before any button is pressed.
        Assert.StartsWith("中介:啊~您好~需要换房子吗？", Chats().Single());
        agent.ChangeHouse();
        // 1500 is refused and left untouched. From 2500 the move leaves 500, so it costs 2000.
        Assert.Equal(CautionWord.NotEnoughMoney, Cautions().Single());
        Assert.Equal(1500, MoneyProperty.GetMoney());

        PlayerPrefs.SetInt(MoneyProperty.Money, 2500);
        agent.ChangeHouse();
        Assert.Equal(500, MoneyProperty.GetMoney());
        Assert.Equal(Home.GoodHome, Home.GetActiveHome());
        Assert.Equal(MoneyProperty.NextRent, Pref(MoneyProperty.Rent));
        Assert.Equal("1-2-1", PlayerPrefs.GetString(MoneyProperty.RentDay));
        // Moving also resets the bed and development health values to 1 and 4.
        Assert.Equal(new[] { 1, 4 }, new[] { Pref(Bed.BedHealth), Pref(Develop.DevHealth) });
        Host.RunFrame();
        // The home model changes at once, but the scene itself loads one frame later.
        Assert.Equal(Home.GoodHome, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Relationships_FeelingFloorsAtZeroSendingAGirlfriendAwayAndReachesGoodAtHundred()
    {
        GameObject awei = Go(Feeling.Feeling_AWei, Root);
        Text feelingText = Make<Text>("FeelingText", Root);
        feelingText.gameObject.AddComponent<Feeling>().Feeling_Person = awei;
        Play();
        // Set adds to the stored feeling: 60 and then 40 make 100, which turns the status to
        // FeelingGood.
        Feeling.Set(Feeling.Feeling_AWei, 60);
        // The label refreshes during a frame, not inside Set.
        Host.RunFrame();
        Assert.Equal("60", feelingText.text);
        Feeling.Set(Feeling.Feeling_AWei, 40);
        Assert.Equal(Feeling.FeelingGood, Pref(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_AWei)));

        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_You), Feeling.InHome);
        PlayerPrefs.SetInt(Feeling.IfHaveGirl, 1);
        Feeling.Set(Feeling.Feeling_You, 150);
        // A partner already at home keeps the InHome status when the feeling rises.
        Assert.Equal(Feeling.InHome, Pref(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_You)));
        // 150 minus 200 would be -50, but the value floors at 0. The partner then leaves home and
        // the girlfriend flag clears.
        Feeling.Set(Feeling.Feeling_You, -200);
        Assert.Equal(0, Pref(Feeling.Feeling_You));
        Assert.Equal(Feeling.LeaveHome, Pref(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_You)));
        Assert.Equal(0, Pref(Feeling.IfHaveGirl));
    }

    FeelingPeopleShowTakeHome TakeHomeButton(string owner)
    {
        ShowVerticalLayOut menu = Make<ShowVerticalLayOut>(owner + "Menu", Root);
        menu.ifSpread = true;
        FeelingPeopleShowTakeHome button = Make<FeelingPeopleShowTakeHome>("TakeHome", menu.gameObject);
        button.Owner = owner;
        button.CautionCanvas_Go = Caution;
        button.FlashAfterAcitve = Flash;
        return button;
    }

    [Fact]
    public void Relationships_TakeHomeNeedsTheGoodHomeAndNoGirlfriendThereExceptForTheCat()
    {
        PlayerPrefs.SetString(Home.HomeModel, Home.BadHome);
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_MeiQi), Feeling.FeelingGood);
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_You), Feeling.FeelingGood);
        FeelingPeopleShowTakeHome meiqi = TakeHomeButton(Feeling.Feeling_MeiQi);
        FeelingPeopleShowTakeHome you = TakeHomeButton(Feeling.Feeling_You);
        FeelingPeopleShowTakeHome cat = TakeHomeButton(Feeling.Feeling_Cat);
        Play();
        // A scale of 1 shows the button for someone whose status is FeelingGood. The cat has no
        // saved status and gets a scale of 0.
        Assert.Equal(1, meiqi.transform.localScale.x);
        Assert.Equal(0, cat.transform.localScale.x);
        meiqi.TakeHome();
        Assert.Equal(CautionWord.NeedNewHome, Cautions().Single());

        PlayerPrefs.SetString(Home.HomeModel, Home.GoodHome);
        meiqi.TakeHome();
        Assert.Equal(Feeling.InHome, Pref(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_MeiQi)));
        Assert.Equal(1, Pref(Feeling.IfHaveGirl));
        Assert.False(meiqi.GetComponentInParent<ShowVerticalLayOut>().ifSpread);
        // With a girlfriend already at home, a second one is refused.
        you.TakeHome();
        Assert.Equal(CautionWord.CantTakeHome, Cautions().Last());
        // Toggling the object re-runs its enable-time check, which now hides the button.
        you.gameObject.SetActive(false);
        you.gameObject.SetActive(true);
        Assert.Equal(0, you.transform.localScale.x);
        // The cat is let in even though a girlfriend is at home.
        cat.TakeHome();
        Assert.Equal(Feeling.InHome, Pref(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_Cat)));
    }

    [Fact]
    public void Relationships_GiftsNamesPeopleAndContactsFollowTheSave()
    {
        PlayerPrefs.SetInt("Flower", 3);
        PlayerPrefs.SetInt(Feeling.Feeling_AWei, 60);
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_HaiHua), Feeling.JustKnow);
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_You), Feeling.InHome);
        PlayerPrefs.SetString(RoomMateName.AweiName, "大名鼎鼎");
        Gift gift = Make<Gift>("Flower", Root);
        gift.Sender = Feeling.Feeling_MeiQi;
        gift.feelingAmount = 10;
        gift.Amount = Make<Text>("Amount", gift.gameObject);
        FeelingPaopleChangeCanvas names = Make<FeelingPaopleChangeCanvas>(Feeling.Feeling_HaiHua, Root);
        names.OldNameCanvas = Go("Old", names.gameObject);
        names.NewNameCanvas = Go("New", names.gameObject);
        names.NewNameCanvas.SetActive(false);
        PeopleShowInSceneWithFeeling you = Make<PeopleShowInSceneWithFeeling>("You", Root);
        you.Owner = Feeling.Feeling_You;
        you.FeelingStatusForShow = new[] { Feeling.InHome };
        GameObject youModel = Go("Model", you.gameObject);
        PeopleShowInSceneWithFeeling meiqi = Make<PeopleShowInSceneWithFeeling>("MeiQi", Root);
        meiqi.Owner = Feeling.Feeling_MeiQi;
        meiqi.FeelingStatusForShow = new[] { Feeling.InHome };
        GameObject meiqiModel = Go("Model", meiqi.gameObject);
        Mobile mobile = Make<Mobile>("Mobile", Root);
        mobile.Contact_Awei = Go("Contact", Root);
        mobile.Contact_Awei.SetActive(false);
        RoomMateName roommate = Make<RoomMateName>("RoomMate", Root);
        roommate.ifShowName = true;
        roommate.fontSize = 20;
        roommate.Name = Make<Text>("Name", Root);
        roommate.ChooseNameBtnText = Make<Text>("Choice", Root);
        roommate.ChooseNameBtnText.text = "小明";
        Play();
        // A second frame lets components that read other components' start-up results settle.
        Host.RunFrame();
        Assert.Equal("3", gift.Amount.text);
        // Gift adds its feelingAmount of 10 to its Sender, and DecreaseAmount takes one of the 3
        // flowers.
        gift.AddFeeing();
        gift.DecreaseAmount();
        Assert.Equal(10, Pref(Feeling.Feeling_MeiQi));
        Assert.Equal(2, Pref("Flower"));
        // The renamed layout shows for HaiHua at JustKnow status. The component finds its person
        // through the object name it was given.
        Assert.True(names.NewNameCanvas.activeSelf && !names.OldNameCanvas.activeSelf);
        Assert.True(youModel.activeInHierarchy);
        Assert.False(meiqiModel.activeInHierarchy);
        // MeiQi's model shows only after her status turns to InHome and a frame runs, so the check
        // happens every frame rather than only at start.
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_MeiQi), Feeling.InHome);
        Host.RunFrame();
        Assert.True(meiqiModel.activeInHierarchy);
        // With AWei's feeling saved at 60, his phone contact is expected to show.
        Assert.True(mobile.Contact_Awei.activeSelf);
        Assert.Equal("大名鼎鼎", roommate.Name.text);
        Assert.Equal(20, roommate.Name.fontSize);
        // SetName saves the text of the choice button as AWei's name.
        roommate.SetName();
        Assert.Equal("小明", PlayerPrefs.GetString(RoomMateName.AweiName));
    }

    [Fact]
    public void Relationships_ATopicButtonWorksOnceADay()
    {
        TopicChatBtn topic = Make<TopicChatBtn>("Topic", Root);
        topic.gameObject.AddComponent<Button>();
        topic.gameObject.AddComponent<Image>();
        topic.Owner = Feeling.Feeling_MeiQi;
        Play();
        topic.SetTime();
        topic.DisableBtn();
        // Toggling the object runs the enable-time check that compares the saved use day with the
        // current day.
        topic.gameObject.SetActive(false);
        topic.gameObject.SetActive(true);
        Assert.False(topic.GetComponent<Button>().enabled);
        Assert.Equal(Color.gray, topic.GetComponent<Image>().color);

        // Moving the save to day 2 makes the button usable again on its next enable.
        PlayerPrefs.SetInt(DayTimeWeek.Day, 2);
        topic.gameObject.SetActive(false);
        topic.gameObject.SetActive(true);
        Assert.True(topic.GetComponent<Button>().enabled);
        Assert.Equal(Color.white, topic.GetComponent<Image>().color);
    }

    Studio BuildStudio()
    {
        // InScene must run first: it keeps Root through the load of the Studio scene, and
        // everything below is then built inside that scene.
        InScene("Studio");
        Studio s = Make<Studio>("Studio", Root);
        s.Plants = Go("Plants", Root);
        s.Paints = Go("Paints", Root);
        s.JobDeskGo1 = Go("Desk1", Root);
        s.JobDeskGo2 = Go("Desk2", Root);
        s.JobDeskGo3 = Go("Desk3", Root);
        s.MeetingRoom = Go("Meeting", Root);
        s.DecorateMeetingRoomNameCanvas = Go("MeetingLabel", Root);
        s.DecorateJobDesk1NameCanvas = Go("Desk1Label", Root);
        s.DecorateJobDesk2NameCanvas = Go("Desk2Label", Root);
        s.DecorateJobDesk3NameCanvas = Go("Desk3Label", Root);
        s.DecoratePaintsNameCanvas = Go("PaintsLabel", Root);
        s.DecoratePlantsNameCanvas = Go("PlantsLabel", Root);
        s.Member1 = Go("Member1", Root);
        s.Member2 = Go("Member2", Root);
        s.Member3 = Go("Member3", Root);
        s.Member1Feeling = Make<Text>("Feeling1", Root);
        s.Member2Feeling = Make<Text>("Feeling2", Root);
        s.Member3Feeling = Make<Text>("Feeling3", Root);
        s.StudioBtn = Go("StudioBtn", Root);
        s.NewStudioCanvas = Go("NewStudio", Root);
        s.NewStudioCanvas.SetActive(false);
        s.TipCanvas = Go("Tip", Root);
        s.TipCanvas.SetActive(false);
        s.Rent = Make<Text>("Rent", Root);
        s.RentTime = Make<Text>("RentTime", Root);
        s.money = Money;
        s.CautionCanvas_Go = Caution;
        s.FlashAfterAcitve = Flash;
        s.NameInput = Make<InputField>("NameInput", Root);
        return s;
    }

    [Fact]
    public void Studio_ANewStudioIsNamedAndFoundedWithItsRent()
    {
        Studio studio = BuildStudio();
        Play();
        // With no saved studio, only the founding dialog shows, and the camera and studio button
        // stay off.
        Assert.True(studio.NewStudioCanvas.activeSelf);
        Assert.False(CameraMotion.enabled || studio.StudioBtn.activeSelf || studio.DecoratePlantsNameCanvas.activeSelf);
        studio.OpenStudioBtn();
        // An empty name is refused and the dialog stays open.
        Assert.Equal(CautionWord.NameCantNull, Cautions().Single());
        Assert.True(studio.NewStudioCanvas.activeSelf);

        studio.NameInput.text = "梦工厂";
        studio.OpenStudioBtn();
        // The founding writes the save at once. The frame lets the labels refresh.
        Host.RunFrame();
        Assert.Equal("梦工厂", PlayerPrefs.GetString(Studio.StudioName));
        Assert.Equal(1, Pref(Studio.StudioStatus));
        Assert.True(CameraMotion.enabled && studio.TipCanvas.activeSelf && !studio.NewStudioCanvas.activeSelf);
        // A new studio's rent is 10000.
        Assert.Equal("10000", studio.Rent.text);
        Assert.Equal("1年2月1日", studio.RentTime.text);
    }

    [Fact]
    public void Studio_ShowsTheSaveOpensNineToNineAndCloses()
    {
        PlayerPrefs.SetString(Home.HomeModel, Home.GoodHome);
        PlayerPrefs.SetInt(Studio.StudioStatus, 1);
        PlayerPrefs.SetInt(Studio.StudioPlants, 1);
        PlayerPrefs.SetInt(Studio.StudioJobDeskGo1, 1);
        // A member record holds slash-separated fields. Field 5, here 50, is the feeling shown on
        // the member's label.
        PlayerPrefs.SetString(Studio.StudioJobMember1, "高级程序员/15/5000/6/20000/50/0");
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 8);
        Studio studio = BuildStudio();
        Play();
        // Each bought decoration is shown with its name label hidden. Desk 2 is not bought, so its
        // label stays shown.
        Assert.Equal(new[] { true, false, true, false, false, true }, new[] { studio.Plants, studio.DecoratePlantsNameCanvas, studio.JobDeskGo1, studio.DecorateJobDesk1NameCanvas, studio.JobDeskGo2, studio.DecorateJobDesk2NameCanvas }.Select(g => g.activeSelf).ToArray());
        Assert.True(studio.Member1.activeSelf && !studio.Member2.activeSelf);
        Assert.Equal("50", studio.Member1Feeling.text);

        studio.EnterStudio();
        Host.RunFrame();
        // At 8 o'clock the studio is closed and entering raises NotInTime. From 9 it can be
        // entered.
        Assert.Equal(CautionWord.NotInTime, Cautions().Single());
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 9);
        studio.GoHome();
        Host.RunFrame();
        Assert.Equal(Home.GoodHome, SceneManager.GetActiveScene().name);
        studio.EnterStudio();
        Host.RunFrame();
        Assert.Equal("Studio", SceneManager.GetActiveScene().name);

        // CleanStudio deletes the studio's keys and sends the player back to the home scene.
        Studio.CleanStudio();
        Host.RunFrame();
        Assert.False(PlayerPrefs.HasKey(Studio.StudioStatus) || PlayerPrefs.HasKey(Studio.StudioJobMember1));
        Assert.Equal(Home.GoodHome, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Studio_ACandidatesLevelFollowsThePlayersSkill()
    {
        // High skill values make the generated candidate a senior one.
        foreach (string skill in new[] { Develop.Coding, Develop.Art, Develop.Plan }) PlayerPrefs.SetInt(skill, 5000);
        GameObject canvas = Go("InterviewCanvas", Root);
        StudioInterviewInfo Candidate()
        {
            StudioInterviewInfo info = Make<StudioInterviewInfo>("Candidate", canvas);
            // One Text stands in for all four numeric labels, since only the static InterviewInfo
            // string is checked.
            info.JobLevel = info.ProgressAbility = info.ScoreAbility = info.Price = Make<Text>("Info", info.gameObject);
            info.Feeling = Make<Text>("Feeling", info.gameObject);
            return info;
        }
        StudioInterviewInfo first = Candidate();
        Play();
        Assert.StartsWith("高级", StudioInterviewInfo.InterviewInfo);
        Assert.EndsWith("/100/0", StudioInterviewInfo.InterviewInfo);
        // The senior candidate's price falls somewhere between 17000 and 23000.
        Assert.InRange(StudioInterviewInfo.GetPrice(), 17000, 23000);

        foreach (string skill in new[] { Develop.Coding, Develop.Art, Develop.Plan }) PlayerPrefs.SetInt(skill, 0);
        Candidate();
        // Two frames let the new candidate start and the old one be destroyed, leaving one
        // candidate under the canvas.
        Host.RunFrame();
        Host.RunFrame();
        Assert.StartsWith("初级", StudioInterviewInfo.InterviewInfo);
        Assert.True(first == null);
        Assert.Equal(1, canvas.transform.childCount);
    }

    StudioMemberInfo MemberPage()
    {
        ShowVerticalLayOut menu = Make<ShowVerticalLayOut>("MemberMenu", Root);
        menu.ifSpread = true;
        StudioMemberInfo m = Make<StudioMemberInfo>("Member", menu.gameObject);
        m.Key = Studio.StudioJobMember1;
        // One Text serves all five info labels, and only the bonus label is checked.
        m.JobLevel = m.ProgressAbility = m.ScoreAbility = m.Feeling = m.Price = Make<Text>("Info", m.gameObject);
        m.BonusText = Make<Text>("Bonus", m.gameObject);
        m.money = Money;
        m.FlashAfterAcitve = Flash;
        m.CautionCanvas_Go = Caution;
        m.AskCodingBtn = Go("AskCoding", m.gameObject);
        m.AskPlanBtn = Go("AskPlan", m.gameObject);
        return m;
    }

    [Fact]
    public void Studio_BonusAndFiringCostASalaryAndAreRefusedWhenPoor()
    {
        // Field 4 of the record, 20000, is what both the bonus and firing cost.
        PlayerPrefs.SetString(Studio.StudioJobMember1, "高级程序员/15/5000/6/20000/50/0");
        PlayerPrefs.SetInt(Studio.StudioRent, 30000);
        PlayerPrefs.SetInt(MoneyProperty.Money, 10000);
        StudioMemberInfo member = MemberPage();
        Play();
        Assert.Equal("20000￥", member.BonusText.text);
        // The coding question button shows for this programmer record and the planning one stays
        // hidden.
        Assert.True(member.AskCodingBtn.activeSelf && !member.AskPlanBtn.activeSelf);
        member.GiveBonus();
        member.FireMember();
        // Neither action fits 10000 against a cost of 20000, and both are refused with the money
        // unchanged.
        Assert.Equal(new[] { CautionWord.NotEnoughMoney, CautionWord.NotEnoughMoney }, Cautions());
        Assert.Equal(10000, MoneyProperty.GetMoney());

        PlayerPrefs.SetInt(MoneyProperty.Money, 50000);
        member.GiveBonus();
        // The bonus raises the feeling in field 5 from 50 to 150, and money goes from 50000 to
        // 30000.
        Assert.Equal("150", Studio.GetInfo(Studio.StudioJobMember1, 5));
        Assert.Equal(30000, MoneyProperty.GetMoney());
        member.FireMember();
        // Firing costs another 20000, deletes the record, lowers the studio rent by the same 20000
        // to 10000, and frees one desk.
        Assert.Equal(10000, MoneyProperty.GetMoney());
        Assert.False(PlayerPrefs.HasKey(Studio.StudioJobMember1));
        Assert.Equal(10000, Pref(Studio.StudioRent));
        Assert.Equal(1, Pref(Studio.RestJobDesk));
        Assert.False(member.GetComponentInParent<ShowVerticalLayOut>().ifSpread);
    }

    [Fact]
    public void Studio_MemberHelpersChangeEveryRecordOrOne()
    {
        PlayerPrefs.SetString(Studio.StudioJobMember1, "初级策划/3/3000/2/5000/40/0");
        PlayerPrefs.SetString(Studio.StudioJobMember3, "中级设计师/2/10000/4/10000/60/0");
        PlayerPrefs.SetInt(Studio.StudioPaints, 1);
        PlayerPrefs.SetInt(Feeling.FeelingPeopleStatusKey(Feeling.Feeling_Cat), Feeling.InHome);
        // Adds 10 to field 5 of each saved record: 40 becomes 50 and 60 becomes 70. The empty slot
        // 2 stays absent.
        Studio.ChangeMembersStatus(5, 10, false);
        Assert.Equal("50", Studio.GetInfo(Studio.StudioJobMember1, 5));
        Assert.Equal("70", Studio.GetInfo(Studio.StudioJobMember3, 5));
        Assert.Equal(string.Empty, PlayerPrefs.GetString(Studio.StudioJobMember2));
        Studio.ChangeMembersStatus(6, 0, true);
        // Field 6 of member 3 is set to 500, and the other fields stay as they were.
        Studio.ChangeOneMemberStatus(Studio.StudioJobMember3, 6, 500);
        Assert.Equal("中级设计师/2/10000/4/10000/70/500", PlayerPrefs.GetString(Studio.StudioJobMember3));
        // With paints bought and the cat at home, the daily feeling gain comes to 2.
        Assert.Equal(2, Studio.StudioFeelingAddByDay());
        Studio.DecreaseRestJobDesk();
        // With no saved desk count, the count starts at 0 and goes down to -1.
        Assert.Equal(-1, Pref(Studio.RestJobDesk));
    }

    NewPlayer Tutorial()
    {
        NewPlayer tutorial = Make<NewPlayer>("NewPlayer", Root);
        tutorial.gameObject.AddComponent<AudioSource>();
        tutorial.Awei = Go("Awei", Root);
        tutorial.AWeiForNewPlayer = Go("AweiTutorial", Root);
        tutorial.AWeiForNewPlayer.SetActive(false);
        tutorial.AweiForNewPlayer = Go("OtherAwei", Root);
        tutorial.ChatImage1 = Go("Chat1", Root);
        tutorial.ChatImage1.SetActive(false);
        tutorial.MotherBG = Make<ShowVerticalLayOut>("Mother", Root).gameObject;
        // The mother's menu starts disabled, and the tutorial enables it after its opening delay.
        tutorial.MotherBG.GetComponent<ShowVerticalLayOut>().enabled = false;
        tutorial.ChatImage500 = Make<ShowVerticalLayOut>("Chat500", Root).gameObject;
        tutorial.ChatImage2000 = Make<ShowVerticalLayOut>("Chat2000", Root).gameObject;
        tutorial.ChatImage500.SetActive(false);
        tutorial.ChatImage2000.SetActive(false);
        tutorial.FlashAfterAcitve = Flash;
        return tutorial;
    }

    [Fact]
    public void Tutorial_RunsOnANewSaveStoresTheChosenMoneyAndEnds()
    {
        NewPlayer tutorial = Tutorial();
        Play();
        // On a save without IfNewPlayer, the tutorial replaces the usual AWei with its own and
        // turns the camera off.
        Assert.False(tutorial.Awei.activeSelf);
        Assert.True(tutorial.AWeiForNewPlayer.activeSelf);
        Assert.False(CameraMotion.enabled);
        Host.RunSeconds(2);
        Assert.True(tutorial.ChatImage1.activeSelf);
        Assert.True(tutorial.MotherBG.GetComponent<ShowVerticalLayOut>().enabled);

        tutorial.ShowGiveMoneyChat500();
        // Choosing 2000 after 500 spreads the 2000 menu and collapses the 500 one.
        tutorial.ShowGiveMoneyChat2000();
        Assert.True(tutorial.ChatImage2000.GetComponent<ShowVerticalLayOut>().ifSpread);
        Assert.False(tutorial.ChatImage500.GetComponent<ShowVerticalLayOut>().ifSpread);
        tutorial.GetMoney();
        Assert.Equal(2000, MoneyProperty.GetMoney());
        tutorial.EndNewPlayer();
        Assert.True(CameraMotion.enabled);
        // The frame applies the end of the tutorial: AWei is swapped back, the flag is saved and
        // the component is destroyed.
        Host.RunFrame();
        Assert.True(tutorial.Awei.activeSelf);
        Assert.False(tutorial.AWeiForNewPlayer.activeSelf);
        Assert.Equal(1, Pref(NewPlayer.IfNewPlayer));
        Assert.True(tutorial == null);
    }

    [Fact]
    public void Tutorial_IsRemovedOnALaterLoad()
    {
        PlayerPrefs.SetInt(NewPlayer.IfNewPlayer, 1);
        NewPlayer tutorial = Tutorial();
        Play();
        // A save with IfNewPlayer set destroys the tutorial as soon as it starts. Its C# fields
        // still read after the destroy, so Awei can be checked.
        Assert.True(tutorial == null);
        Assert.True(tutorial.Awei.activeSelf);
        Assert.True(CameraMotion.enabled);
    }
}
