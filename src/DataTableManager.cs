/*
 * Loads CSV text assets into id-keyed lookup tables and serves localized strings from them. Awake
 * publishes the component as Instance and Start fills the tables. Each AddDictionary method is a
 * row callback for MADUtils.CSVLoad: it parses one row's fields by column position into a
 * RefWeapon, RefSkin, RefLanguage or RefInforText object and adds it under the integer id in
 * column 0. GetLanguageData and GetInfortextData pick one column of a stored row by the integer
 * saved under the PlayerPrefs key Language.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Ref acquisition Table class
/// </summary>

public class DataTableManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last if there is more than one.
    /// </summary>
    public static DataTableManager Instance;

    public TextAsset csv_Skin;
    /// <summary>
    /// Initialize reads indexes 0 to 3, so the array needs four assigned assets.
    /// </summary>
    public TextAsset[] csv_Weapon = new TextAsset[4];

    public TextAsset csv_Language;
    public TextAsset csv_InforText;


    /// <summary>
    /// Replaced in Initialize by the refWeapon_1 dictionary itself, so both names then refer to one
    /// table.
    /// </summary>
    public Dictionary<int, RefWeapon> refWeapon = new Dictionary<int, RefWeapon>();

    public Dictionary<int, RefLanguage> refLanguage = new Dictionary<int, RefLanguage>();
    public Dictionary<int, RefInforText> refInforText = new Dictionary<int, RefInforText>();

    public Dictionary<int, RefSkin> refSkin = new Dictionary<int, RefSkin>();

    /// <summary>
    /// These are filled from csv_Weapon 0 to 3 in order, each keyed by the id in a row's column 0.
    /// </summary>
    public Dictionary<int, RefWeapon> refWeapon_1 = new Dictionary<int, RefWeapon>();
    public Dictionary<int, RefWeapon> refWeapon_2 = new Dictionary<int, RefWeapon>();
    public Dictionary<int, RefWeapon> refWeapon_3 = new Dictionary<int, RefWeapon>();
    public Dictionary<int, RefWeapon> refWeapon_4 = new Dictionary<int, RefWeapon>();



    public int Max_MissionStage =50;
        public int Max_W1 =10;
    public int Max_W2 = 10;
    public int Max_W3 = 10;
    public int Max_W4 = 10;


    void Awake () {
		Instance = this;
	}


    /// <summary>
    /// The tables are filled here and not in Awake, so a lookup made from another component's Awake
    /// finds them empty.
    /// </summary>
    void Start()
    {
        Initialize();
    }
    void OnGUI()
    {


    }

    void Initialize()
    {



        // Each call parses every row after the header line of one asset. A bad number or a
        // repeated id throws out of Initialize, and the loads after it do not run.
        MADUtils.CSVLoad(csv_Weapon[0], AddDictionaryRefWeapon1);
        MADUtils.CSVLoad(csv_Weapon[1], AddDictionaryRefWeapon2);
        MADUtils.CSVLoad(csv_Weapon[2], AddDictionaryRefWeapon3);
        MADUtils.CSVLoad(csv_Weapon[3], AddDictionaryRefWeapon4);
        // This assigns a reference and does not copy, so changes through either name show in both.
        refWeapon = refWeapon_1;

        MADUtils.CSVLoad(csv_Language, AddDictionaryRefLanguage);
        MADUtils.CSVLoad(csv_InforText, AddDictionaryRefInforText);
        MADUtils.CSVLoad(csv_Skin, AddDictionaryRefSkin);

        Debug.Log("csv...LOAD done");
    }

    /// <summary>
    /// Returns the text with id l_num in the language chosen through PlayerPrefs. An id absent from
    /// refLanguage throws KeyNotFoundException.
    /// </summary>
    public string GetLanguageData(int l_num)
    {
        string L_data = string.Empty;
        // A missing key reads as 0, which selects EN. Indexes 0 to 9 select EN, KO, JP, CN, TI,
        // IN, RU, VI, PO and GE, matching CSV columns 1 to 10.
        switch (PlayerPrefs.GetInt("Language"))
        {
            case 0:
                L_data = refLanguage[l_num].EN;
                break;
            case 1:
                L_data = refLanguage[l_num].KO;
                break;
            case 2:
                L_data = refLanguage[l_num].JP;
                break;
            case 3:
                L_data = refLanguage[l_num].CN;
                break;
            case 4:
                L_data = refLanguage[l_num].TI;
                break;
            case 5:
                L_data = refLanguage[l_num].IN;
                break;
            case 6:
                L_data = refLanguage[l_num].RU;
                break;
            case 7:
                L_data = refLanguage[l_num].VI;
                break;
            case 8:
                L_data = refLanguage[l_num].PO;
                break;
            case 9:
                L_data = refLanguage[l_num].GE;
                break;

        }
               

        // A language value outside 0 to 9 matches no case and returns string.Empty without
        // touching the table.
        return L_data;
    }



    /// <summary>
    /// Uses the same language selection as GetLanguageData but reads refInforText. Unknown ids
    /// throw, and unknown language values return string.Empty.
    /// </summary>
    public string GetInfortextData(int l_num)
    {
        string L_data = string.Empty;
        switch (PlayerPrefs.GetInt("Language"))
        {
            case 0:
                L_data = refInforText[l_num].EN;
                break;
            case 1:
                L_data = refInforText[l_num].KO;
                break;
            case 2:
                L_data = refInforText[l_num].JP;
                break;
            case 3:
                L_data = refInforText[l_num].CN;
                break;
            case 4:
                L_data = refInforText[l_num].TI;
                break;
            case 5:
                L_data = refInforText[l_num].IN;
                break;
            case 6:
                L_data = refInforText[l_num].RU;
                break;
            case 7:
                L_data = refInforText[l_num].VI;
                break;
            case 8:
                L_data = refInforText[l_num].PO;
                break;
            case 9:
                L_data = refInforText[l_num].GE;
                break;

        }


        return L_data;
    }



                /// <summary>
                /// Expects 12 columns, with the id in column 0 and ITEM_ETC in column 11.
                /// Non-numeric text throws FormatException, and a byte field above 255 throws
                /// OverflowException.
                /// </summary>
                void AddDictionaryRefSkin(string[] str)
        {
            // Dictionary.Add throws ArgumentException when the id already exists, so ids must be
            // unique within a file.
            refSkin.Add(System.Convert.ToInt32(str[0]),

                new RefSkin
                {
                    ITEM_NAME = System.Convert.ToString(str[1]),
                    ITEM_RARITY = System.Convert.ToByte(str[2]),
                    ITEM_HP = System.Convert.ToInt32(str[3]),
                    ITEM_SHIELD = System.Convert.ToInt32(str[4]),
                    ITEM_MOVESPEED = System.Convert.ToInt32(str[5]),
                    ITEM_SP = System.Convert.ToByte(str[6]),
                    ITEM_SP_VALUE = System.Convert.ToInt32(str[7]),
                    PRICE_TYPE = System.Convert.ToByte(str[8]),
                    BUY_PRICE = System.Convert.ToInt32(str[9]),
                    UPGRADE_PRICE = System.Convert.ToInt32(str[10]),
                    ITEM_ETC = System.Convert.ToString(str[11])
                }
            );

        }


		/// <summary>
		/// Expects 13 columns: the id, then the RefWeapon fields in declaration order, ending with
		/// ITEM_ETC in column 12. ITEM_ATSPEED is parsed by Convert.ToSingle using the current
		/// culture's decimal separator.
		/// </summary>
		void AddDictionaryRefWeapon1(string[] str)
    {

        // Rows go only into refWeapon_1, which refWeapon also names once Initialize has run.
        refWeapon_1.Add(System.Convert.ToInt32(str[0]),
        new RefWeapon
        {
            ITEM_NAME = System.Convert.ToString(str[1]),
            ITEM_RARITY = System.Convert.ToByte(str[2]),
            ITEM_GTYPE1 = System.Convert.ToByte(str[3]),
            ITEM_GTYPE2 = System.Convert.ToByte(str[4]),
            ITEM_BTYPE1 = System.Convert.ToByte(str[5]),
            ITEM_DAMAGE = System.Convert.ToInt32(str[6]),
            ITEM_ATSPEED = System.Convert.ToSingle(str[7]),
            ITEM_CLIP = System.Convert.ToInt32(str[8]),
            ITEM_DPS = System.Convert.ToInt32(str[9]),
            ITEM_SP_NUM = System.Convert.ToByte(str[10]),
            ITEM_SP_VALUE = System.Convert.ToByte(str[11]),
            ITEM_ETC = System.Convert.ToString(str[12])
        }
    );



}
    /// <summary>
    /// Uses the same column layout as AddDictionaryRefWeapon1 but fills refWeapon_2 from
    /// csv_Weapon[1].
    /// </summary>
    void AddDictionaryRefWeapon2(string[] str)
    {

        refWeapon_2.Add(System.Convert.ToInt32(str[0]),
        new RefWeapon
        {
            ITEM_NAME = System.Convert.ToString(str[1]),
            ITEM_RARITY = System.Convert.ToByte(str[2]),
            ITEM_GTYPE1 = System.Convert.ToByte(str[3]),
            ITEM_GTYPE2 = System.Convert.ToByte(str[4]),
            ITEM_BTYPE1 = System.Convert.ToByte(str[5]),
            ITEM_DAMAGE = System.Convert.ToInt32(str[6]),
            ITEM_ATSPEED = System.Convert.ToSingle(str[7]),
            ITEM_CLIP = System.Convert.ToInt32(str[8]),
            ITEM_DPS = System.Convert.ToInt32(str[9]),
            ITEM_SP_NUM = System.Convert.ToByte(str[10]),
            ITEM_SP_VALUE = System.Convert.ToByte(str[11]),
            ITEM_ETC = System.Convert.ToString(str[12])
        }
    );



    }
    /// <summary>
    /// Uses the same column layout as AddDictionaryRefWeapon1 but fills refWeapon_3 from
    /// csv_Weapon[2].
    /// </summary>
    void AddDictionaryRefWeapon3(string[] str)
    {

        refWeapon_3.Add(System.Convert.ToInt32(str[0]),
        new RefWeapon
        {
            ITEM_NAME = System.Convert.ToString(str[1]),
            ITEM_RARITY = System.Convert.ToByte(str[2]),
            ITEM_GTYPE1 = System.Convert.ToByte(str[3]),
            ITEM_GTYPE2 = System.Convert.ToByte(str[4]),
            ITEM_BTYPE1 = System.Convert.ToByte(str[5]),
            ITEM_DAMAGE = System.Convert.ToInt32(str[6]),
            ITEM_ATSPEED = System.Convert.ToSingle(str[7]),
            ITEM_CLIP = System.Convert.ToInt32(str[8]),
            ITEM_DPS = System.Convert.ToInt32(str[9]),
            ITEM_SP_NUM = System.Convert.ToByte(str[10]),
            ITEM_SP_VALUE = System.Convert.ToByte(str[11]),
            ITEM_ETC = System.Convert.ToString(str[12])
        }
    );



    }
    /// <summary>
    /// Uses the same column layout as AddDictionaryRefWeapon1 but fills refWeapon_4 from
    /// csv_Weapon[3].
    /// </summary>
    void AddDictionaryRefWeapon4(string[] str)
    {

        refWeapon_4.Add(System.Convert.ToInt32(str[0]),
        new RefWeapon
        {
            ITEM_NAME = System.Convert.ToString(str[1]),
            ITEM_RARITY = System.Convert.ToByte(str[2]),
            ITEM_GTYPE1 = System.Convert.ToByte(str[3]),
            ITEM_GTYPE2 = System.Convert.ToByte(str[4]),
            ITEM_BTYPE1 = System.Convert.ToByte(str[5]),
            ITEM_DAMAGE = System.Convert.ToInt32(str[6]),
            ITEM_ATSPEED = System.Convert.ToSingle(str[7]),
            ITEM_CLIP = System.Convert.ToInt32(str[8]),
            ITEM_DPS = System.Convert.ToInt32(str[9]),
            ITEM_SP_NUM = System.Convert.ToByte(str[10]),
            ITEM_SP_VALUE = System.Convert.ToByte(str[11]),
            ITEM_ETC = System.Convert.ToString(str[12])
        }
    );



}

 /// <summary>
 /// Expects 11 columns: the id, then ten language strings in the order the GetLanguageData switch
 /// indexes them.
 /// </summary>
 void AddDictionaryRefLanguage(string[] str)
    {

        // Strings are stored exactly as split, so a translation cannot contain a comma; one would
        // shift every later column.
        refLanguage.Add(
       System.Convert.ToInt32(str[0]),
           new RefLanguage
           {
               EN = System.Convert.ToString(str[1]),
               KO = System.Convert.ToString(str[2]),
               JP = System.Convert.ToString(str[3]),
               CN = System.Convert.ToString(str[4]),
               TI = System.Convert.ToString(str[5]),
               IN = System.Convert.ToString(str[6]),
               RU = System.Convert.ToString(str[7]),
               VI= System.Convert.ToString(str[8]),
               PO = System.Convert.ToString(str[9]),
               GE = System.Convert.ToString(str[10])
           }
    );



    }
/// <summary>
/// Uses the same layout as AddDictionaryRefLanguage but fills refInforText from csv_InforText.
/// </summary>
void AddDictionaryRefInforText(string[] str)
{

        refInforText.Add(
       System.Convert.ToInt32(str[0]),
           new RefInforText
           {
               EN = System.Convert.ToString(str[1]),
               KO = System.Convert.ToString(str[2]),
               JP = System.Convert.ToString(str[3]),
               CN = System.Convert.ToString(str[4]),
               TI = System.Convert.ToString(str[5]),
               IN = System.Convert.ToString(str[6]),
               RU = System.Convert.ToString(str[7]),
               VI = System.Convert.ToString(str[8]),
               PO = System.Convert.ToString(str[9]),
               GE = System.Convert.ToString(str[10])
           }
        );



    }
}
