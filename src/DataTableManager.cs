/*
 * Loads game reference tables from CSV text assets into integer-keyed dictionaries and serves
 * localized strings from three of them. At startup Awake publishes the component through the
 * static Instance, and Start runs Initialize. Initialize hands each bound TextAsset, with a row
 * callback, to MADUtils.CSVLoad. The loader splits the text into lines and comma-separated fields
 * and calls the callback once per data row, which parses the fields into a Ref* object and adds it
 * under the id in the first column. The three text getters pick a column from the saved language
 * setting and per-language Inspector switches, falling back to English.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Receives the fields of one CSV data row, already split on commas. The handler does all parsing,
/// so each handler fixes the column count and the column types its file must have.
/// </summary>
public delegate void AddDictionary(string[] str);

public class DataTableManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no check for an existing value, so with two instances in a scene the
    /// one whose Awake runs last wins.
    /// </summary>
    public static DataTableManager Instance;

    //csv로 만든 text 파일을 에디터를 통해서 연결한다.
    public TextAsset csv_Language; // CSV Binding
    public TextAsset csv_InforText; // CSV Binding
    public TextAsset csv_Zombie; // CSV Binding
    public TextAsset csv_Datatext; // CSV Binding
    public TextAsset csv_Weapons; // CSV Binding
    public TextAsset csv_Stage; // CSV Binding
    public TextAsset csv_Stage_B; // CSV Binding
    public TextAsset csv_Stage_A; // CSV Binding
    public TextAsset csv_Weapon; // CSV Binding

    //아이템 타입에 따라서 국가별로 텍스트를 바꿀수있다.
    public bool EN = false;
    /// <summary>
    /// KR through GE each gate one non-English column in GetLanguageData, GetInfortextData and
    /// GetDatatext. While a flag is false, a player whose saved language is that one gets the EN
    /// column instead. All default to false, so the listed languages read English until switched on
    /// in the Inspector.
    /// </summary>
    public bool KR = false;
    public bool JP = false;
    public bool CN = false;
    public bool TI = false;
    public bool IN = false;
    public bool RU = false;
    public bool VI = false;
    public bool PO = false;
    public bool GE = false;

    /// <summary>
    /// Each table is keyed by the integer in the row's first column. Rows are added with
    /// Dictionary.Add, so a repeated id within one file throws ArgumentException and halts
    /// Initialize. Reads through the indexer throw KeyNotFoundException for an id the file lacks.
    /// </summary>
    public Dictionary<int, RefZombie> refZombie = new Dictionary<int, RefZombie>();
    public Dictionary<int, RefWeapons> refWeapons = new Dictionary<int, RefWeapons>(); // weapons DB
    public Dictionary<int, RefWeapon> refWeapon = new Dictionary<int, RefWeapon>();
    public Dictionary<int, RefLanguage> refLanguage = new Dictionary<int, RefLanguage>();
    public Dictionary<int, RefInforText> refInforText = new Dictionary<int, RefInforText>();
    public Dictionary<int, RefTurret> refTurret = new Dictionary<int, RefTurret>();
    public Dictionary<int, RefFship> refFship = new Dictionary<int, RefFship>();
    public Dictionary<int, RefMship> refMship = new Dictionary<int, RefMship>();
    public Dictionary<int, RefStage> refStage = new Dictionary<int, RefStage>();
    /// <summary>
    /// The A and B stage tables use the same RefStage layout as refStage but come from their own
    /// CSV files, so an id may appear in all three tables without conflict.
    /// </summary>
    public Dictionary<int, RefStage> refStage_B = new Dictionary<int, RefStage>();
    public Dictionary<int, RefStage> refStage_A = new Dictionary<int, RefStage>();
    public Dictionary<int, RefItem> refItem = new Dictionary<int, RefItem>();
    public Dictionary<int, RefDataText> refDataText = new Dictionary<int, RefDataText>();

    /// <summary>
    /// Setting Instance in Awake makes it available before any Start in the scene runs, but the
    /// tables stay empty until this component's own Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Because the tables are filled here rather than in Awake, another script's Start may run
    /// first, find Instance set and read empty dictionaries. Unity does not fix the Start order
    /// between scripts unless an execution order is configured.
    /// </summary>
    void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Loads the files one after another. A TextAsset that is not bound in the inspector, or any
    /// row that fails to parse, throws and leaves every later table unloaded. Only these nine
    /// tables are filled here. refItem, refTurret, refFship and refMship get no rows from this
    /// method.
    /// </summary>
    private void Initialize()
    {
        //csv 불러오는 함수
        MADUtils.CSVLoad(this.csv_Language, new AddDictionary(AddDictionaryRefLanguage));
        MADUtils.CSVLoad(this.csv_InforText, new AddDictionary(AddDictionaryRefInforText));
        MADUtils.CSVLoad(this.csv_Zombie, new AddDictionary(AddDictionaryRefZombie));
        MADUtils.CSVLoad(this.csv_Weapons, new AddDictionary(AddDictionaryRefWeapons));
        MADUtils.CSVLoad(this.csv_Datatext, new AddDictionary(AddDictionaryRefDataText));
        MADUtils.CSVLoad(this.csv_Stage, new AddDictionary(AddDictionaryRefStage));
        MADUtils.CSVLoad(this.csv_Stage_B, new AddDictionary(AddDictionaryRefStage_B));
        MADUtils.CSVLoad(this.csv_Stage_A, new AddDictionary(AddDictionaryRefStage_A));
        MADUtils.CSVLoad(this.csv_Weapon, new AddDictionary(AddDictionaryRefWeapon));
        Debug.Log("csv...LOAD done");
    }

    /// <summary>
    /// Returns the text for id l_num from refLanguage, in the column chosen by the saved Language
    /// preference. For the EN setting the EN column is returned. For any other listed language the
    /// matching column is returned only when its Inspector flag is set, and otherwise the EN column
    /// is returned. For example, with the preference equal to (int)Language.RU and RU false, the
    /// result is refLanguage[l_num].EN. A preference that matches no case returns an empty string,
    /// and an id missing from the table throws KeyNotFoundException.
    /// </summary>
    public string GetLanguageData(int l_num)
    {
        string s = string.Empty;

        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so until a language is
        // stored, whichever Language member equals 0 decides the column.
        switch (PlayerPrefs.GetInt("Language"))
        {
            // English is returned without checking the EN flag.
            case (int)Language.EN: s = refLanguage[l_num].EN; break;
            case (int)Language.KR:
                if (KR)
                {
                    // The KR setting reads the KO field.
                    s = refLanguage[l_num].KO;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.JP:
                if (JP)
                {
                    s = refLanguage[l_num].JP;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.CN:
                if (CN)
                {
                    s = refLanguage[l_num].CN;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.TI:
                if (TI)
                {
                    s = refLanguage[l_num].TI;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.IN:
                if (IN)
                {
                    s = refLanguage[l_num].IN;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.RU:
                if (RU)
                {
                    s = refLanguage[l_num].RU;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.VI:
                if (VI)
                {
                    s = refLanguage[l_num].VI;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.PO:
                if (PO)
                {
                    s = refLanguage[l_num].PO;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            case (int)Language.GE:
                if (GE)
                {
                    s = refLanguage[l_num].GE;
                }
                else
                {
                    s = refLanguage[l_num].EN;
                }
                break;
            default:
                break;
        }

        return s;
    }

    /// <summary>
    /// Same selection rules as GetLanguageData, including the flags and the EN fallback, applied to
    /// refInforText.
    /// </summary>
    public string GetInfortextData(int l_num)
    {
        string s = string.Empty;

        switch (PlayerPrefs.GetInt("Language"))
        {
            case (int)Language.EN: s = refInforText[l_num].EN; break;
            case (int)Language.KR:
                if (KR)
                {
                    s = refInforText[l_num].KO;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.JP:
                if (JP)
                {
                    s = refInforText[l_num].JP;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.CN:
                if (CN)
                {
                    s = refInforText[l_num].CN;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.TI:
                if (TI)
                {
                    s = refInforText[l_num].TI;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.IN:
                if (IN)
                {
                    s = refInforText[l_num].IN;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.RU:
                if (RU)
                {
                    s = refInforText[l_num].RU;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.VI:
                if (VI)
                {
                    s = refInforText[l_num].VI;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.PO:
                if (PO)
                {
                    s = refInforText[l_num].PO;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            case (int)Language.GE:
                if (GE)
                {
                    s = refInforText[l_num].GE;
                }
                else
                {
                    s = refInforText[l_num].EN;
                }
                break;
            default:
                break;
        }

        return s;
    }

    /// <summary>
    /// Same selection as GetLanguageData, over refDataText. Changing the language rules in one
    /// getter leaves the other two on the old rules.
    /// </summary>
    public string GetDatatext(int l_num)
    {
        string s = string.Empty;

        switch (PlayerPrefs.GetInt("Language"))
        {
            case (int)Language.EN: s = refDataText[l_num].EN; break;
            case (int)Language.KR:
                if (KR)
                {
                    s = refDataText[l_num].KO;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.JP:
                if (JP)
                {
                    s = refDataText[l_num].JP;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.CN:
                if (CN)
                {
                    s = refDataText[l_num].CN;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.TI:
                if (TI)
                {
                    s = refDataText[l_num].TI;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.IN:
                if (IN)
                {
                    s = refDataText[l_num].IN;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.RU:
                if (RU)
                {
                    s = refDataText[l_num].RU;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.VI:
                if (VI)
                {
                    s = refDataText[l_num].VI;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.PO:
                if (PO)
                {
                    s = refDataText[l_num].PO;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            case (int)Language.GE:
                if (GE)
                {
                    s = refDataText[l_num].GE;
                }
                else
                {
                    s = refDataText[l_num].EN;
                }
                break;
            default:
                break;
        }

        return s;
    }

    //딕셔너리에 csv 파일 데이터 넣어주기
    void AddDictionaryRefZombie(string[] str)
    {
        // Expects 13 columns. A shorter row throws IndexOutOfRangeException, and extra columns are
        // ignored. Decimals are read with a dot, whatever the device's culture.
        refZombie.Add(Convert.ToInt32(str[0]), new RefZombie()
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_UNLOCK = Convert.ToString(str[2]),
            ITEM_DAMAGE = Convert.ToInt32(str[3]),
            ITEM_ATSPEED = Convert.ToSingle(str[4], CultureInfo.InvariantCulture),
            ITEM_MOVESPEED = Convert.ToSingle(str[5], CultureInfo.InvariantCulture),
            ITEM_HP = Convert.ToInt32(str[6]),
            ITEM_BUY_PRICE = Convert.ToInt32(str[7]),
            ITEM_UPGRADE_PRICE = Convert.ToInt32(str[8]),
            ITEM_COST = Convert.ToInt32(str[9]),
            ITEM_ZVIRUS_NEED = Convert.ToInt32(str[10]),
            ITEM_ZVIRUS_OUT = Convert.ToInt32(str[11]),
            ITEM_ETC = Convert.ToInt32(str[12])
        });
    }

    /// <summary>
    /// Expects 11 columns: the id, then W_NAME parsed as an integer, W_UNLOCK and W_ETC kept as raw
    /// strings, and the rest as integers. A non-numeric W_NAME or an empty numeric cell throws
    /// FormatException. A shorter row throws IndexOutOfRangeException.
    /// </summary>
    void AddDictionaryRefWeapons(string[] str)
    {
        refWeapons.Add(Convert.ToInt32(str[0]), new RefWeapons()
        {
            W_NAME = Convert.ToInt32(str[1]),
            W_UNLOCK = Convert.ToString(str[2]),
            W_TYPE = Convert.ToInt32(str[3]),
            W_DAMAGE = Convert.ToInt32(str[4]),
            W_BULLET = Convert.ToInt32(str[5]),
            W_SP = Convert.ToInt32(str[6]),
            W_SP_VAL = Convert.ToInt32(str[7]),
            W_B_PRICE = Convert.ToInt32(str[8]),
            W_U_PRICE = Convert.ToInt32(str[9]),
            W_ETC = Convert.ToString(str[10])
        });
    }

    /// <summary>
    /// Parses an eight-column layout of id, name, unlock, damage, fire rate, buy price, upgrade
    /// price and extra text. The fire rate is read with a dot as the decimal separator whatever the
    /// device culture, so 0.25 stays a quarter.
    /// </summary>
    void AddDictionaryRefItem(string[] str)
    {
        refItem.Add(Convert.ToInt32(str[0]), new RefItem()
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_UNLOCK = Convert.ToString(str[2]),
            ITEM_DAMAGE = Convert.ToInt32(str[3]),
            ITEM_FIRERATE = Convert.ToSingle(str[4], CultureInfo.InvariantCulture),
            ITEM_BUYPRICE = Convert.ToInt32(str[5]),
            ITEM_UPGRADEPRICE = Convert.ToInt32(str[6]),
            ITEM_ETC = Convert.ToString(str[7])
        });
    }

    /// <summary>
    /// Same eight-column layout and parsing as AddDictionaryRefItem, filling refTurret.
    /// </summary>
    void AddDictionaryRefTurret(string[] str)
    {
        refTurret.Add(Convert.ToInt32(str[0]), new RefTurret()
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_UNLOCK = Convert.ToString(str[2]),
            ITEM_DAMAGE = Convert.ToInt32(str[3]),
            ITEM_FIRERATE = Convert.ToSingle(str[4], CultureInfo.InvariantCulture),
            ITEM_BUYPRICE = Convert.ToInt32(str[5]),
            ITEM_UPGRADEPRICE = Convert.ToInt32(str[6]),
            ITEM_ETC = Convert.ToString(str[7])
        });
    }

    /// <summary>
    /// Same eight-column layout and parsing as AddDictionaryRefItem, filling refFship.
    /// </summary>
    void AddDictionaryRefFship(string[] str)
    {
        refFship.Add(Convert.ToInt32(str[0]), new RefFship()
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_UNLOCK = Convert.ToString(str[2]),
            ITEM_DAMAGE = Convert.ToInt32(str[3]),
            ITEM_FIRERATE = Convert.ToSingle(str[4], CultureInfo.InvariantCulture),
            ITEM_BUYPRICE = Convert.ToInt32(str[5]),
            ITEM_UPGRADEPRICE = Convert.ToInt32(str[6]),
            ITEM_ETC = Convert.ToString(str[7])
        });
    }

    /// <summary>
    /// Same eight-column layout and parsing as AddDictionaryRefItem, filling refMship.
    /// </summary>
    void AddDictionaryRefMship(string[] str)
    {
        refMship.Add(Convert.ToInt32(str[0]), new RefMship()
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_UNLOCK = Convert.ToString(str[2]),
            ITEM_DAMAGE = Convert.ToInt32(str[3]),
            ITEM_FIRERATE = Convert.ToSingle(str[4], CultureInfo.InvariantCulture),
            ITEM_BUYPRICE = Convert.ToInt32(str[5]),
            ITEM_UPGRADEPRICE = Convert.ToInt32(str[6]),
            ITEM_ETC = Convert.ToString(str[7])
        });
    }

    /// <summary>
    /// Expects 20 columns: the id, a name string, then 18 integers in the order STAGE_LV,
    /// STAGE_BOSS, STAGE_M1 to STAGE_M10, STAGE_BG_MAP, STAGE_BGM, STAGE_GETITEM, STAGE_OBSTACLE,
    /// STAGE_GETGOLD and STAGE_GETBONE. Every numeric cell must hold a whole number; a cell such as
    /// 1.5, or an empty cell, throws FormatException.
    /// </summary>
    void AddDictionaryRefStage(string[] str)
    {
        refStage.Add(Convert.ToInt32(str[0]), new RefStage()
        {
            STAGE_NAME = Convert.ToString(str[1]),
            STAGE_LV = Convert.ToInt32(str[2]),
            STAGE_BOSS = Convert.ToInt32(str[3]),
            STAGE_M1 = Convert.ToInt32(str[4]),
            STAGE_M2 = Convert.ToInt32(str[5]),
            STAGE_M3 = Convert.ToInt32(str[6]),
            STAGE_M4 = Convert.ToInt32(str[7]),
            STAGE_M5 = Convert.ToInt32(str[8]),
            STAGE_M6 = Convert.ToInt32(str[9]),
            STAGE_M7 = Convert.ToInt32(str[10]),
            STAGE_M8 = Convert.ToInt32(str[11]),
            STAGE_M9 = Convert.ToInt32(str[12]),
            STAGE_M10 = Convert.ToInt32(str[13]),
            STAGE_BG_MAP = Convert.ToInt32(str[14]),
            STAGE_BGM = Convert.ToInt32(str[15]),
            STAGE_GETITEM = Convert.ToInt32(str[16]),
            STAGE_OBSTACLE = Convert.ToInt32(str[17]),
            STAGE_GETGOLD = Convert.ToInt32(str[18]),
            STAGE_GETBONE = Convert.ToInt32(str[19])
        });
    }
    /// <summary>
    /// Column mapping identical to AddDictionaryRefStage, writing into refStage_B. A change to the
    /// stage columns needs the same edit in all three stage handlers.
    /// </summary>
    void AddDictionaryRefStage_B(string[] str)
    {
        refStage_B.Add(Convert.ToInt32(str[0]), new RefStage()
        {
            STAGE_NAME = Convert.ToString(str[1]),
            STAGE_LV = Convert.ToInt32(str[2]),
            STAGE_BOSS = Convert.ToInt32(str[3]),
            STAGE_M1 = Convert.ToInt32(str[4]),
            STAGE_M2 = Convert.ToInt32(str[5]),
            STAGE_M3 = Convert.ToInt32(str[6]),
            STAGE_M4 = Convert.ToInt32(str[7]),
            STAGE_M5 = Convert.ToInt32(str[8]),
            STAGE_M6 = Convert.ToInt32(str[9]),
            STAGE_M7 = Convert.ToInt32(str[10]),
            STAGE_M8 = Convert.ToInt32(str[11]),
            STAGE_M9 = Convert.ToInt32(str[12]),
            STAGE_M10 = Convert.ToInt32(str[13]),
            STAGE_BG_MAP = Convert.ToInt32(str[14]),
            STAGE_BGM = Convert.ToInt32(str[15]),
            STAGE_GETITEM = Convert.ToInt32(str[16]),
            STAGE_OBSTACLE = Convert.ToInt32(str[17]),
            STAGE_GETGOLD = Convert.ToInt32(str[18]),
            STAGE_GETBONE = Convert.ToInt32(str[19])

        });
    }
    /// <summary>
    /// Column mapping identical to AddDictionaryRefStage, writing into refStage_A.
    /// </summary>
    void AddDictionaryRefStage_A(string[] str)
    {
        refStage_A.Add(Convert.ToInt32(str[0]), new RefStage()
        {
            STAGE_NAME = Convert.ToString(str[1]),
            STAGE_LV = Convert.ToInt32(str[2]),
            STAGE_BOSS = Convert.ToInt32(str[3]),
            STAGE_M1 = Convert.ToInt32(str[4]),
            STAGE_M2 = Convert.ToInt32(str[5]),
            STAGE_M3 = Convert.ToInt32(str[6]),
            STAGE_M4 = Convert.ToInt32(str[7]),
            STAGE_M5 = Convert.ToInt32(str[8]),
            STAGE_M6 = Convert.ToInt32(str[9]),
            STAGE_M7 = Convert.ToInt32(str[10]),
            STAGE_M8 = Convert.ToInt32(str[11]),
            STAGE_M9 = Convert.ToInt32(str[12]),
            STAGE_M10 = Convert.ToInt32(str[13]),
            STAGE_BG_MAP = Convert.ToInt32(str[14]),
            STAGE_BGM = Convert.ToInt32(str[15]),
            STAGE_GETITEM = Convert.ToInt32(str[16]),
            STAGE_OBSTACLE = Convert.ToInt32(str[17]),
            STAGE_GETGOLD = Convert.ToInt32(str[18]),
            STAGE_GETBONE = Convert.ToInt32(str[19])

        });
    }

    /// <summary>
    /// Expects 13 columns. The rarity and the three type columns go through Convert.ToByte, so they
    /// must be whole numbers from 0 to 255, and a value outside that range throws
    /// OverflowException. Both attack speeds are parsed with the invariant culture, so 0.5 reads as
    /// one half on any device.
    /// </summary>
    void AddDictionaryRefWeapon(string[] str)
    {
        refWeapon.Add(Convert.ToInt32(str[0]), new RefWeapon()
        {
            ITEM_NAME = Convert.ToString(str[1]),
            ITEM_RARITY = Convert.ToByte(str[2]),
            ITME_GTYPE = Convert.ToByte(str[3]),
            ITME_GTYPE2 = Convert.ToByte(str[4]),
            ITME_BTYPE = Convert.ToByte(str[5]),
            ITEM_DAMAGE = Convert.ToInt32(str[6]),
            ITEM_CLIP = Convert.ToInt32(str[7]),
            ITEM_ATSPEED1 = Convert.ToSingle(str[8], CultureInfo.InvariantCulture),
            ITEM_ATSPEED2 = Convert.ToSingle(str[9], CultureInfo.InvariantCulture),
            ITEM_SCOPE = Convert.ToInt32(str[10]),
            ITEM_NOISE = Convert.ToInt32(str[11]),
            ITEM_PRICE = Convert.ToInt32(str[12])
        });
    }

    /// <summary>
    /// Column order fixes the language of each field: column 1 is EN, then KO, JP, CN, TI, IN, RU,
    /// VI, PO and GE fill columns 2 to 10. Text cells cannot hold commas, because the loader splits
    /// on every comma and the row's later columns would shift by one.
    /// </summary>
    void AddDictionaryRefLanguage(string[] str)
    {
        refLanguage.Add(Convert.ToInt32(str[0]), new RefLanguage()
        {
            EN = Convert.ToString(str[1]),
            KO = Convert.ToString(str[2]),
            JP = Convert.ToString(str[3]),
            CN = Convert.ToString(str[4]),
            TI = Convert.ToString(str[5]),
            IN = Convert.ToString(str[6]),
            RU = Convert.ToString(str[7]),
            VI = Convert.ToString(str[8]),
            PO = Convert.ToString(str[9]),
            GE = Convert.ToString(str[10])
        });
    }

    /// <summary>
    /// Same 11-column language layout as AddDictionaryRefLanguage, filling refInforText.
    /// </summary>
    void AddDictionaryRefInforText(string[] str)
    {
        refInforText.Add(Convert.ToInt32(str[0]), new RefInforText()
        {
            EN = Convert.ToString(str[1]),
            KO = Convert.ToString(str[2]),
            JP = Convert.ToString(str[3]),
            CN = Convert.ToString(str[4]),
            TI = Convert.ToString(str[5]),
            IN = Convert.ToString(str[6]),
            RU = Convert.ToString(str[7]),
            VI = Convert.ToString(str[8]),
            PO = Convert.ToString(str[9]),
            GE = Convert.ToString(str[10])

        });
    }

    /// <summary>
    /// Same 11-column language layout as AddDictionaryRefLanguage, filling refDataText.
    /// </summary>
    void AddDictionaryRefDataText(string[] str)
    {
        refDataText.Add(Convert.ToInt32(str[0]), new RefDataText()
        {
            EN = Convert.ToString(str[1]),
            KO = Convert.ToString(str[2]),
            JP = Convert.ToString(str[3]),
            CN = Convert.ToString(str[4]),
            TI = Convert.ToString(str[5]),
            IN = Convert.ToString(str[6]),
            RU = Convert.ToString(str[7]),
            VI = Convert.ToString(str[8]),
            PO = Convert.ToString(str[9]),
            GE = Convert.ToString(str[10])

        });
    }
}

/// <summary>
/// Holds the generic CSV reader. It knows nothing about columns and leaves all parsing to the
/// callback.
/// </summary>
public class MADUtils
{
    //csv 파일 불러올때 딕셔너리에 넣어줄때 쓰는 함수
    public static void CSVLoad(TextAsset csvFile, AddDictionary addDictionary)
    {
        // Lines are split on '\n'; a '\r' left by CRLF line ends is cut from each line below.
        string[] parsedCSV = csvFile.text.Split('\n');
        string[] fields = null;

        // Starting at 1 skips the first line, which is treated as a header, so a file whose first
        // line is data loses that row.
        for (int i = 1; i < parsedCSV.Length; i++)
        {
            string line = parsedCSV[i].TrimEnd('\r');
            // An empty line, such as the last one that a trailing newline leaves, holds no row.
            if (line.Length == 0) continue;
            // Plain splitting with no quote handling, so a quoted cell that contains a comma still
            // becomes two fields. Spaces around commas stay in the fields, and string columns keep
            // them as they are.
            fields = line.Split(',');
            // Any exception from the callback leaves the loop, so rows after a bad one in the same
            // file are not added.
            addDictionary(fields);
        }
    }
    public static void DataTableToList()
    {

    }
}

//좀 징글맞지만 구조체 만들어주는 부분이다. 
public class RefDataText
{
    /// <summary>
    /// Field names follow the language columns of the CSV, and the KR setting reads KO.
    /// </summary>
    public string EN;
    public string KO;
    public string JP;
    public string CN;
    public string TI;
    public string IN;
    public string RU;
    public string VI;
    public string PO;
    public string GE;
}

/// <summary>
/// RefFship, RefItem, RefMship and RefTurret share the same seven fields and are filled by handlers
/// with identical parsing.
/// </summary>
public class RefFship
{
    public string ITEM_NAME;
    public string ITEM_UNLOCK;
    public int ITEM_DAMAGE;
    public float ITEM_FIRERATE;
    public int ITEM_BUYPRICE;
    public int ITEM_UPGRADEPRICE;
    public string ITEM_ETC;
}

public class RefInforText
{
    public string EN;
    public string KO;
    public string JP;
    public string CN;
    public string TI;
    public string IN;
    public string RU;
    public string VI;
    public string PO;
    public string GE;
}

public class RefItem
{
    public string ITEM_NAME;
    public string ITEM_UNLOCK;
    public int ITEM_DAMAGE;
    public float ITEM_FIRERATE;
    public int ITEM_BUYPRICE;
    public int ITEM_UPGRADEPRICE;
    public string ITEM_ETC;
}

public class RefLanguage
{
    public string EN;
    public string KO;
    public string JP;
    public string CN;
    public string TI;
    public string IN;
    public string RU;
    public string VI;
    public string PO;
    public string GE;
}

public class RefMship
{
    public string ITEM_NAME;
    public string ITEM_UNLOCK;
    public int ITEM_DAMAGE;
    public float ITEM_FIRERATE;
    public int ITEM_BUYPRICE;
    public int ITEM_UPGRADEPRICE;
    public string ITEM_ETC;
}

/// <summary>
/// One stage row, shared by refStage, refStage_A and refStage_B.
/// </summary>
public class RefStage
{
    public string STAGE_NAME;
    public int STAGE_LV;
    public int STAGE_BOSS;
    public int STAGE_M1;
    public int STAGE_M2;
    public int STAGE_M3;
    public int STAGE_M4;
    public int STAGE_M5;
    public int STAGE_M6;
    public int STAGE_M7;
    public int STAGE_M8;
    public int STAGE_M9;
    public int STAGE_M10;
    public int STAGE_BG_MAP;
    public int STAGE_BGM;
    public int STAGE_GETITEM;
    public int STAGE_OBSTACLE;
    public int STAGE_GETGOLD;
    public int STAGE_GETBONE;
}

public class RefTurret
{
    public string ITEM_NAME;
    public string ITEM_UNLOCK;
    public int ITEM_DAMAGE;
    public float ITEM_FIRERATE;
    public int ITEM_BUYPRICE;
    public int ITEM_UPGRADEPRICE;
    public string ITEM_ETC;
}

/// <summary>
/// The byte fields limit rarity and the three type codes to 0 through 255.
/// </summary>
public class RefWeapon // weapons DB
{
    public string ITEM_NAME;
    public byte ITEM_RARITY;
    public byte ITME_GTYPE;
    public byte ITME_GTYPE2;
    public byte ITME_BTYPE;
    public int ITEM_DAMAGE;
    public int ITEM_CLIP;
    public float ITEM_ATSPEED1;
    public float ITEM_ATSPEED2;
    public int ITEM_SCOPE;
    public int ITEM_NOISE;
    public int ITEM_PRICE;
}

/// <summary>
/// W_NAME is an integer here, unlike the string names in the other item tables.
/// </summary>
public class RefWeapons
{
    public int W_NAME;
    public string W_UNLOCK;
    public int W_TYPE;
    public int W_DAMAGE;
    public int W_BULLET;
    public int W_SP;
    public int W_SP_VAL;
    public int W_B_PRICE;
    public int W_U_PRICE;
    public string W_ETC;
}

/// <summary>
/// Filled by AddDictionaryRefZombie, with fields in the order of its CSV columns.
/// </summary>
public class RefZombie
{
    public string ITEM_NAME;
    public string ITEM_UNLOCK;
    public int ITEM_DAMAGE;
    public float ITEM_ATSPEED;
    public float ITEM_MOVESPEED;
    public int ITEM_HP;
    public int ITEM_BUY_PRICE;
    public int ITEM_UPGRADE_PRICE;
    public int ITEM_COST;
    public int ITEM_ZVIRUS_NEED;
    public int ITEM_ZVIRUS_OUT;
    public int ITEM_ETC;
}
