/*
 * Represents one delivered parcel placed under an ExpressPoint, which sets Index and
 * ExpressContent right after instantiating it. Start copies the shared Property, clock and scene
 * objects from that parent, then derives the name and the time, action and clean costs from the
 * content code. TakeExpress applies the item: it updates the saved model or clothing flag, toggles
 * the matching scene objects, deletes the parcel's save keys, subtracts the costs and advances the
 * clock. It then hides the parcel and destroys it three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
public class Express : MonoBehaviour
{
    /// <summary>
    /// Save slot number used to build this parcel's PlayerPrefs keys; TakeExpress passes it to
    /// ExpressPoint.DeleteKey so the parcel is not spawned again.
    /// </summary>
    public int Index;
    string[] ChatText = { "快递可真是方便~", "我的屋子应该有所改变了吧~", "快递速度真快啊~隔天就到辣~" };
    const int GoodChair = 1;
    const int GoodBed = 2;
    const int MidComputer = 3;
    const int HighComputer = 4;
    const int CoolKuzi = 5;
    const int CoolShirt = 6;
    const int CoolShoe = 7;
    const int Ring = 8;
    const int Hat = 9;
    /// <summary>
    /// Item code matching the constants above. A code outside 1 to 9 matches no case, which leaves
    /// the prefab's name text and all three costs at 0.
    /// </summary>
    public int ExpressContent;
    public Text Name;
    public Text ConsumeText;
    public Text PropertyText;
    int consumeTime;
    int consumeAction;
    int consumeClean;
    Property property;
    DayTimeWeek time;
    GameObject KuziGo;
    GameObject HatGo;
    GameObject ShirtGo;
    GameObject RingGo;
    GameObject ShoesGo;
    GameObject GoodChairGo;
    GameObject NormalChairGo;
    GameObject BadBedGo;
    GameObject GoodBedGo;
    GameObject MidComputerGo;
    GameObject HighComputerGo;
    GameObject LowComputerGo;
    public GameObject FlashAfterAcitve;
    public GameObject Caution;
    public ShowVerticalLayOut Vertical;
    public GameObject ChatImageCanvas;
    void Start()
    {
        // InitialDifference must run before InitialText, since the text is built from the costs it
        // sets. Both run in Start, after ExpressPoint has already assigned ExpressContent.
        InitialPosition();
        InitialPropertyAndTimeAndGo();
        InitialDifference();
        InitialText();
    }
    void InitialPosition()
    {
        transform.localPosition = new Vector3(Random.Range(-10f, 10f), 0, Random.Range(-10f, 10f));
    }
    void InitialPropertyAndTimeAndGo()
    {
        // The parcel must sit under an ExpressPoint, as ExpressPoint's Instantiate call with its
        // own transform as parent arranges; otherwise expressPoint is null and the next line
        // throws.
        ExpressPoint expressPoint = gameObject.GetComponentInParent<ExpressPoint>();
        property = expressPoint.property;
        time = expressPoint.time;
        KuziGo = expressPoint.KuziGo;
        HatGo = expressPoint.HatGo;
        ShirtGo = expressPoint.ShirtGo;
        RingGo = expressPoint.RingGo;
        ShoesGo = expressPoint.ShoesGo;
        // The normal chair and bad bed may be absent in a scene. The fields then stay null, and
        // TakeExpress uses that null to skip the chair or bed swap.
        if (expressPoint.NormalChairGo != null)
        {
            NormalChairGo = expressPoint.NormalChairGo;
        }
        GoodChairGo = expressPoint.GoodChairGo;
        if (expressPoint.BadBedGo != null)
        {
            BadBedGo = expressPoint.BadBedGo;
        }
        GoodBedGo = expressPoint.GoodBedGo;
        MidComputerGo = expressPoint.MidComputerGo;
        HighComputerGo = expressPoint.HighComputerGo;
        LowComputerGo = expressPoint.LowComputerGo;
    }
    void InitialText()
    {
        ConsumeText.text = "消耗" + consumeTime + "m/" + consumeAction + "体";
        PropertyText.text = "降低" + consumeClean + "干净";
    }
    void InitialDifference()
    {
        switch (ExpressContent)
        {
            case GoodChair:
                Name.text = "椅子";
                SetValue(20, 10, 5);
                break;
            case GoodBed:
                Name.text = "床";
                SetValue(60, 30, 30);
                break;
            case MidComputer:
                Name.text = "电脑";
                SetValue(30, 20, 10);
                break;
            case HighComputer:
                Name.text = "电脑";
                SetValue(30, 20, 10);
                break;
            case CoolKuzi:
                Name.text = "裤子";
                SetValue(5, 2, 1);
                break;
            case CoolShirt:
                Name.text = "衣服";
                SetValue(10, 5, 2);
                break;
            case CoolShoe:
                Name.text = "鞋子";
                SetValue(10, 5, 2);
                break;
            case Ring:
                Name.text = "戒指";
                SetValue(5, 2, 1);
                break;
            case Hat:
                Name.text = "帽子";
                SetValue(5, 2, 1);
                break;
        }
        print("内容" + ExpressContent + "/名字" + Name.text + "/index" + Index);
    }
    void SetValue(int time, int action, int clean)
    {
        consumeTime = time;
        consumeAction = action;
        consumeClean = clean;
    }
    public void TakeExpress()
    {
        // When this check on the action cost returns true, the caution is shown and nothing else
        // happens: no state changes and the parcel is not consumed.
        if (Caution.GetComponentInChildren<CautionCanvas>().ShowCaution(Caution, consumeAction, "Action"))
            return;
        switch (ExpressContent)
        {
            case GoodChair:
                // The swap happens only where a normal chair object exists; elsewhere the parcel
                // is still consumed and its costs still paid.
                if (NormalChairGo != null)
                {
                    PlayerPrefs.SetInt("ChairModel", Chair.GoodChair);
                    Chair.AllActionNoDicreaseHealth();//变成好椅子后动作不在减少能量
                    GoodChairGo.SetActive(true);
                    NormalChairGo.SetActive(false);
                }
                break;
            case GoodBed:
                if (BadBedGo != null)
                {
                    PlayerPrefs.SetInt("BedModel", Bed.GoodBedModel);//将变量写入已经有的玩家设置中
                    PlayerPrefs.SetInt("BedHealth", Bed.GoodBedHealth);//植入1语句，检测到好床不会再加减体力
                    GoodBedGo.SetActive(true);
                    BadBedGo.SetActive(false);
                }
                break;
            case MidComputer:
                // A mid computer never replaces a high one. If the saved model is already high,
                // the parcel is spent without changing the scene.
                if (PlayerPrefs.GetInt("ComputerModel") == Computer.HighComputerNum)
                {
                }
                else
                {
                    PlayerPrefs.SetInt("ComputerModel", Computer.MidComputerNum);
                    LowComputerGo.SetActive(false);
                    MidComputerGo.SetActive(true);
                    HighComputerGo.SetActive(false);
                }
                break;
            case HighComputer:
                PlayerPrefs.SetInt("ComputerModel", Computer.HighComputerNum);
                LowComputerGo.SetActive(false);
                MidComputerGo.SetActive(false);
                HighComputerGo.SetActive(true);
                break;
            case CoolKuzi:
                PlayerPrefs.SetInt("CoolKuzi", 1);
                // Each clothing item sets its own owned flag, passes its ObjectForCham value to
                // Property.Set under BasicCham, then shows the worn object.
                property.Set("BasicCham", ObjectForCham.CoolKuziCham);
                KuziGo.SetActive(true);
                break;
            case CoolShirt:
                PlayerPrefs.SetInt("CoolShirt", 1);
                property.Set("BasicCham", ObjectForCham.CoolShirtCham);
                ShirtGo.SetActive(true);
                break;
            case CoolShoe:
                PlayerPrefs.SetInt("CoolShoe", 1);
                property.Set("BasicCham", ObjectForCham.CoolShoeCham);
                ShoesGo.SetActive(true);
                break;
            case Ring:
                PlayerPrefs.SetInt("Ring", 1);
                property.Set("BasicCham", ObjectForCham.RingCham);
                RingGo.SetActive(true);
                break;
            case Hat:
                PlayerPrefs.SetInt("Hat", 1);
                property.Set("BasicCham", ObjectForCham.HatCham);
                HatGo.SetActive(true);
                break;

        }
        AudioControll.PlayAudioNormal(gameObject);
        // Removing the save keys here stops ExpressPoint from spawning this parcel again on the
        // next scene load.
        ExpressPoint.DeleteKey(Index);
        Instantiate(FlashAfterAcitve);
        // Costs are passed negated. Example: a shirt (10, 5, 2) takes 5 Action and 2 Clean, and
        // the next line calls SetTime(0, 10).
        property.Set("Action", -consumeAction);
        property.Set("Clean", -consumeClean);
        time.SetTime(0, consumeTime);
        Vertical.ifSpread = false;
        // Scaling to zero hides the parcel at once but keeps it alive for three seconds. That is
        // long enough for WaitPurchase, a coroutine on this object, to show the chat after 0.8
        // seconds.
        transform.localScale = new Vector3(0, 0, 0);
        Destroy(gameObject, 3);
        StartCoroutine(WaitPurchase());
    }
    IEnumerator WaitPurchase()
    {
        yield return new WaitForSeconds(0.8f);
        ChatImage.ShowChatRandomly(ChatImageCanvas, "我", ChatText);
    }

}
