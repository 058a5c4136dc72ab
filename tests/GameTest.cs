/*
 * Shared base for the game's scene tests. Its constructor resets the engine and the scripts'
 * statics, opens the BadHome scene, registers the caution, chat, flash and game-over prefabs, and
 * builds the money, property and clock objects under an inactive Root. Subclasses add their own
 * objects under Root before calling Play. Play activates Root and runs one frame, so each
 * component first starts with every reference already wired. Cautions, Chats and Pref read the
 * results back from the open popups and from PlayerPrefs.
 */
using System.Linq;
using Together;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs and the scripts' statics are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine in the BadHome scene, with the home scene's core objects
/// built inactive under Root as the scene holds them; Play switches them on and runs a frame.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Caution, Chat, Flash and GameOverPrefab are prefabs registered with Host, not scene objects.
    /// Root is the inactive parent of everything the tests place in the scene.
    /// </summary>
    protected readonly GameObject Root, Caution, Chat, Flash, GameOverPrefab;
    protected readonly DayTimeWeek Time;
    protected readonly MoneyProperty Money;
    protected readonly Property Property;
    protected readonly CameraMotion CameraMotion;

    protected GameTest()
    {
        // Statics such as the chat list and the brick list outlive a test, so they are cleared
        // here before the scene opens.
        Host.Reset();
        TGSDK.Reset();
        Prepare.playStartNum = 1;
        Setting.ifAudio = true;
        ChatImage.chatImageArr.Clear();
        SmallGame1Controller.AllBricks.Clear();
        Host.OpenScene(Home.BadHome);

        Caution = Host.Prefab(new GameObject("CautionCanvas"));
        Caution.tag = Tag.Caution;
        Caution.AddComponent<Canvas>();
        CautionCanvas caution = Make<CautionCanvas>("Caution", Caution);
        caution.cautionCanvas = Caution;
        // The prefab's popup starts at zero scale.
        caution.transform.localScale = new Vector3(0, 0, 0);
        Make<Text>("Text", caution.gameObject);

        Chat = Host.Prefab(new GameObject("ChatImageCanvas"));
        Chat.tag = Tag.ChatImage;
        ChatImage chat = Make<ChatImage>("ChatImage", Chat);
        chat.chatImageCanvas = Chat;
        chat.gameObject.AddComponent<AudioSource>();
        Make<Text>("ChatName", chat.gameObject);
        Make<Text>("ChatText", chat.gameObject);

        Flash = Host.Prefab(new GameObject("Flash"));
        Flash.AddComponent<Image>();
        Flash.AddComponent<FlashAfterAcitve>().FlashCanvas = Flash;
        GameOverPrefab = Host.Prefab(new GameObject("GameOver"));
        GameOverPrefab.AddComponent<GameOver>();

        Root = new GameObject("Canvas");
        // While Root is inactive, Unity holds back Awake, OnEnable and Start on everything added
        // below it, so the fields can be assigned first.
        Root.SetActive(false);
        GameObject camera = Go("Main Camera", Root);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        CameraMotion = camera.AddComponent<CameraMotion>();
        Make<EventSystem>("EventSystem", Root);

        Money = Make<MoneyProperty>("Money", Root);
        Money.gameObject.AddComponent<AudioSource>();
        Money.MoneyText = Make<Text>("MoneyText", Money.gameObject);
        Money.RentText = Make<Text>("RentText", Money.gameObject);
        Money.RentTimeText = Make<Text>("RentTimeText", Money.gameObject);
        Money.Caution = Caution;
        Money.GameOverGo = GameOverPrefab;

        Property = Make<Property>("Property", Root);
        Property.ChamText = Make<Text>("ChamText", Property.gameObject);
        Property.ActionText = Make<Text>("ActionText", Property.gameObject);
        Property.HealthyText = Make<Text>("HealthyText", Property.gameObject);
        Property.CleanText = Make<Text>("CleanText", Property.gameObject);
        Property.CautionCanvas_Go = Caution;
        Property.GameOverGo = GameOverPrefab;

        Time = Make<DayTimeWeek>("DayTimeWeek", Root);
        Time.DayText = Make<Text>("DayText", Time.gameObject);
        Time.TimeText = Make<Text>("TimeText", Time.gameObject);
        Time.WeekText = Make<Text>("WeekText", Time.gameObject);
        Time.property = Property;
        Time.Money = Money;
        // The clock writes the rent due time into the same Text the money component owns.
        Time.RentTimeText = Money.RentTimeText;
        Time.CautionCanvas_Go = Caution;
    }

    protected static GameObject Go(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the scene root.
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    protected static T Make<T>(string name, GameObject parent) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Makes the named scene the running one with Root kept in it.
    /// </summary>
    protected void InScene(string name)
    {
        // Without this, loading the next scene would destroy Root along with the rest of the old
        // scene.
        Object.DontDestroyOnLoad(Root);
        Host.OpenScene(name);
    }

    protected void Play()
    {
        Root.SetActive(true);
        Host.RunFrame();
    }

    /// <summary>
    /// The messages of the caution popups now open.
    /// </summary>
    protected static string[] Cautions()
    {
        // Each open popup reports the first Text found under it, which is the message Text built
        // under the caution prefab.
        return GameObject.FindGameObjectsWithTag(Tag.Caution).Select(c => c.GetComponentInChildren<Text>().text).ToArray();
    }

    /// <summary>
    /// Speaker and line of each chat bubble now open.
    /// </summary>
    protected static string[] Chats()
    {
        // GetComponentsInChildren returns Texts in hierarchy order, so element 0 is ChatName and
        // element 1 is ChatText. A bubble with speaker 我 and line 买到了 reads "我:买到了".
        return GameObject.FindGameObjectsWithTag(Tag.ChatImage)
            .Select(c => c.GetComponentsInChildren<Text>()[0].text + ":" + c.GetComponentsInChildren<Text>()[1].text).ToArray();
    }

    protected static int Pref(string key)
    {
        // A key that was never set reads as 0.
        return PlayerPrefs.GetInt(key);
    }
}
