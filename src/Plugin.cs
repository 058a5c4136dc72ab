/*
 * Rolls for randomly found game plugins and saves their grades in PlayerPrefs. FindNormalPlugin
 * turns the Coding skill into chances for grades A, B and C and picks one of three genres. It
 * returns 10 for a find that would lower an already stored grade. Otherwise it saves the grade
 * string and its time reduction, then passes the reduction key to Develop.SetGameTime. The
 * GetXSPlug methods set grade S directly. Grades are the strings C, B, A and S, and a key never
 * written reads back empty.
 */
using UnityEngine;

public class Plugin : MonoBehaviour {

    public const string RPGPlug = "RPGPlug";//RPG插件获得插件的品质
    public const string SLGPlug = "SLGPlug";//SLG插件获得插件的品质
    public const string SGPlug = "SGPlug";  //标准游戏插件获得插件的品质
    /// <summary>
    /// These keys hold the numeric reduction for the genre's current grade and are always written
    /// together with the matching grade key.
    /// </summary>
    public const string RPGPlugTime = "RPGPlugTime";//RPG插件减少的时间
    public const string SLGPlugTime = "SLGPlugTime";//SLG插件减少的时间
    public const string SGPlugTime = "SGPlugTime";//SG插件减少的时间

    /// <summary>
    /// These grade strings are stored under RPGPlug, SLGPlug and SGPlug, and PluginText matches
    /// them against its parent object's name.
    /// </summary>
    public const string LevelC = "C";
    public const string LevelB = "B";
    public const string LevelA = "A";
    public const string LevelS = "S";

    #region 插件编号
    /// <summary>
    /// Ids 1 to 9 come in groups of three, grades A, B and C per genre; 0 and 10 are outcomes that
    /// bring no new grade.
    /// </summary>
    public const int FindNoPlug = 0;//什么插件都没获得
    public const int FindPRGAPlug = 1;//获得A级RPG插件
    public const int FindPRGBPlug = 2;//获得B级RPG插件
    public const int FindPRGCPlug = 3;//获得C级RPG插件
    public const int FindSLGAPlug = 4;//获得A级SLG插件
    public const int FindSLGBPlug = 5;//获得B级SLG插件
    public const int FindSLGCPlug = 6;//获得C级SLG插件
    public const int FindSGAPlug = 7;//获得A级Sg插件
    public const int FindSGBPlug = 8;//获得B级Sg插件
    public const int FindSGCPlug = 9;//获得C级Sg插件
    public const int FindOldPlug =10;//获得之前已经获得的插件
    #endregion

    //RPG插件减少时间
    public const int RPGLevelCTime = 20;
    public const int RPGLevelBTime = 45;
    public const int RPGLevelATime = 70;
    public const int RPGLevelSTime = 85;

    //SLG插件减少时间
    public const int SLGLevelCTime = 10;
    public const int SLGLevelBTime = 25;
    public const int SLGLevelATime = 40;
    public const int SLGLevelSTime = 52;

    //SG插件减少时间
    public const int SGLevelCTime = 5;
    public const int SGLevelBTime = 10;
    public const int SGLevelATime = 16;
    public const int SGLevelSTime = 22;

    public static double CScore = 1.1;
    public static double BScore = 1.4;
    public static double AScore = 1.8;
    public static double SScore = 2.3;

    /// <summary>
    /// 检测是否获得任意的插件
    /// </summary>
    public static int FindNormalPlugin()
    {
        // Coding is the only input to the odds; a missing key reads as 0.
        int PlayerCoding = PlayerPrefs.GetInt("Coding");
        int PlugNum = FindNoPlug;

        int[] CPlug = new int[] { FindPRGCPlug, FindSLGCPlug, FindSGCPlug };
        int[] BPlug = new int[] { FindPRGBPlug, FindSLGBPlug, FindSGBPlug };
        int[] APlug = new int[] { FindPRGAPlug, FindSLGAPlug, FindSGAPlug };

        // Chances grow linearly with Coding. At Coding 100, A is 0.02, B is 0.1 and C is 0.3; from
        // Coding 5000 on, the A test always passes.
        float FormulaA = 0.0002f * PlayerCoding;
        float FormulaB = 0.001f * PlayerCoding;
        float FormulaC = 0.003f * PlayerCoding;

        // Grades are read once before the roll to decide whether a find counts as old; a genre
        // never found reads as an empty string and blocks nothing.
        string RPGPlugResult = PlayerPrefs.GetString(RPGPlug);
        string SLGPlugResult = PlayerPrefs.GetString(SLGPlug);
        string SGPlugResult = PlayerPrefs.GetString(SGPlug);
        #region 插件检测

        // Each tier calls Random.value again, so B is tested only after A misses: at Coding 100
        // the overall B chance is 0.98 × 0.1 = 0.098. Random.Range(0, 3) with ints yields 0, 1 or
        // 2, so RPG, SLG and SG are picked evenly.
        if (Random.value <= FormulaA)//A级插件检测
        {
            // Ids 1, 4, 7 write grade A below; it replaces any existing grade, and an existing S
            // turns it into 10.
            PlugNum = APlug[Random.Range(0, 3)];
            if ((PlugNum == FindPRGAPlug && RPGPlugResult == LevelS) || (PlugNum == FindSLGAPlug && SLGPlugResult == LevelS) || (PlugNum == FindSGAPlug && SGPlugResult == LevelS))
            {
                PlugNum = FindOldPlug;
            }
        }
        else if (Random.value <= FormulaB)//B级插件检测
        {
            // Ids 2, 5, 8 write grade B; an existing A or S in the same genre turns the find into
            // 10 so it is not downgraded.
            PlugNum = BPlug[Random.Range(0, 3)];


            if (PlugNum == FindPRGBPlug)
            {
                if (RPGPlugResult == LevelA || RPGPlugResult == LevelS)
                {
                    PlugNum = FindOldPlug;
                }
            }
            else if (PlugNum == FindSLGBPlug)
            {
                if (SLGPlugResult == LevelA || SLGPlugResult == LevelS)
                {
                    PlugNum = FindOldPlug;
                }
            }
            else if (PlugNum == FindSGBPlug)
            {
                if (SGPlugResult == LevelA || SGPlugResult == LevelS)
                {
                    PlugNum = FindOldPlug;
                }
            }

        }
        else if (Random.value <= FormulaC)//C级插件检测
        {
            // Ids 3, 6, 9 write grade C; an existing A, B or S turns it into 10.
            PlugNum = CPlug[Random.Range(0, 3)];

            // A C find is kept when the genre has no grade or already holds C; in the second case
            // C is simply rewritten.
            if (PlugNum == FindPRGCPlug)
            {
                if (RPGPlugResult == LevelA || RPGPlugResult == LevelB || RPGPlugResult == LevelS)
                {
                    PlugNum = FindOldPlug;
                }
            }
            else if(PlugNum == FindSLGCPlug)
            {
                if (SLGPlugResult == LevelA || SLGPlugResult == LevelB || SLGPlugResult == LevelS)
                {
                    PlugNum = FindOldPlug;
                }
            }else if(PlugNum == FindSGCPlug)
            {
                if (SGPlugResult == LevelA || SGPlugResult == LevelB || SGPlugResult == LevelS)
                {
                    PlugNum = FindOldPlug;
                }
            }

        }
        else
        {
            // No tier hit, so id 0 writes nothing below.
            PlugNum = FindNoPlug;
        }

        // Only ids 1 to 9 match one of the nine blocks below, and at most one block runs; 0 and 10
        // skip them all. Each guard re-reads the genre and leaves an S grade untouched. Example:
        // with RPG at C, rolling id 1 stores RPGPlugTime 70 and grade A.
        if (PlugNum == FindPRGCPlug && PlayerPrefs.GetString(RPGPlug) != LevelS)
        {
            // The reduction is stored before its key is passed to Develop.SetGameTime, together
            // with the genre's Develop base values for the _O and _C keys.
            PlayerPrefs.SetInt(RPGPlugTime, RPGLevelCTime);
            PlayerPrefs.SetString(RPGPlug, LevelC);
            Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
            Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);
        }

        if (PlugNum == FindPRGBPlug && PlayerPrefs.GetString(RPGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(RPGPlugTime, RPGLevelBTime);
            PlayerPrefs.SetString(RPGPlug, LevelB);
            Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
            Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);
        }

        if (PlugNum == FindPRGAPlug && PlayerPrefs.GetString(RPGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(RPGPlugTime, RPGLevelATime);
            PlayerPrefs.SetString(RPGPlug, LevelA);
            Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
            Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);
        }

        // The SLG blocks mirror the RPG ones, with reductions of 10, 25 and 40.
        if (PlugNum == FindSLGCPlug && PlayerPrefs.GetString(SLGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(SLGPlugTime, SLGLevelCTime);
            PlayerPrefs.SetString(SLGPlug, LevelC);
            Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
            Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
        }

        if (PlugNum == FindSLGBPlug && PlayerPrefs.GetString(SLGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(SLGPlugTime, SLGLevelBTime);
            PlayerPrefs.SetString(SLGPlug, LevelB);
            Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
            Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
        }

        if (PlugNum == FindSLGAPlug && PlayerPrefs.GetString(SLGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(SLGPlugTime, SLGLevelATime);
            PlayerPrefs.SetString(SLGPlug, LevelA);
            Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
            Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
        }

        // The SG blocks use reductions of 5, 10 and 16.
        if (PlugNum == FindSGCPlug && PlayerPrefs.GetString(SGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(SGPlugTime, SGLevelCTime);
            PlayerPrefs.SetString(SGPlug, LevelC);
            Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
            Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
        }

        if (PlugNum == FindSGBPlug && PlayerPrefs.GetString(SGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(SGPlugTime, SGLevelBTime);
            PlayerPrefs.SetString(SGPlug, LevelB);
            Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
            Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
        }

        if (PlugNum == FindSGAPlug && PlayerPrefs.GetString(SGPlug) != LevelS)
        {
            PlayerPrefs.SetInt(SGPlugTime, SGLevelATime);
            PlayerPrefs.SetString(SGPlug, LevelA);
            Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
            Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
        }
        #endregion
        // Callers get 0 for nothing found, 10 for a find that was not stored, or the id of the
        // grade just saved.
        return PlugNum;
    }

   //获得S级插件
    public static void GetRPGSPlug()
    {
        // Sets grade S with no roll and no grade check, and applies the 85 reduction the same way
        // as the found grades.
        PlayerPrefs.SetInt(RPGPlugTime, RPGLevelSTime);
        PlayerPrefs.SetString(RPGPlug, LevelS);
        Develop.SetGameTime("RPGTime_O", RPGPlugTime, Develop.RPGTime_O_value);
        Develop.SetGameTime("RPGTime_C", RPGPlugTime, Develop.RPGTime_C_value);
    }

    public static void GetSLGSPlug()
    {
        // Sets SLG grade S with a 52 reduction, using the same steps as GetRPGSPlug.
        PlayerPrefs.SetInt(SLGPlugTime, SLGLevelSTime);
        PlayerPrefs.SetString(SLGPlug, LevelS);
        Develop.SetGameTime("SLGTime_O", SLGPlugTime, Develop.SLGTime_O_value);
        Develop.SetGameTime("SLGTime_C", SLGPlugTime, Develop.SLGTime_C_value);
    }

    public static void GetSGSPlug()
    {
        // Sets SG grade S with a 22 reduction.
        PlayerPrefs.SetInt(SGPlugTime, SGLevelSTime);
        PlayerPrefs.SetString(SGPlug, LevelS);
        Develop.SetGameTime("SGTime_O", SGPlugTime, Develop.SGTime_O_value);
        Develop.SetGameTime("SGTime_C", SGPlugTime, Develop.SGTime_C_value);
    }
}
