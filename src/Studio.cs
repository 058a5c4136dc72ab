/*
 * Drives the studio scene and keeps the studio's lasting state in PlayerPrefs under the key
 * constants declared below. On start it either shows the naming panel for a studio that does not
 * exist yet, or switches each bought furnishing on and its decorate label off. Every frame it
 * redraws rent, the next rent date and up to three staff members. OpenStudioBtn creates the
 * studio, the static helpers adjust rent, the free desk count and the '/'-separated staff records
 * that StudioInterviewInfo builds and StudioMemberInfo shows, and CleanStudio erases all of it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Studio : MonoBehaviour {

    /// <summary>
    /// Each constant is a PlayerPrefs key, and CleanStudio deletes every one of them, so a key
    /// added here also has to be added there to be reset.
    /// </summary>
    public const string StudioName = "StudioName";
    public const string StudioStatus = "StudioStatus";
    public const string StudioRent = "StudioRent";
    public const string StudioRentTime = "StudioRentTime";
    public const string StudioPlants = "StudioPlants";
    public const string StudioPaints = "StudioPaints";
    public const string StudioJobDeskGo1 = "StudioJobDeskGo1";
    public const string StudioJobDeskGo2 = "StudioJobDeskGo2";
    public const string StudioJobDeskGo3 = "StudioJobDeskGo3";
    /// <summary>
    /// Each member key holds one staff record as seven '/'-separated fields: title, daily progress,
    /// daily score, daily feeling cut, monthly salary, a value that starts at 100 and is shown by
    /// ShowMember, and a score-added counter that starts at 0.
    /// </summary>
    public const string StudioJobMember1 = "StudioJobMember1";
    public const string StudioJobMember2 = "StudioJobMember2";
    public const string StudioJobMember3 = "StudioJobMember3";
    /// <summary>
    /// Count of free desks, raised by AddRestJobDesk and lowered by DecreaseRestJobDesk.
    /// </summary>
    public const string RestJobDesk = "RestJobDesk";
    public const string StudioMeetingRoom = "StudioMeetingRoom";

    public GameObject Plants;
    public GameObject Paints;
    public GameObject JobDeskGo1;
    public GameObject JobDeskGo2;
    public GameObject JobDeskGo3;
    public GameObject MeetingRoom;
    public GameObject DecorateMeetingRoomNameCanvas;
    public GameObject DecorateJobDesk1NameCanvas;
    public GameObject DecorateJobDesk2NameCanvas;
    public GameObject DecorateJobDesk3NameCanvas;
    public GameObject Member1;
    public GameObject Member2;
    public GameObject Member3;
    public Text Member1Feeling;
    public Text Member2Feeling;
    public Text Member3Feeling;
    public GameObject DecoratePaintsNameCanvas;
    public GameObject DecoratePlantsNameCanvas;
    public GameObject StudioBtn;
    public GameObject NewStudioCanvas;
    public GameObject TipCanvas;
    public Text Rent;
    public Text RentTime;
    public MoneyProperty money;
    public GameObject CautionCanvas_Go;
    public GameObject FlashAfterAcitve;
    public InputField NameInput;


    /// <summary>
    /// Rent stored by OpenStudioBtn when a studio is created; ChangeRent shifts it afterwards, for
    /// example when FireMember subtracts the fired member's salary.
    /// </summary>
    private int initialRentMoney = 10000;

    // Start is called before the first frame update
    void Start() {
        Initial();
        // Clears any candidate left from an earlier visit; StudioInterviewInfo fills it again when
        // a new interview card starts.
        StudioInterviewInfo.InterviewInfo = string.Empty;
    }

    private void StudioGoShow()
    {
        // Does nothing until the studio exists (status above 0). For each furnishing, a stored
        // flag of 1 shows the object and hides its label. Any other value, including the 0 that
        // PlayerPrefs returns for a missing key, shows the label instead, and a null scene
        // reference skips that item entirely.
        if(PlayerPrefs.GetInt(StudioStatus) > 0)
        {
            if (Plants != null)
            {
                if (PlayerPrefs.GetInt(StudioPlants) == 1)
                {
                    Plants.SetActive(true);
                    DecoratePlantsNameCanvas.SetActive(false);
                }
                else
                {
                    Plants.SetActive(false);
                    DecoratePlantsNameCanvas.SetActive(true);
                }
            }
            if (Paints != null)
            {
                if (PlayerPrefs.GetInt(StudioPaints) == 1)
                {
                    Paints.SetActive(true);
                    DecoratePaintsNameCanvas.SetActive(false);
                }
                else
                {
                    Paints.SetActive(false);
                    DecoratePaintsNameCanvas.SetActive(true);
                }
            }
            if (JobDeskGo1 != null)
            {
                if (PlayerPrefs.GetInt(StudioJobDeskGo1) == 1)
                {
                    JobDeskGo1.SetActive(true);
                    DecorateJobDesk1NameCanvas.SetActive(false);
                    // Desks unlock in order: desk 2's flag is read only when desk 1 is bought, and
                    // desk 3's only when desk 2 is. While desk 1 is unbought, the later desks and
                    // their labels keep whatever state the scene gave them.
                    if (JobDeskGo2 != null)
                    {
                        if (PlayerPrefs.GetInt(StudioJobDeskGo2) == 1)
                        {
                            JobDeskGo2.SetActive(true);
                            DecorateJobDesk2NameCanvas.SetActive(false);
                            if (JobDeskGo3 != null)
                            {
                                if (PlayerPrefs.GetInt(StudioJobDeskGo3) == 1)
                                {
                                    JobDeskGo3.SetActive(true);
                                    DecorateJobDesk3NameCanvas.SetActive(false);
                                }
                                else
                                {
                                    JobDeskGo3.SetActive(false);
                                    DecorateJobDesk3NameCanvas.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            JobDeskGo2.SetActive(false);
                            DecorateJobDesk2NameCanvas.SetActive(true);
                        }
                    }
                }
                else
                {
                    JobDeskGo1.SetActive(false);
                    DecorateJobDesk1NameCanvas.SetActive(true);
                }
            }
            if (MeetingRoom != null)
            {
                if (PlayerPrefs.GetInt(StudioMeetingRoom) == 1)
                {
                    MeetingRoom.SetActive(true);
                    DecorateMeetingRoomNameCanvas.SetActive(false);
                }
                else
                {
                    MeetingRoom.SetActive(false);
                    DecorateMeetingRoomNameCanvas.SetActive(true);
                }
            }
        }
    }

    private void NewStudio()
    {
        // Status 0, which is also what a missing key reads as, means there is no studio yet. It
        // shows the naming panel, stops camera movement and hides the studio button and every
        // decorate label until OpenStudioBtn turns them back on.
        if (PlayerPrefs.GetInt(StudioStatus) == 0)
        {
            NewStudioCanvas.SetActive(true);
            Camera.main.GetComponent<CameraMotion>().enabled = false;
            StudioBtn.SetActive(false);
            DecorateMeetingRoomNameCanvas.SetActive(false);
            DecorateJobDesk1NameCanvas.SetActive(false);
            DecorateJobDesk2NameCanvas.SetActive(false);
            DecorateJobDesk3NameCanvas.SetActive(false);
            DecoratePaintsNameCanvas.SetActive(false);
            DecoratePlantsNameCanvas.SetActive(false);
        }
    }

    private void Initial()
    {
        // Outside the scene named Studio nothing is set up; inside it NewStudio runs first, and
        // StudioGoShow then does nothing if the status is still 0.
        if(SceneManager.GetActiveScene().name == "Studio")
        {
            NewStudio();
            StudioGoShow();
        }
    }

    // Update is called once per frame
    void Update() {
        // Rent and the due date are read again from PlayerPrefs every frame, so changes from
        // OpenStudioBtn, ChangeRent or other scripts appear without a refresh call; the stored
        // full date is reformatted as year年month月day日.
        Rent.text = PlayerPrefs.GetInt(StudioRent).ToString();
        string time = PlayerPrefs.GetString(StudioRentTime);
        string year = DayTimeWeek.ReturnDateFromFullDate(time, "Year");
        string month = DayTimeWeek.ReturnDateFromFullDate(time, "Month");
        string day = DayTimeWeek.ReturnDateFromFullDate(time, "Day");
        RentTime.text = year + "年" + month + "月" + day + "日";
        ShowMember();
    }

    private void ShowMember()
    {
        if (SceneManager.GetActiveScene().name == "Studio")
        {
            // A slot is shown when its key holds a non-empty record, and field 5 of that record
            // (the value that starts at 100) becomes the slot's feeling text.
            if (PlayerPrefs.GetString(StudioJobMember1) != string.Empty)
            {
                Member1.SetActive(true);
                Member1Feeling.text = GetInfo(StudioJobMember1, 5);
            }
            else
            {
                Member1.SetActive(false);
            }
            if (PlayerPrefs.GetString(StudioJobMember2) != string.Empty)
            {
                Member2.SetActive(true);
                Member2Feeling.text = GetInfo(StudioJobMember2, 5);
            }
            else
            {
                Member2.SetActive(false);
            }
            if (PlayerPrefs.GetString(StudioJobMember3) != string.Empty)
            {
                Member3.SetActive(true);
                Member3Feeling.text = GetInfo(StudioJobMember3, 5);
            }
            else
            {
                Member3.SetActive(false);
            }
        }
    }

    public void OpenStudioBtn()
    {
        string studioName = NameInput.text;
        // An empty name shows a caution and returns before anything is saved.
        if (studioName == string.Empty || studioName == null)
        {
            CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCaution(CautionCanvas_Go, "名字不能为空");
            return;
        }
        PlayerPrefs.SetString(StudioName, studioName);
        Camera.main.GetComponent<CameraMotion>().enabled = true;
        PlayerPrefs.SetInt(StudioStatus, 1);
        // Only the meeting room, first desk, paints and plants labels are turned on; desks 2 and 3
        // stay hidden, which matches the unlock order in StudioGoShow.
        StudioBtn.SetActive(true);
        DecorateMeetingRoomNameCanvas.SetActive(true);
        DecorateJobDesk1NameCanvas.SetActive(true);
        DecoratePaintsNameCanvas.SetActive(true);
        DecoratePlantsNameCanvas.SetActive(true);
        Instantiate(FlashAfterAcitve);
        NewStudioCanvas.SetActive(false);
        TipCanvas.SetActive(true);
        PlayerPrefs.SetInt(StudioRent, initialRentMoney);
        string now = DayTimeWeek.ReturnCurrentFullDateEndWithDay();
        string year = DayTimeWeek.ReturnDateFromFullDate(now, "Year");
        string month = DayTimeWeek.ReturnDateFromFullDate(now, "Month");
        string day = DayTimeWeek.ReturnDateFromFullDate(now, "Day");
        // The next rent date is one month ahead with the same day: month 12 of year Y becomes
        // month 1 of Y+1, and any other month just adds one. The day number is passed through
        // unchanged.
        int nextMonth = int.Parse(month) + 1;
        int nextYear = int.Parse(year);
        if(nextMonth > 12)
        {
            nextMonth = 1;
            nextYear++;
        }
        string nextTime = DayTimeWeek.ReturnCustomFullDateEndWithDay(nextYear, nextMonth, int.Parse(day));
        PlayerPrefs.SetString(StudioRentTime, nextTime);
    }

    public void EnterStudio()
    {
        // When ShowCautionForTime returns true (called with the hours 9 and 21), the studio scene
        // is not loaded.
        bool ifCanEnterStudio = CautionCanvas_Go.GetComponentInChildren<CautionCanvas>().ShowCautionForTime(CautionCanvas_Go, 9, 21);
        if (ifCanEnterStudio)
            return;
        SceneManager.LoadScene("Studio");
    }

    public void GoHome()
    {
        // A stored HomeModel of exactly "BadHome" loads that scene; any other value, including the
        // empty string a missing key returns, loads GoodHome.
        if(PlayerPrefs.GetString("HomeModel") == "BadHome")
        {
            SceneManager.LoadScene("BadHome");
        }
        else
        {
            SceneManager.LoadScene("GoodHome");
        }
    }

    public static void CleanStudio()
    {
        // Deletes every studio key, including the three member records and the free desk count, so
        // the next visit finds status 0 and starts over at the naming panel. When called inside
        // the studio scene it also leaves for a home scene chosen the same way as GoHome.
        PlayerPrefs.DeleteKey(StudioName);
        PlayerPrefs.DeleteKey(StudioStatus);
        PlayerPrefs.DeleteKey(StudioRent);
        PlayerPrefs.DeleteKey(StudioRentTime);
        PlayerPrefs.DeleteKey(StudioPlants);
        PlayerPrefs.DeleteKey(StudioPaints);
        PlayerPrefs.DeleteKey(StudioJobDeskGo1);
        PlayerPrefs.DeleteKey(StudioJobDeskGo2);
        PlayerPrefs.DeleteKey(StudioJobDeskGo3);
        PlayerPrefs.DeleteKey(StudioMeetingRoom);
        PlayerPrefs.DeleteKey(StudioJobMember1);
        PlayerPrefs.DeleteKey(StudioJobMember2);
        PlayerPrefs.DeleteKey(StudioJobMember3);
        PlayerPrefs.DeleteKey(RestJobDesk);
        if(SceneManager.GetActiveScene().name == "Studio")
        {
            if (PlayerPrefs.GetString("HomeModel") == "BadHome")
            {
                SceneManager.LoadScene("BadHome");
            }
            else
            {
                SceneManager.LoadScene("GoodHome");
            }
        }
    }

    public static void AddRestJobDesk()
    {
        // Read-modify-write on the free desk count: a missing key counts as 0, so the first call
        // stores 1. DecreaseRestJobDesk mirrors this with no lower bound, so from 0 it stores -1.
        int rest = PlayerPrefs.GetInt(RestJobDesk);
        rest++;
        PlayerPrefs.SetInt(RestJobDesk, rest);
    }

    public static void DecreaseRestJobDesk()
    {
        int rest = PlayerPrefs.GetInt(RestJobDesk);
        rest--;
        PlayerPrefs.SetInt(RestJobDesk, rest);
    }

    public static void ChangeRent(int addRent)
    {
        // Adds a signed delta to the stored rent; for example, rent 10000 with addRent -5000
        // stores 5000.
        int rent = PlayerPrefs.GetInt(StudioRent);
        int newRent = rent + addRent;
        PlayerPrefs.SetInt(StudioRent, newRent);
    }

    public static string GetInfo(string key, int index)
    {
        // Returns field index of the '/'-separated record under key (ShowMember uses 5), so the
        // record must have at least index+1 fields.
        string info = PlayerPrefs.GetString(key);
        string[] infoList = info.Split('/');
        return infoList[index];
    }

    /// <summary>
    /// Daily feeling gain: one point each for paintings and plants, plus one when the "猫"
    /// relationship status is InHome, so the result is 0 to 3.
    /// </summary>
    public static int StudioFeelingAddByDay()
    {
        int add = 0;
        if (PlayerPrefs.GetInt(Studio.StudioPaints) == 1)
        {
            add++;
        }
        if (PlayerPrefs.GetInt(Studio.StudioPlants) == 1)
        {
            add++;
        }
        if (PlayerPrefs.GetInt(Feeling.FeelingPeopleStatusKey("猫")) == Feeling.InHome)
        {
            add++;
        }
        return add;
    }

    public static void ChangeMembersStatus(int index, int value, bool ifsetZero)
    {
        // Applies one change to the same field of every hired member and skips empty slots. The
        // field is set to 0 when ifsetZero is true (value is then ignored) or otherwise increased
        // by value. The record is rebuilt with '/' between fields and none after the last, so the
        // field count stays the same. Example: '初级程序员/5/1000/2/5000/100/0' with index 5 and value
        // -2 ends in '/98/0'.
        string[] keys = {StudioJobMember1, StudioJobMember2, StudioJobMember3};
        for (int i = 0; i < keys.Length; i++)
        {
            string info = PlayerPrefs.GetString(keys[i]);
            if(info != string.Empty)
            {
                string[] infoList = info.Split('/');
                // The chosen field must parse as an integer, so the title at index 0 can't be
                // changed through this method.
                int old = int.Parse(infoList[index]);
                int newInfo;
                if (ifsetZero)
                {
                    newInfo = 0;
                }
                else
                {
                    newInfo = old + value;
                }
                string newString = string.Empty;
                for (int j = 0; j < infoList.Length; j++)
                {
                    if (j == index)
                    {
                        infoList[j] = newInfo.ToString();
                    }
                    newString += infoList[j];
                    if(j != infoList.Length - 1)
                    {
                        newString += "/";
                    }
                }
                PlayerPrefs.SetString(keys[i], newString);
            }
        }
    }

    /// <summary>
    /// 单独更改某成员信息
    /// </summary>
    /// <param name="key">Member</param>
    /// <param name="index">信息位置</param>
    /// <param name="value">更改的值</param>
    public static void ChangeOneMemberStatus(string key, int index, int value)
    {
        // Unlike ChangeMembersStatus there is no empty-record check, so key must already hold a
        // record; GiveBonus calls this to add 100 to field 5.
        string info = PlayerPrefs.GetString(key);
        string[] infoList = info.Split('/');
        int old = int.Parse(infoList[index]);
        int newInfo = old + value;
        string newString = string.Empty;
        for (int j = 0; j < infoList.Length; j++)
        {
            if (j == index)
            {
                infoList[j] = newInfo.ToString();
            }
            newString += infoList[j];
            if (j != infoList.Length - 1)
            {
                newString += "/";
            }
        }
        PlayerPrefs.SetString(key, newString);
    }
}
