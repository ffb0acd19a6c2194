/*
 * Loads the game's fixed tables from CSV text assets into arrays and serves them through
 * range-checked lookups, and it also keeps a time-based cache of motion assets. Awake runs every
 * loader in turn. Each loader points the shared cursor fields at one asset's text and pulls fields
 * through GET_ONE_VALUE_FORM_CSV, with GET_ONE_VALUE_FORM_STRING splitting parenthesised groups
 * out of the current field, so only one load can be in progress at a time. Most tables store a row
 * at its ID minus one and stamp mIndex with the ID, and getters return 0, an empty string or false
 * unless the slot's mIndex equals the requested ID. The character-stat methods combine level,
 * item, potion, buff and pet values from these tables. Motion objects are loaded on first request,
 * restamped on each use and dropped by Update after 300 seconds without use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
//----------------------------------------------------------------------
using System.Linq;
using System.Text;
//----------------------------------------------------------------------
public class S03_DATA_OBJECT : MonoBehaviour
{
    /// <summary>
    /// Holds the single component created by Instance. Nothing else shown assigns it, so a copy of
    /// this component added to a scene some other way is not what Instance returns.
    /// </summary>
    private static S03_DATA_OBJECT mInstance = null;
    /// <summary>
    /// Creates the component lazily on first access: a new GameObject named DATA_OBJECT receives
    /// the component. Unity runs Awake inside AddComponent, so the first caller waits while every
    /// CSV table is parsed. Later calls return the cached reference without any loading.
    /// </summary>
    public static S03_DATA_OBJECT Instance
    {
        get
        {
            if (mInstance != null)
            {
                return mInstance;
            }

            GameObject mGameObject = new GameObject("DATA_OBJECT");

            mInstance = mGameObject.AddComponent(typeof(S03_DATA_OBJECT)) as S03_DATA_OBJECT;

            // DontDestroyOnLoad on a component keeps its whole GameObject alive across scene
            // loads, so the tables and motion caches survive scene changes.
            DontDestroyOnLoad(mInstance);

            return mInstance;
        } // get
    } // Instance()

    /// <summary>
    /// Runs once, when Instance adds the component. Every loader replaces the shared cursor fields
    /// before reading, so the loaders do not depend on each other's leftovers, but each one must
    /// finish before the next starts. After the tables, the three motion caches and the character
    /// skin cache are allocated with every slot marked not loaded, time 0 and object null. Update
    /// and the LOAD_*_MOTION_OBJECT methods index these arrays directly, so they must exist before
    /// either runs.
    /// </summary>
    private void Awake()
    {
        // Runs before the loaders, so whatever this call does happens before any CSV text is read.
        S01_GLOBAL_OBJECT.Instance.PLAY_BGM_SOUND(-1, false);

        // Start with an empty cursor: a parser call made before any loader finds the index already
        // at the length and returns 2 instead of reading stale text.
        mCSV_STRING_TOTAL_DATA = string.Empty;
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        // Portal data loads first. If a zone's header is short, that loader returns early, but the
        // loaders below still run because each is a separate call.
        LOAD_PORTAL_FROM_CSV();

        LOAD_BADLANGUAGE_FROM_CSV();

        LOAD_MESSAGE_FROM_CSV();
        LOAD_SERVER_NAME_FROM_CSV();

        LOAD_LEVEL_INFO_FROM_CSV();
        LOAD_ITEM_INFO_FROM_CSV();
        LOAD_SKILL_INFO_FROM_CSV();

        LOAD_NPC_INFO_FROM_CSV();
        LOAD_MONSTER_INFO_FROM_CSV();
        LOAD_QUEST_INFO_FROM_CSV();

        // The character motion cache is indexed [tribe-1, gender-1, motion-1], giving 3 x 2 x 111
        // = 666 slots. The three parallel arrays must keep the same shape, because
        // LOAD_CHARACTER_MOTION_OBJECT and Update index them together with the same three numbers.
        mLOAD_CHARACTER_MOTION_OBJECT = new bool[CHARACTER_MOTION_TRIBE_NUM, CHARACTER_MOTION_GENDERE_NUM, CHARACTER_MOTION_DATA_NUM];
        mTIME_CHARACTER_MOTION_OBJECT = new float[CHARACTER_MOTION_TRIBE_NUM, CHARACTER_MOTION_GENDERE_NUM, CHARACTER_MOTION_DATA_NUM];
        mUNITY_CHARACTER_MOTION_OBJECT = new Object[CHARACTER_MOTION_TRIBE_NUM, CHARACTER_MOTION_GENDERE_NUM, CHARACTER_MOTION_DATA_NUM];

        // New arrays already hold false, 0 and null. The loops set these values explicitly so that
        // the not-loaded state of every slot is stated here.
        for (int i = 0; i < CHARACTER_MOTION_TRIBE_NUM; i++)
        {
            for (int j = 0; j < CHARACTER_MOTION_GENDERE_NUM; j++)
            {
                for (int k = 0; k < CHARACTER_MOTION_DATA_NUM; k++)
                {
                    mLOAD_CHARACTER_MOTION_OBJECT[i, j, k] = false;
                    mTIME_CHARACTER_MOTION_OBJECT[i, j, k] = 0.0f;
                    mUNITY_CHARACTER_MOTION_OBJECT[i, j, k] = null;
                } // for (k)
            } // for (j)
        } // for (i)

        // NPC motion slots are [sort-1, motion-1]: 100 sorts x 3 motions = 300 slots in each of
        // the three parallel arrays.
        mLOAD_NPC_MOTION_OBJECT = new bool[NPC_MOTION_SORT_NUM, NPC_MOTION_DATA_NUM];
        mTIME_NPC_MOTION_OBJECT = new float[NPC_MOTION_SORT_NUM, NPC_MOTION_DATA_NUM];
        mUNITY_NPC_MOTION_OBJECT = new Object[NPC_MOTION_SORT_NUM, NPC_MOTION_DATA_NUM];

        for (int i = 0; i < NPC_MOTION_SORT_NUM; i++)
        {
            for (int j = 0; j < NPC_MOTION_DATA_NUM; j++)
            {
                mLOAD_NPC_MOTION_OBJECT[i, j] = false;
                mTIME_NPC_MOTION_OBJECT[i, j] = 0.0f;
                mUNITY_NPC_MOTION_OBJECT[i, j] = null;
            } // for (j)
        } // for (i)

        // Monster motion slots are [sort-1, motion-1]: 300 sorts x 9 motions = 2700 slots in each
        // of the three parallel arrays.
        mLOAD_MONSTER_MOTION_OBJECT = new bool[MONSTER_MOTION_SORT_NUM, MONSTER_MOTION_DATA_NUM];
        mTIME_MONSTER_MOTION_OBJECT = new float[MONSTER_MOTION_SORT_NUM, MONSTER_MOTION_DATA_NUM];
        mUNITY_MONSTER_MOTION_OBJECT = new Object[MONSTER_MOTION_SORT_NUM, MONSTER_MOTION_DATA_NUM];

        for (int i = 0; i < MONSTER_MOTION_SORT_NUM; i++)
        {
            for (int j = 0; j < MONSTER_MOTION_DATA_NUM; j++)
            {
                mLOAD_MONSTER_MOTION_OBJECT[i, j] = false;
                mTIME_MONSTER_MOTION_OBJECT[i, j] = 0.0f;
                mUNITY_MONSTER_MOTION_OBJECT[i, j] = null;
            } // for (j)
        } // for (i)

        // Skin slots are [tribe-1, gender-1, part-1, data-1]: 3 x 2 x 10 x 50 = 3000 entries per
        // array. Update does not sweep these arrays, so nothing shown here evicts a skin.
        mLOAD_CHARACTER_SKIN_OBJECT = new bool[CHARACTER_SKIN_TRIBE_NUM, CHARACTER_SKIN_GENDERE_NUM, CHARACTER_SKIN_PART_NUM, CHARACTER_SKIN_DATA_NUM];
        mTIME_CHARACTER_SKIN_OBJECT = new float[CHARACTER_SKIN_TRIBE_NUM, CHARACTER_SKIN_GENDERE_NUM, CHARACTER_SKIN_PART_NUM, CHARACTER_SKIN_DATA_NUM];
        mUNITY_CHARACTER_SKIN_OBJECT = new Object[CHARACTER_SKIN_TRIBE_NUM, CHARACTER_SKIN_GENDERE_NUM, CHARACTER_SKIN_PART_NUM, CHARACTER_SKIN_DATA_NUM];

        for (int i = 0; i < CHARACTER_SKIN_TRIBE_NUM; i++)
        {
            for (int j = 0; j < CHARACTER_SKIN_GENDERE_NUM; j++)
            {
                for (int k = 0; k < CHARACTER_SKIN_PART_NUM; k++)
                {
                    for (int l = 0; l < CHARACTER_SKIN_DATA_NUM; l++)
                    {
                        mLOAD_CHARACTER_SKIN_OBJECT[i, j, k, l] = false;
                        mTIME_CHARACTER_SKIN_OBJECT[i, j, k, l] = 0.0f;
                        mUNITY_CHARACTER_SKIN_OBJECT[i, j, k, l] = null;
                    } // for (l)
                } // for (k)
            } // for (j)
        } // for (i)
    }

    /// <summary>
    /// Reads one field from mCSV_STRING_TOTAL_DATA, starting at mCSV_STRING_TOTAL_DATA_INDEX. It
    /// stores the field in mCSV_STRING_ONE_DATA and resets mCSV_STRING_ONE_DATA_INDEX, so
    /// GET_ONE_VALUE_FORM_STRING starts at the field's first character. It returns 0 when a field
    /// was read, 1 when a carriage return is not followed by a line feed, and 2 at the end of the
    /// text or at a NUL. A comma and a row end both simply end a field, so callers track columns by
    /// counting calls. Quotes get no special handling.
    /// </summary>
    private int GET_ONE_VALUE_FORM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();

        // The index is already past the last character: report end of data. mCSV_STRING_ONE_DATA
        // is left untouched and still holds the previous field.
        if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length)
        {
            return 2;
        } // 리턴 값이 2인 경우 파일의 끝에 도달했음을 의미합니다.

        m_StringBuilder.Length = 0;

        // Scans one character per pass until a comma, a line end, a NUL or the end of the text
        // ends the field. For "7,Sword\r\n" the first call yields "7" and leaves the index on S.
        // The second yields "Sword", consumes both line-end characters and returns 0. The third
        // returns 2.
        for (; ; )
        {
            // The end of the string delivers any partial field read before it.
            if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length)
            {
                // A last field with no trailing comma or line end is still delivered with return
                // value 0. The next call then hits the length check at the top and returns 2.
                mCSV_STRING_ONE_DATA = m_StringBuilder.ToString();
                mCSV_STRING_ONE_DATA_INDEX = 0;

                break;
            }

            // A NUL character ends the data. Any partial field read before it is discarded.
            if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == 0)
            {
                // Returning here leaves the index on the NUL, so every later call also stops at
                // the same character and returns 2.
                return 2;
            } // 리턴 값이 2인 경우 파일의 끝에 도달했음을 의미합니다.

            else if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == ',')
            {
                mCSV_STRING_ONE_DATA = m_StringBuilder.ToString();
                mCSV_STRING_ONE_DATA_INDEX = 0;

                // Step past the comma so the next call starts on the following field.
                mCSV_STRING_TOTAL_DATA_INDEX++;

                break;
            } // 리턴 값이 0인 경우 정상적으로 데이터를 읽었음을 의미합니다.

            else if (mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] == '\r')
            {
                mCSV_STRING_ONE_DATA = m_StringBuilder.ToString();
                mCSV_STRING_ONE_DATA_INDEX = 0;

                // Step past the carriage return first; the check below then looks at the character
                // after it.
                mCSV_STRING_TOTAL_DATA_INDEX++;

                if (mCSV_STRING_TOTAL_DATA_INDEX >= mCSV_STRING_TOTAL_DATA.Length || mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX] != '\n')
                {
                    // A lone carriage return, or one at the very end of the text, returns 1 with
                    // the field already stored and the index just after the carriage return. Every
                    // loader shown treats any non-zero result as the end of its data, so such a
                    // file stops loading at that point.
                    return 1;
                } // 리턴 값이 1인 경우 키 값이 하나 더 있음을 의미합니다.

                // Consume the line feed so the next field starts at the beginning of the following
                // row.
                mCSV_STRING_TOTAL_DATA_INDEX++;

                break;
            } // 라인의 끝에 도달했음을 의미합니다.

            else
            {
                // Any other character, including spaces, quotes and parentheses, becomes part of
                // the field unchanged. The parenthesised groups are split later by
                // GET_ONE_VALUE_FORM_STRING.
                m_StringBuilder.Append(mCSV_STRING_TOTAL_DATA[mCSV_STRING_TOTAL_DATA_INDEX]);
                mCSV_STRING_TOTAL_DATA_INDEX++;
            } // 정상적으로 데이터를 읽고 있음을 의미합니다.

        } // for (;;)

        return 0;
    } // GET_ONE_VALUE_FORM_CSV()

    /// <summary>
    /// Pulls the next parenthesised group out of the current field. For the field "(3)(7)", the
    /// first call returns "3" and leaves the index at 3, the second returns "7" and leaves it at 6,
    /// and a third returns an empty string because the index has reached the length. Callers that
    /// pass the result to Convert.ToInt32 need every group present, because that call throws
    /// FormatException on an empty string.
    /// </summary>
    private string GET_ONE_VALUE_FORM_STRING()
    {
        StringBuilder m_StringBuilder = new StringBuilder();

        if (mCSV_STRING_ONE_DATA_INDEX >= mCSV_STRING_ONE_DATA.Length)
        {
            return string.Empty;
        }

        // A group must begin exactly at the cursor. Anything else, such as a space or comma
        // between groups, gives an empty string and leaves the index where it is, so every later
        // call on this field also returns empty.
        if (mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX] != '(')
        {
            return string.Empty;
        }

        // Skip the opening parenthesis. The closing one is consumed inside the loop.
        mCSV_STRING_ONE_DATA_INDEX++;

        m_StringBuilder.Length = 0;

        for (; ; )
        {
            // Each group the cursor enters must be closed by a ')' inside the same field, because
            // the scan stops only at ')' or a NUL.
            if (mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX] == 0)
            {
                return string.Empty;
            }

            else if (mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX] == ')')
            {
                // Move past ')' so that the next call starts at the next '('.
                mCSV_STRING_ONE_DATA_INDEX++;
                break;
            }

            else
            {
                m_StringBuilder.Append(mCSV_STRING_ONE_DATA[mCSV_STRING_ONE_DATA_INDEX]);
                mCSV_STRING_ONE_DATA_INDEX++;
            } // 정상적으로 데이터를 읽고 있음을 의미합니다.

        } // for (;;)

        // The group's text is returned without the parentheses and with no trimming, so "( 3)"
        // yields " 3".
        return m_StringBuilder.ToString();
    }

    /// <summary>
    /// Fills mBADLANGUAGE with up to 3382 (0x0D36) rows of four columns: a first value that is read
    /// but not stored, a language type, the word to find, and its replacement. Row order chooses
    /// the slot, and mIndex records that zero-based row position, so the first row gets mIndex 0. A
    /// four-field header is skipped first. If the text has fewer fields than that, the method
    /// returns with every slot empty, and CheckBadLANGUAGE and SwapBadLANGUAGE then skip those
    /// slots.
    /// </summary>
    public void LOAD_BADLANGUAGE_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        // In asset-bundle mode the text comes from AssetLoad by table name; otherwise it is loaded
        // from Resources under 04_CSV. Either way m_TextAsset must be non-null, because ToString
        // is called on it next.
        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("STRING_BANWORDS_INFO");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/STRING_BANWORDS_INFO");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        // The asset's text becomes the shared parser input. The cursor resets below discard any
        // position left by the previous loader.
        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        // Every slot starts with empty strings, so slots the file does not fill are passed over by
        // the empty-word test in the lookup methods.
        mBADLANGUAGE = new BANWORDS_DATA[0x0D36];

        for (int i = 0; i < 0x0D36; i++)
        {
            mBADLANGUAGE[i] = new BANWORDS_DATA();

            mBADLANGUAGE[i].mIndex = 0;
            mBADLANGUAGE[i].mLanguageType = string.Empty;

            mBADLANGUAGE[i].mBadWords = string.Empty;
            mBADLANGUAGE[i].mChangeWords = string.Empty;
        } // for (i)

        int tSkipIndex;

        // Skip the header: four fields, the same as the four columns read for each data row.
        for (tSkipIndex = 0; tSkipIndex < 4; tSkipIndex++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()
        } // for (tSkipIndex)

        // Fewer than four header fields means the text ended early. The table stays all empty, and
        // the lookups find nothing to match.
        if (tSkipIndex < 4)
        {
            return;
        } // if()

        for (int i = 0; ; i++)
        {
            // The first column is read only to detect the end of the data; its text is overwritten
            // by the next call without being kept.
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // Stop after slot 3381 (0x0D35), the last one allocated. Rows beyond it are not read.
            if (i < 0 || i > 0x0D35)
            {
                break;
            } // if()

            // 이미 첫번째 필드 읽은 상태 입니다.
            if (mBADLANGUAGE[i].mIndex != 0)
            {
                break;
            } // if()

            // Here mIndex holds the zero-based row position, unlike most other tables, which store
            // the one-based ID taken from the file.
            mBADLANGUAGE[i].mIndex = i;

            // The remaining three columns are read without checking the return value. If the data
            // ends mid-row, mCSV_STRING_ONE_DATA keeps the last field read, and the remaining
            // fields receive that same text.
            GET_ONE_VALUE_FORM_CSV();
            mBADLANGUAGE[i].mLanguageType = mCSV_STRING_ONE_DATA;

            GET_ONE_VALUE_FORM_CSV();
            mBADLANGUAGE[i].mBadWords = mCSV_STRING_ONE_DATA;

            GET_ONE_VALUE_FORM_CSV();
            mBADLANGUAGE[i].mChangeWords = mCSV_STRING_ONE_DATA;
        } // for (i)
    }

    /// <summary>
    /// Returns true as soon as any non-empty banned word occurs anywhere inside str, as a plain
    /// case-sensitive substring. For example, with the banned word "ab", the text "xaby" matches.
    /// The language type column is not consulted. A null table, meaning the loader has not run,
    /// gives false.
    /// </summary>
    public bool CheckBadLANGUAGE(string str)
    {
        if (mBADLANGUAGE == null)
            return false;

        for (int i = 0; i < mBADLANGUAGE.Length; ++i)
        {
            // Slots with an empty word are skipped, because an empty string is contained in every
            // string and would otherwise make every input match.
            if (!string.IsNullOrEmpty(mBADLANGUAGE[i].mBadWords) && str.Contains(mBADLANGUAGE[i].mBadWords))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Replaces every occurrence of each banned word with its replacement, walking the table in
    /// slot order. A replacement inserted by an earlier entry can therefore be matched again by a
    /// later entry. With the single entry "ab" to "**", the text "xab abx" becomes "x** **x".
    /// Returns null, not the input, when no table has been loaded.
    /// </summary>
    public string SwapBadLANGUAGE(string str)
    {
        if (mBADLANGUAGE == null)
            return null;

        for (int i = 0; i < mBADLANGUAGE.Length; ++i)
        {
            // The empty-word test matters here as well: String.Replace throws ArgumentException
            // for an empty search string. The Contains test spares a Replace call for words that
            // do not occur.
            if (!string.IsNullOrEmpty(mBADLANGUAGE[i].mBadWords) && str.Contains(mBADLANGUAGE[i].mBadWords))
            {
                str = str.Replace(mBADLANGUAGE[i].mBadWords, mBADLANGUAGE[i].mChangeWords);
            }
        }

        // The result is a new string; the caller's original string is not changed, because .NET
        // strings are immutable.
        return str;
    }

    /// <summary>
    /// Reads up to 1000 (0x03E8) fields into mMESSAGE in order, with no header skip and no index
    /// column, so field k becomes message k+1. Commas and line ends both separate fields, so the
    /// file may hold one message per line or several per line. A message itself cannot contain a
    /// comma. Reading stops at the first non-zero parser result, and later slots keep the empty
    /// string.
    /// </summary>
    public void LOAD_MESSAGE_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("MESSAGE");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/MESSAGE");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        // A fresh array on each call, so reloading discards every earlier message rather than
        // merging with it.
        mMESSAGE = new string[0x03E8];

        for (int i = 0; i < 0x03E8; i++)
        {
            mMESSAGE[i] = string.Empty;
        } // for (i)

        for (int i = 0; i < 0x03E8; i++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // Slot i takes the i-th field of the text; GET_MESSAGE adds one to form the public
            // message number.
            mMESSAGE[i] = mCSV_STRING_ONE_DATA;
        } // for (i)
    } // LOAD_MESSAGE_FROM_CSV()

    /// <summary>
    /// Message numbers are one-based: GET_MESSAGE(1) returns the first field read. Numbers outside
    /// 1..1000 give an empty string, and so does a number inside the range that lies past the last
    /// field in the file. Calling this before the loader has run would index a null array.
    /// </summary>
    public string GET_MESSAGE(int tNumber)
    {
        if (tNumber < 1 || tNumber > 0x03E8)
        {
            return string.Empty;
        }

        return mMESSAGE[tNumber - 1];
    }

    /// <summary>
    /// Loads SERVER_NAME the same way LOAD_MESSAGE_FROM_CSV loads MESSAGE: up to 1000 fields, no
    /// header and no index column, with field k stored at slot k.
    /// </summary>
    public void LOAD_SERVER_NAME_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("SERVER_NAME");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/SERVER_NAME");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        // Replaced wholesale on each call; names from a previous load do not survive a reload.
        mSERVER_NAME = new string[0x03E8];

        for (int i = 0; i < 0x03E8; i++)
        {
            mSERVER_NAME[i] = string.Empty;
        } // for (i)

        for (int i = 0; i < 0x03E8; i++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            mSERVER_NAME[i] = mCSV_STRING_ONE_DATA;
        } // for (i)
    } // LOAD_SERVER_NAME_FROM_CSV()

    /// <summary>
    /// One-based like GET_MESSAGE: GET_SERVER_NAME(1) is the first field of SERVER_NAME, and 0 or
    /// 1001 give an empty string.
    /// </summary>
    public string GET_SERVER_NAME(int tNumber)
    {
        if (tNumber < 1 || tNumber > 0x03E8)
        {
            return string.Empty;
        }

        return mSERVER_NAME[tNumber - 1];
    }

    /// <summary>
    /// Loads one portal file per zone for 28 zones (0x1C), each file named with the zone number in
    /// three digits, so zone index 0 reads Z001_PORTAL and index 27 reads Z028_PORTAL. Each file
    /// has a ten-field header and up to ten portal rows of ten columns. Row position picks the
    /// slot, and the first column is parsed into mIndex. A header shorter than ten fields returns
    /// from the whole method, so that zone and every later zone keep a null entry in mPORTAL_INFO.
    /// </summary>
    public void LOAD_PORTAL_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();

        // Only the outer array of 28 zone entries is created here. Each zone's inner array is
        // created after that zone's header has been read.
        mPORTAL_INFO = new PORTAL_DATA[0x1C][];

        for (int z = 0; z < 0x1C; z++)
        {
            TextAsset m_TextAsset = null;

            m_StringBuilder.Length = 0;

            if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
            {
                // string.Format builds the name first. The result contains no braces, so
                // AppendFormat appends it unchanged. z + 1 makes the file numbers one-based: z = 4
                // gives Z005_PORTAL.
                m_StringBuilder.AppendFormat(string.Format("Z{0:D3}_PORTAL", (z + 1)));
                m_TextAsset = AssetLoad.CSVLoad(m_StringBuilder.ToString());
            } // if ()
            else
            {
                // In Resources mode the same name sits under 04_CSV/PORTAL, for example
                // 04_CSV/PORTAL/Z005_PORTAL.
                m_StringBuilder.AppendFormat(string.Format("04_CSV/PORTAL/Z{0:D3}_PORTAL", (z + 1)));

                m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
            } // if ()

            // Each zone file replaces the shared parser text, so zones are parsed strictly one
            // after another and each starts at index 0.
            mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
            mCSV_STRING_TOTAL_DATA_INDEX = 0;

            mCSV_STRING_ONE_DATA = string.Empty;
            mCSV_STRING_ONE_DATA_INDEX = 0;

            int tSkipIndex;

            // The header is skipped by counting CHARACTER_SKIN_PART_NUM fields. That constant is
            // 10, the same as the ten columns read for each portal row.
            for (tSkipIndex = 0; tSkipIndex < CHARACTER_SKIN_PART_NUM; tSkipIndex++)
            {
                if (GET_ONE_VALUE_FORM_CSV() != 0)
                {
                    break;
                } // if()
            } // for (tSkipIndex)

            if (tSkipIndex < CHARACTER_SKIN_PART_NUM)
            {
                // This is return, not continue: once one zone's header is short, no later zone is
                // loaded at all.
                return;
            } // if()

            // The zone's portal array exists only after its header was read. GET_PORTAL_FOR_ZONE
            // therefore returns null for a zone whose file stopped early.
            mPORTAL_INFO[z] = new PORTAL_DATA[0x0A];

            for (int i = 0; i < 0x0A; i++)
            {
                mPORTAL_INFO[z][i] = new PORTAL_DATA();

                mPORTAL_INFO[z][i].mIndex = 0;
                mPORTAL_INFO[z][i].mPos_X = 0.0f;
                mPORTAL_INFO[z][i].mPos_Y = 0.0f;
                mPORTAL_INFO[z][i].mPos_Z = 0.0f;
                mPORTAL_INFO[z][i].mAngle = 0.0f;
                mPORTAL_INFO[z][i].mToZoneIndex = 0;
                mPORTAL_INFO[z][i].mToZonePortalIndex = 0;
                mPORTAL_INFO[z][i].mLimitLevel = 0;
                mPORTAL_INFO[z][i].mMinimapIcon = 0;
                mPORTAL_INFO[z][i].mDesc = string.Empty;
            } // for (i)

            // Reads rows until the end of the data or until ten portals are stored.
            for (int i = 0; ; i++)
            {
                if (GET_ONE_VALUE_FORM_CSV() != 0)
                {
                    break;
                } // if()

                // Slots 0 to 9 exist. An eleventh row ends reading for this zone, and its first
                // field has already been consumed.
                if (i < 0x00 || i > 0x09)
                {
                    break;
                } // if()

                // 이미 첫번째 필드 읽은 상태 입니다.
                //--------------------------
                if (mPORTAL_INFO[z][i].mIndex != 0)
                {
                    break;
                } // if()
                //--------------------------
                mPORTAL_INFO[z][i].mIndex = int.Parse(mCSV_STRING_ONE_DATA);

                // int.Parse and float.Parse use the current culture and throw on empty or
                // malformed text, so every numeric portal column must hold a number in that
                // culture's format.
                GET_ONE_VALUE_FORM_CSV();
                mPORTAL_INFO[z][i].mPos_X = float.Parse(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                mPORTAL_INFO[z][i].mPos_Y = float.Parse(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                mPORTAL_INFO[z][i].mPos_Z = float.Parse(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                mPORTAL_INFO[z][i].mAngle = float.Parse(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                // Destination zone, destination portal, limit level and minimap icon are stored
                // exactly as read. No check is made here that the target zone or portal exists.
                mPORTAL_INFO[z][i].mToZoneIndex = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                mPORTAL_INFO[z][i].mToZonePortalIndex = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                mPORTAL_INFO[z][i].mLimitLevel = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                mPORTAL_INFO[z][i].mMinimapIcon = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

                GET_ONE_VALUE_FORM_CSV();
                // The description is the last column and is kept as raw text; the next parser call
                // begins the following portal row.
                mPORTAL_INFO[z][i].mDesc = mCSV_STRING_ONE_DATA;
            } // for (i)
        } // for (z)
    }


    /// <summary>
    /// Zone numbers are one-based: zone 1 returns mPORTAL_INFO[0], the data from Z001_PORTAL.
    /// Numbers of 0 or less, numbers past 28, and zones whose file stopped at the header return
    /// null. Slots after the last row read keep mIndex 0 and zero values. The stored array itself
    /// is returned, so changes made by the caller change the table.
    /// </summary>
    public PORTAL_DATA[] GET_PORTAL_FOR_ZONE(int zoneNumber)
    {
        if (zoneNumber <= 0)
            return null;

        if (zoneNumber > mPORTAL_INFO.Length)
            return null;

        return mPORTAL_INFO[zoneNumber - 1];
    }

    /// <summary>
    /// Loads up to 169 (0xA9) level rows. An eleven-field header is skipped, and then each row's
    /// first column is its level number, stored at slot level-1. A level outside 1..169, or a level
    /// seen twice, stops loading, so every row after it is lost. The other ten columns are read in
    /// fixed order and must all be integers, since Convert.ToInt32 throws on empty or non-numeric
    /// text.
    /// </summary>
    public void LOAD_LEVEL_INFO_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("LEVEL_INFO");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/LEVEL_INFO");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        mLEVEL_INFO = new LEVEL_DATA[0xA9];

        for (int i = 0; i < 0xA9; i++)
        {
            // Initialize is called on each slot as soon as the array is created. The duplicate
            // test below and every level getter rely on mIndex being 0 in a slot that no row has
            // filled.
            mLEVEL_INFO[i].Initialize();
        } // for (i)

        int tSkipIndex;

        // Eleven header fields, the same as the eleven columns read for each level row.
        for (tSkipIndex = 0; tSkipIndex < 0x0B; tSkipIndex++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()
        } // for (tSkipIndex)

        if (tSkipIndex < 0x0B)
        {
            return;
        } // if()

        for (; ; )
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // The first column chooses the slot: a row starting with 5 goes to mLEVEL_INFO[4], so
            // rows may come in any order.
            int i = System.Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;

            // An out-of-range level ends loading without reading the rest of that row.
            if (i < 0 || i > 0xA8)
            {
                break;
            } // if()

            if (mLEVEL_INFO[i].mIndex != 0)
            { // 이미 첫번째 필드 읽은 상태 입니다.
                break;
            } // if()
            // Store the one-based level. Getters compare it with the requested level to tell
            // filled slots from empty ones.
            mLEVEL_INFO[i].mIndex = (i + 1);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mLife = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mMana = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mAttackPower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mDefensePower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mAttackSuccess = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mAttackBlock = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mElementAttackPower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mElementDefensePower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mLEVEL_INFO[i].mLevelUpExperience = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            // The eleventh and last column. The next parser call starts the following row's level
            // number.
            mLEVEL_INFO[i].mLevelUpSkillPoint = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
        } // for (i)
    } // LOAD_LEVEL_INFO_FROM_CSV()

    /// <summary>
    /// Every level getter follows one pattern. A level outside 1..169 gives 0. A slot whose stored
    /// mIndex differs from the level, meaning no row filled it, also gives 0. Otherwise the getter
    /// returns the column. If LEVEL_INFO had rows only for levels 1..100, level 120 would return 0
    /// here.
    /// </summary>
    public int GET_LIFE_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        // mIndex is 0 for an empty slot, which never equals a valid level of 1 or more, so an
        // empty slot always fails this test.
        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_LIFE_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mLife;
    }

    /// <summary>
    /// Same two checks as GET_LIFE_WITH_LEVEL_DATA; returns the level's mana column, which is the
    /// second column of the row.
    /// </summary>
    public int GET_MANA_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_MANA_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mMana;
    }

    /// <summary>
    /// Same checks; returns the level's base attack power. GET_ATTACK_POWER_WITH_MY_CHARACTER adds
    /// it before any attribute or item terms.
    /// </summary>
    public int GET_ATTACK_POWER_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_ATTACK_POWER_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mAttackPower;
    }

    /// <summary>
    /// Same checks; returns the base defence power. GET_DEFENSE_POWER_WITH_MY_CHARACTER uses it as
    /// its starting value.
    /// </summary>
    public int GET_DEFENSE_POWER_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_DEFENSE_POWER_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mDefensePower;
    }

    /// <summary>
    /// Same checks; returns the base attack success value. GET_ATTACK_SUCCESS_WITH_MY_CHARACTER
    /// adds it first.
    /// </summary>
    public int GET_ATTACK_SUCCESS_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_ATTACK_SUCCESS_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mAttackSuccess;
    }

    /// <summary>
    /// Same checks; returns the base attack block value. GET_ATTACK_BLOCK_WITH_MY_CHARACTER uses it
    /// as its starting value.
    /// </summary>
    public int GET_ATTACK_BLOCK_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_ATTACK_BLOCK_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mAttackBlock;
    }

    /// <summary>
    /// Same checks; returns the base element attack power.
    /// GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER adds it first.
    /// </summary>
    public int GET_ELEMENT_ATTACK_POWER_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_ELEMENT_ATTACK_POWER_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mElementAttackPower;
    }

    /// <summary>
    /// Same checks; returns the base element defence power.
    /// GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER adds it first.
    /// </summary>
    public int GET_ELEMENT_DEFENSE_POWER_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_ELEMENT_DEFENSE_POWER_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mElementDefensePower;
    }

    public int GET_CRITICAL_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_CRITICAL_WITH_LEVEL_DATA()
        }

        return 0;
    }

    /// <summary>
    /// Same checks; returns the experience column of the level's row.
    /// </summary>
    public int GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(int tLevel)
    {
        if (tLevel < 1 || tLevel > 0xA9)
        {
            return 0;
        }

        if (mLEVEL_INFO[tLevel - 1].mIndex != tLevel)
        {
            return 0; // GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA()
        }

        return mLEVEL_INFO[tLevel - 1].mLevelUpExperience;
    }

    /// <summary>
    /// Loads up to 99,999 (0x1869F) item rows keyed by item number. A 29-field header is skipped,
    /// the same as the 29 columns each row consumes. Several columns hold parenthesised groups that
    /// are split with GET_ONE_VALUE_FORM_STRING after the whole field has been read: ten
    /// description lines, and pairs for type info, equip info and potion type. As in the level
    /// loader, an out-of-range or repeated item number ends loading.
    /// </summary>
    public void LOAD_ITEM_INFO_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("ITEM_INFO");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/ITEM_INFO");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        // Indices 0..99998 hold item numbers 1..99999; the table is sized for every possible
        // number, even when the file is sparse.
        mITEM_INFO = new ITEM_DATA[0x1869F];

        for (int i = 0; i < 0x1869F; i++)
        {
            mITEM_INFO[i].Initialize();
        } // for (i)

        int tSkipIndex;

        // 29 header fields: index, name, description, type info, 2D, 3D, level, upgrade level,
        // upgrade index, four flag columns, equip info, buy, sell, four attributes, eight combat
        // stats, potion type and skill number.
        for (tSkipIndex = 0; tSkipIndex < 0x1D; tSkipIndex++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()
        } // for (tSkipIndex)

        if (tSkipIndex < 0x1D)
        {
            return;
        } // if()

        for (; ; )
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // Item number 1 goes to slot 0. The number comes from the first column, so rows may be
            // sparse and out of order.
            int i = System.Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;

            if (i < 0 || i > 0x1869E)
            {
                break;
            } // if()

            // 이미 첫번째 필드 읽은 상태 입니다.
            if (mITEM_INFO[i].mIndex != 0)
            {
                // A repeated item number stops loading here, before any of that row's other
                // columns are read.
                break;
            } // if()

            // Storing the number marks the slot as filled; every item getter compares against it.
            mITEM_INFO[i].mIndex = (i + 1);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mName = mCSV_STRING_ONE_DATA;

            // Read the description field once; each of the ten calls below takes the next (...)
            // group from it. Missing groups just give empty strings, which text lines allow.
            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < CHARACTER_SKIN_PART_NUM; ii++)
            {
                mITEM_INFO[i].mDescription[ii] = GET_ONE_VALUE_FORM_STRING();
            } // for (ii)

            // Type info needs exactly two numeric groups. For example "(2)(16)" gives mTypeInfo
            // {2, 16}, and CHECK_EQUIP_ITEM_INDEX tests the second value.
            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mITEM_INFO[i].mTypeInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            // The next columns are single integers read straight from mCSV_STRING_ONE_DATA, and
            // none of them may be empty.
            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].m2DDataNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].m3DDataNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mLevel = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mUpgradeLevel = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mUpgradeIndex = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // Four flag-like columns follow: monster drop, lock, improve and melt. Each is stored
            // as the integer read; GET_ITEM_CHECK_LOCK treats any non-zero lock value as locked.
            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mCheckMonsterDrop = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mCheckLock = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mCheckImprove = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mCheckMelt = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // Equip info is a field of two numeric groups, such as "(1)(3)".
            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mITEM_INFO[i].mEquipInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mBuyCost = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mSellCost = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // The four attribute columns (vitality, ki, strength, wisdom) feed the attribute
            // totals in the character-stat methods.
            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mVitality = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mKi = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mStrength = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mWisdom = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // The eight combat columns are the flat item values that the character-stat methods
            // add for each usable equipped item.
            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mAttackPower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mDefensePower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mAttackSuccess = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mAttackBlock = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mElementAttackPower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mElementDefensePower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mITEM_INFO[i].mCritical = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // Potion type is a field of two numeric groups.
            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mITEM_INFO[i].mPotionType[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            // Last column of the row; the next parser call reads the following row's item number.
            mITEM_INFO[i].mGainSkillNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);
        } // for (i)
    } // LOAD_ITEM_INFO_FROM_CSV()

    /// <summary>
    /// Item getters share the same checks: a number outside 1..99999, or a slot no row filled,
    /// gives an empty string or 0. Item number 0, which the stat methods pass for empty equipment
    /// slots, therefore yields 0 from every numeric item getter.
    /// </summary>
    public string GET_NAME_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return string.Empty;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return string.Empty; // GET_NAME_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mName;
    }

    /// <summary>
    /// Line numbers run 1..10 (CHARACTER_SKIN_PART_NUM). The item is checked before the line, and
    /// an empty string is returned for a bad item or a bad line.
    /// </summary>
    public string GET_DESCRIPTION_WITH_ITEM_DATA(int tItemNumber, int tLineNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return string.Empty;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return string.Empty; // GET_DESCRIPTION_WITH_ITEM_DATA()
        }

        if (tLineNumber < 1 || tLineNumber > CHARACTER_SKIN_PART_NUM)
        {
            return string.Empty;
        }

        return mITEM_INFO[tItemNumber - 1].mDescription[tLineNumber - 1];
    }

    /// <summary>
    /// Returns the first of the two type-info groups under the usual item checks.
    /// </summary>
    public int GET_TYPE_INFO_1_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_TYPE_INFO_1_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mTypeInfo[0];
    }

    /// <summary>
    /// Returns the second type-info group, the value CHECK_EQUIP_ITEM_INDEX tests.
    /// </summary>
    public int GET_TYPE_INFO_2_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_TYPE_INFO_2_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mTypeInfo[1];
    }

    /// <summary>
    /// Returns the 2D data number column under the usual item checks.
    /// </summary>
    public int GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_2D_DATA_NUMBERE_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].m2DDataNumber;
    }

    /// <summary>
    /// Returns the 3D data number column under the usual item checks.
    /// </summary>
    public int GET_3D_DATA_NUMBERE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_3D_DATA_NUMBERE_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].m3DDataNumber;
    }

    /// <summary>
    /// Item level. The stat methods use it to skip equipment whose level is more than one above the
    /// avatar's level.
    /// </summary>
    public int GET_LEVEL_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_LEVEL_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mLevel;
    }

    /// <summary>
    /// First of the two equip-info groups.
    /// </summary>
    public int GET_EQUIP_INFO_1_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_EQUIP_INFO_1_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mEquipInfo[0];
    }

    /// <summary>
    /// Second of the two equip-info groups.
    /// </summary>
    public int GET_EQUIP_INFO_2_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_EQUIP_INFO_2_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mEquipInfo[1];
    }

    /// <summary>
    /// Buy cost as loaded; 0 also comes back for unknown items, so a 0 does not by itself mean the
    /// item is free.
    /// </summary>
    public int GET_BUY_COST_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_BUY_COST_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mBuyCost;
    }

    /// <summary>
    /// Sell cost as loaded, under the same checks.
    /// </summary>
    public int GET_SELL_COST_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_SELL_COST_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mSellCost;
    }

    /// <summary>
    /// Vitality the item adds. The life and block totals multiply the summed vitality by their own
    /// factors.
    /// </summary>
    public int GET_VITALITY_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_VITALITY_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mVitality;
    }

    /// <summary>
    /// Ki the item adds, used by the mana and attack totals.
    /// </summary>
    public int GET_KI_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_KI_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mKi;
    }

    /// <summary>
    /// Strength the item adds, used by the attack and attack-success totals.
    /// </summary>
    public int GET_STRENGTH_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_STRENGTH_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mStrength;
    }

    /// <summary>
    /// Wisdom the item adds, used by the defence and block totals.
    /// </summary>
    public int GET_WISDOM_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_WISDOM_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mWisdom;
    }

    public int GET_LIFE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_LIFE_WITH_ITEM_DATA()
        }

        return 0;
    }

    public int GET_MANA_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_MANA_WITH_ITEM_DATA()
        }

        return 0;
    }

    /// <summary>
    /// Flat attack power of the item. The attack total adds it for every usable slot, plus an
    /// improve and melt bonus on slot 5.
    /// </summary>
    public int GET_ATTACK_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_ATTACK_POWER_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mAttackPower;
    }

    /// <summary>
    /// Flat defence power; slots 1, 2, 4 and 6 also get the improve and melt bonus in the defence
    /// total.
    /// </summary>
    public int GET_DEFENSE_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_DEFENSE_POWER_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mDefensePower;
    }

    /// <summary>
    /// Flat attack success; slots 4 and 5 get the bonus in the success total.
    /// </summary>
    public int GET_ATTACK_SUCCESS_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_ATTACK_SUCCESS_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mAttackSuccess;
    }

    /// <summary>
    /// Flat attack block; slots 2 and 6 get the bonus in the block total.
    /// </summary>
    public int GET_ATTACK_BLOCK_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_ATTACK_BLOCK_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mAttackBlock;
    }

    /// <summary>
    /// Flat element attack power; slot 8 gets the bonus in the element attack total.
    /// </summary>
    public int GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mElementAttackPower;
    }

    /// <summary>
    /// Flat element defence power; slots 1 and 3 get the bonus in the element defence total.
    /// </summary>
    public int GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mElementDefensePower;
    }

    /// <summary>
    /// Critical value of the item, added as is by GET_CRITICAL_WITH_MY_CHARACTER before the buff is
    /// applied.
    /// </summary>
    public int GET_CRITICAL_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_CRITICAL_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mCritical;
    }

    /// <summary>
    /// Returns the mGainSkillNumber column, the last column of the item row.
    /// </summary>
    public int GET_SKILLNUMBER_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_SKILLNUMBER_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mGainSkillNumber;
    }

    /// <summary>
    /// First potion-type group.
    /// </summary>
    public int GET_POTION_TYPE_1_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_POTION_TYPE_1_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mPotionType[0];
    }

    /// <summary>
    /// Second potion-type group.
    /// </summary>
    public int GET_POTION_TYPE_2_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_POTION_TYPE_2_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mPotionType[1];
    }

    /// <summary>
    /// Returns true only for a filled item whose second type-info value is 6..22 or 27..29. For
    /// example, type info (x, 16) gives true, while (x, 23) or (x, 5) gives false. Unknown or
    /// out-of-range item numbers give false.
    /// </summary>
    public bool CHECK_EQUIP_ITEM_INDEX(int tIndex)
    {
        if (tIndex < 1 || tIndex > 0x1869F)
        {
            return false;
        }

        if (mITEM_INFO[tIndex - 1].mIndex != tIndex)
        {
            return false; // CHECK_EQUIP_ITEM_INDEX()
        }

        switch (mITEM_INFO[tIndex - 1].mTypeInfo[1])
        {
            case 6: return true;
            case 7: return true;
            case 8: return true;
            case 9: return true;
            case 10: return true;
            case 11: return true;
            case 12: return true;
            case 13: return true;
            case 14: return true;
            case 15: return true;
            case 17: return true;
            case 16: return true;
            case 18: return true;
            case 19: return true;
            case 20: return true;
            case 21: return true;
            case 22: return true;
            case 27: return true;
            case 28: return true;
            case 29: return true;
        } // switch ()

        return false; // CHECK_EQUIP_ITEM_INDEX()
    } //-------------------------------------------- // CHECK_EQUIP_ITEM_INDEX()

    /// <summary>
    /// Upgrade level column under the usual item checks.
    /// </summary>
    public int GET_UPGRADE_LEVEL_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_UPGRADE_LEVEL_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mUpgradeLevel;
    }

    /// <summary>
    /// Returns mUpgradeIndex, the column read right after the upgrade level.
    /// </summary>
    public int GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_UPGRADE_NEXT_INDEX_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mUpgradeIndex;
    }

    /// <summary>
    /// Melt column as loaded; 0 also comes back for unknown items.
    /// </summary>
    public int GET_CHECK_MELT_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_CHECK_MELT_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mCheckMelt;
    }

    /// <summary>
    /// Improve column as loaded; 0 also comes back for unknown items.
    /// </summary>
    public int GET_CHECK_IMPROVE_WITH_ITEM_DATA(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return 0;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return 0; // GET_CHECK_IMPROVE_WITH_ITEM_DATA()
        }

        return mITEM_INFO[tItemNumber - 1].mCheckImprove;
    }

    /// <summary>
    /// Maps a pet item number to its experience cap: 40,000,000 for 1002 and 1005, 80,000,000 for
    /// 1006..1009, 160,000,000 for 1012..1015, and 320,000,000 for 1016. Every other number returns
    /// 0, which the pet methods below treat as having no cap and answer with 0. The largest cap
    /// fits in an int, whose maximum is about 2.1 billion.
    /// </summary>
    public int GetMaxPetExperience(int tItemIndex)
    {
        switch (tItemIndex)
        {
            case 1002:
            case 1005:
                return 40000000;

            case 1006:
            case 1007:
            case 1008:
            case 1009:
                return 80000000;

            case 1012:
            case 1013:
            case 1014:
            case 1015:
                return 160000000;

            case 1016:
                return 320000000;
        } // switch ()

        return 0;
    }

    /// <summary>
    /// Returns experience as a percentage of the cap. Item 1006 with 20,000,000 experience gives
    /// 20,000,000 / 80,000,000 * 100 = 25.0. Zero or negative experience, and items without a cap,
    /// give 0. Experience at or above the cap gives exactly 100.
    /// </summary>
    public float GetPetGrowth(int tItemIndex, int tPetExperience)
    {
        if (tPetExperience < 1)
        {
            return 0.0f;
        }

        int MaxExperience = GetMaxPetExperience(tItemIndex);

        if (MaxExperience < 1)
        {
            return 0.0f;
        }

        if (tPetExperience >= MaxExperience)
        {
            return 100.0f;
        }

        // Both operands are cast to float before the division; with integer division every value
        // below the cap would give 0.
        return (((float)tPetExperience / (float)MaxExperience) * 100.0f);
    }

    /// <summary>
    /// The switch lists which pets raise attack: 1002, 1006, 1007, 1008, 1012, 1013, 1014 and 1016
    /// fall through to the calculation, while 1005, 1009, 1015 and every other item give 0. Below
    /// the cap the bonus grows linearly toward 1000, so 1002 with 10,000,000 of its 40,000,000 cap
    /// gives 250. At or above the cap the method returns 1100, so the final step jumps from just
    /// under 1000 to 1100.
    /// </summary>
    public float GetPetAttackPowerUp(int tItemIndex, int tPetExperience)
    {
        switch (tItemIndex)
        {
            case 1002:
                break;

            case 1005:
                return 0.0f;

            case 1006:
                break;

            case 1007:
                break;

            case 1008:
                break;

            case 1009:
                return 0.0f;

            case 1012:
                break;

            case 1013:
                break;

            case 1014:
                break;

            case 1015:
                return 0.0f;

            case 1016:
                break;

            default:
                return 0.0f;
        } // switch ()

        if (tPetExperience < 1)
        {
            return 0.0f;
        }

        int MaxExperience = GetMaxPetExperience(tItemIndex);

        if (MaxExperience < 1)
        {
            return 0.0f;
        }

        if (tPetExperience >= MaxExperience)
        {
            return 1100.0f;
        }

        return (((float)tPetExperience / (float)MaxExperience) * 1000.0f);
    }

    /// <summary>
    /// Pets that raise defence are 1006, 1009, 1012, 1013, 1015 and 1016; the others give 0. The
    /// bonus is linear up to 2000 below the cap and is 2200 at or above it. For example, 1009 at
    /// half of its 80,000,000 cap gives 1000.
    /// </summary>
    public float GetPetDefensePowerUp(int tItemIndex, int tPetExperience)
    {
        switch (tItemIndex)
        {
            case 1002:
                return 0.0f;

            case 1005:
                return 0.0f;

            case 1006:
                break;

            case 1007:
                return 0.0f;

            case 1008:
                return 0.0f;

            case 1009:
                break;

            case 1012:
                break;

            case 1013:
                break;

            case 1014:
                return 0.0f;

            case 1015:
                break;

            case 1016:
                break;

            default:
                return 0.0f;
        } // switch ()

        if (tPetExperience < 1)
        {
            return 0.0f;
        }

        int MaxExperience = GetMaxPetExperience(tItemIndex);

        if (MaxExperience < 1)
        {
            return 0.0f;
        }

        if (tPetExperience >= MaxExperience)
        {
            return 2200.0f;
        }

        return (((float)tPetExperience / (float)MaxExperience) * 2000.0f);
    }

    /// <summary>
    /// Pets that raise life are 1005, 1007, 1009, 1012, 1014, 1015 and 1016. The bonus is linear up
    /// to 2000 and is 2200 at the cap. For example, 1005 with 4,000,000 of its 40,000,000 cap gives
    /// 200.
    /// </summary>
    public float GetPetLifeUp(int tItemIndex, int tPetExperience)
    {
        switch (tItemIndex)
        {
            case 1002:
                return 0.0f;

            case 1005:
                break;

            case 1006:
                return 0.0f;

            case 1007:
                break;

            case 1008:
                return 0.0f;

            case 1009:
                break;

            case 1012:
                break;

            case 1013:
                return 0.0f;

            case 1014:
                break;

            case 1015:
                break;

            case 1016:
                break;

            default:
                return 0.0f;
        } // switch ()

        if (tPetExperience < 1)
        {
            return 0.0f;
        }

        int MaxExperience = GetMaxPetExperience(tItemIndex);

        if (MaxExperience < 1)
        {
            return 0.0f;
        }

        if (tPetExperience >= MaxExperience)
        {
            return 2200.0f;
        }

        return (((float)tPetExperience / (float)MaxExperience) * 2000.0f);
    }

    /// <summary>
    /// Pets that raise mana are 1005, 1008, 1013, 1014, 1015 and 1016. The bonus is linear up to
    /// 1800 below the cap and is 2000 at or above it. For example, 1014 at a quarter of its
    /// 160,000,000 cap gives 450.
    /// </summary>
    public float GetPetManaUp(int tItemIndex, int tPetExperience)
    {
        switch (tItemIndex)
        {
            case 1002:
                return 0.0f;

            case 1005:
                break;

            case 1006:
                return 0.0f;

            case 1007:
                return 0.0f;

            case 1008:
                break;

            case 1009:
                return 0.0f;

            case 1012:
                return 0.0f;

            case 1013:
                break;

            case 1014:
                break;

            case 1015:
                break;

            case 1016:
                break;

            default:
                return 0.0f;
        } // switch ()

        if (tPetExperience < 1)
        {
            return 0.0f;
        }

        int MaxExperience = GetMaxPetExperience(tItemIndex);

        if (MaxExperience < 1)
        {
            return 0.0f;
        }

        if (tPetExperience >= MaxExperience)
        {
            return 2000.0f;
        }

        return (((float)tPetExperience / (float)MaxExperience) * 1800.0f);
    }

    /// <summary>
    /// Counts the current avatar's inventory entries whose mIndex is 0, which this method treats as
    /// empty slots.
    /// </summary>
    public int GET_INVENTORY_EMPTY_SLOT_SIZE()
    {
        // Reads the inventory of the avatar that UtilitySetting.CURR_AVATAR_INDEX selects on the
        // global object. ToList copies the entries into a List so that FindAll can be applied.
        var mInventorySLot = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.ToList();

        return mInventorySLot.FindAll(x => x.mIndex == 0).Count;
    }

    /// <summary>
    /// True only when a filled item has a non-zero lock column; any non-zero value counts, not just
    /// 1. Unknown items give false.
    /// </summary>
    public bool GET_ITEM_CHECK_LOCK(int tItemNumber)
    {
        if (tItemNumber < 1 || tItemNumber > 0x1869F)
        {
            return false;
        }

        if (mITEM_INFO[tItemNumber - 1].mIndex != tItemNumber)
        {
            return false; // GET_ITEM_CHECK_LOCK()
        }

        if (mITEM_INFO[tItemNumber - 1].mCheckLock == 0)
        {
            return false;
        }

        return true; // GET_ITEM_CHECK_LOCK()
    } //-------------------------------------------- // GET_ITEM_CHECK_LOCK()

    /// <summary>
    /// Loads up to 300 (0x012C) skill rows keyed by skill number, after a 27-field header that
    /// matches the 27 columns per row. Most columns are parenthesised pairs holding a start value
    /// and an end value, which the grade-based getters further down interpolate between.
    /// mRecoverInfo is a 2x2 group and mAttackInfo a 2x3 group, filled row by row from four and six
    /// groups.
    /// </summary>
    public void LOAD_SKILL_INFO_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("SKILL_INFO");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/SKILL_INFO");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        // Indices 0..299 hold skill numbers 1..300.
        mSKILL_INFO = new SKILL_DATA[0x012C];

        for (int i = 0; i < 0x012C; i++)
        {
            mSKILL_INFO[i].Initialize();
        } // for (i)

        int tSkipIndex;

        for (tSkipIndex = 0; tSkipIndex < 0x1B; tSkipIndex++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()
        } // for (tSkipIndex)

        if (tSkipIndex < 0x1B)
        {
            return;
        } // if()

        for (; ; )
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // Skill number n goes to slot n-1. An out-of-range or repeated number ends the load,
            // as in the other keyed tables.
            int i = System.Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;

            if (i < 0 || i > 0x012B)
            {
                break;
            } // if()

            if (mSKILL_INFO[i].mIndex != 0)
            {
                break; // 이미 첫번째 필드 읽은 상태 입니다.
            } // if()

            mSKILL_INFO[i].mIndex = (i + 1);

            GET_ONE_VALUE_FORM_CSV();
            mSKILL_INFO[i].mName = mCSV_STRING_ONE_DATA;

            // Ten description groups, the same count as for items, read through
            // GET_ONE_VALUE_FORM_STRING.
            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < CHARACTER_SKIN_PART_NUM; ii++)
            {
                mSKILL_INFO[i].mDescription[ii] = GET_ONE_VALUE_FORM_STRING();
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mTypeInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mSKILL_INFO[i].m2DDataNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            // Tribe info is a pair of numeric groups.
            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mTribeInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            // Need-learn point and max-upgrade point set the grade range for every interpolating
            // getter: a grade at or below the first uses the start value, and the second is where
            // the end value is reached.
            GET_ONE_VALUE_FORM_CSV();
            mSKILL_INFO[i].mNeedLearnPoint = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mSKILL_INFO[i].mMaxUpgradePoint = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            // The radius is stored as an integer. GetAttackRadius divides it by ten.
            mSKILL_INFO[i].mRadius = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mMana[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            // The four groups fill [0,0], [0,1], [1,0] and [1,1] in that order, so "(a)(b)(c)(d)"
            // puts a and b in the first row.
            for (int ii = 0; ii < 0x02; ii++)
            {
                for (int jj = 0; jj < 0x02; jj++)
                {
                    mSKILL_INFO[i].mRecoverInfo[ii, jj] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
                } // for (jj)
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mFastRunSpeed[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mStunAttack[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mStunDefense[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            // Six groups fill mAttackInfo row by row: the first three go to [0,0..2] and the next
            // three to [1,0..2]. GetApplyAttackPower uses column 0 and GetApplyElementAttackPower
            // column 1 of both rows.
            for (int ii = 0; ii < 0x02; ii++)
            {
                for (int jj = 0; jj < 0x03; jj++)
                {
                    mSKILL_INFO[i].mAttackInfo[ii, jj] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
                } // for (jj)
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mBuffTime[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mChargingDamageUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mAttackPowerUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mDefensePowerUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mAttackSuccessUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mAttackBlockUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mElementAttackPowerUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mElementDefensePowerUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mCriticalUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mMoveSpeedUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mSKILL_INFO[i].mShieldLifeUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                // Last pair of the row; the next parser call starts the following skill's number.
                mSKILL_INFO[i].mDestroyShieldUp[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)
        } // for (i)
    } // LOAD_SKILL_INFO_FROM_CSV()

    /// <summary>
    /// Skill getters use the same checks as the item getters, over skill numbers 1..300.
    /// </summary>
    public string GET_NAME_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return string.Empty;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return string.Empty; // GET_NAME_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mName;
    }

    /// <summary>
    /// Line numbers run 1..10, checked after the skill number.
    /// </summary>
    public string GET_DESCRIPTION_WITH_SKILL_DATA(int tSkillNumber, int tLineNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return string.Empty;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return string.Empty; // GET_DESCRIPTION_WITH_SKILL_DATA()
        }

        if (tLineNumber < 1 || tLineNumber > CHARACTER_SKIN_PART_NUM)
        {
            return string.Empty;
        }

        return mSKILL_INFO[tSkillNumber - 1].mDescription[tLineNumber - 1];
    }

    /// <summary>
    /// First type-info group of the skill.
    /// </summary>
    public int GET_TYPE_INFO_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_TYPE_INFO_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mTypeInfo[0];
    }

    /// <summary>
    /// Second type-info group of the skill.
    /// </summary>
    public int GET_TYPE_INFO_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_TYPE_INFO_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mTypeInfo[1];
    }

    /// <summary>
    /// 2D data number column under the usual skill checks.
    /// </summary>
    public int GET_2D_DATA_NUMBER_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_2D_DATA_NUMBER_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].m2DDataNumber;
    }

    /// <summary>
    /// First tribe-info group.
    /// </summary>
    public int GET_TRIBE_INFO_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_TRIBE_INFO_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mTribeInfo[0];
    }

    /// <summary>
    /// Second tribe-info group.
    /// </summary>
    public int GET_TRIBE_INFO_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_TRIBE_INFO_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mTribeInfo[1];
    }

    /// <summary>
    /// Returns the need-learn point, the grade at or below which the interpolating getters return
    /// their start value.
    /// </summary>
    public int GET_NEED_LEARN_POINT_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_NEED_LEARN_POINT_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint;
    }

    /// <summary>
    /// Returns the max-upgrade point, the grade at which the interpolating getters reach their end
    /// value.
    /// </summary>
    public int GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint;
    }

    /// <summary>
    /// Raw radius column; GetAttackRadius returns the same value scaled by 0.1.
    /// </summary>
    public int GET_RADIUS_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_RADIUS_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mRadius;
    }

    /// <summary>
    /// Start value of the mana pair.
    /// </summary>
    public int GET_MANA_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_MANA_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mMana[0];
    }

    /// <summary>
    /// End value of the mana pair.
    /// </summary>
    public int GET_MANA_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_MANA_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mMana[1];
    }

    /// <summary>
    /// tSort picks column 1 or 2 of the first recover row; any other value gives 0.
    /// </summary>
    public int GET_RECOVER_INFO_1_WITH_SKILL_DATA(int tSkillNumber, int tSort)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_RECOVER_INFO_1_WITH_SKILL_DATA()
        }

        if (tSort < 1 || tSort > 0x02)
        {
            return 0;
        }

        return mSKILL_INFO[tSkillNumber - 1].mRecoverInfo[0, tSort - 1];
    }

    /// <summary>
    /// tSort picks column 1 or 2 of the second recover row; any other value gives 0.
    /// </summary>
    public int GET_RECOVER_INFO_2_WITH_SKILL_DATA(int tSkillNumber, int tSort)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_RECOVER_INFO_2_WITH_SKILL_DATA()
        }

        if (tSort < 1 || tSort > 0x02)
        {
            return 0;
        }

        return mSKILL_INFO[tSkillNumber - 1].mRecoverInfo[1, tSort - 1];
    }

    /// <summary>
    /// Start value of the fast-run pair, unscaled; GetRunSpeed applies the 0.1 scale.
    /// </summary>
    public int GET_FAST_RUN_SPEED_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_FAST_RUN_SPEED_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0];
    }

    /// <summary>
    /// End value of the fast-run pair, unscaled.
    /// </summary>
    public int GET_FAST_RUN_SPEED_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_FAST_RUN_SPEED_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[1];
    }

    /// <summary>
    /// Start value of the stun-attack pair.
    /// </summary>
    public int GET_STUN_ATTACK_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_STUN_ATTACK_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mStunAttack[0];
    }

    /// <summary>
    /// End value of the stun-attack pair.
    /// </summary>
    public int GET_STUN_ATTACK_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_STUN_ATTACK_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mStunAttack[1];
    }

    /// <summary>
    /// Start value of the stun-defence pair.
    /// </summary>
    public int GET_STUN_DEFENSE_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_STUN_DEFENSE_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mStunDefense[0];
    }

    /// <summary>
    /// End value of the stun-defence pair.
    /// </summary>
    public int GET_STUN_DEFENSE_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_STUN_DEFENSE_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mStunDefense[1];
    }

    /// <summary>
    /// tSort 1..3 picks a column of the first attack-info row; other values give 0.
    /// </summary>
    public int GET_ATTACK_INFO_1_WITH_SKILL_DATA(int tSkillNumber, int tSort)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_INFO_1_WITH_SKILL_DATA()
        }

        if (tSort < 1 || tSort > 0x03)
        {
            return 0;
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, tSort - 1];
    }

    /// <summary>
    /// tSort 1..3 picks a column of the second attack-info row; other values give 0.
    /// </summary>
    public int GET_ATTACK_INFO_2_WITH_SKILL_DATA(int tSkillNumber, int tSort)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_INFO_2_WITH_SKILL_DATA()
        }

        if (tSort < 1 || tSort > 0x03)
        {
            return 0;
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[1, tSort - 1];
    }

    /// <summary>
    /// Start value of the buff-time pair.
    /// </summary>
    public int GET_BUFF_TIME_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_BUFF_TIME_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mBuffTime[0];
    }

    /// <summary>
    /// End value of the buff-time pair.
    /// </summary>
    public int GET_BUFF_TIME_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_BUFF_TIME_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mBuffTime[1];
    }

    /// <summary>
    /// Start value of the charging-damage pair; GetDamageUp interpolates this pair.
    /// </summary>
    public int GET_CHARGING_DAMAGE_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_CHARGING_DAMAGE_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0];
    }

    /// <summary>
    /// End value of the charging-damage pair.
    /// </summary>
    public int GET_CHARGING_DAMAGE_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_CHARGING_DAMAGE_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[1];
    }

    /// <summary>
    /// Start value of the attack-power-up pair.
    /// </summary>
    public int GET_ATTACK_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_POWER_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0];
    }

    /// <summary>
    /// End value of the attack-power-up pair.
    /// </summary>
    public int GET_ATTACK_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_POWER_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[1];
    }

    /// <summary>
    /// Start value of the defence-power-up pair.
    /// </summary>
    public int GET_DEFENSE_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_DEFENSE_POWER_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0];
    }

    /// <summary>
    /// End value of the defence-power-up pair.
    /// </summary>
    public int GET_DEFENSE_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_DEFENSE_POWER_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[1];
    }

    /// <summary>
    /// Start value of the attack-success-up pair.
    /// </summary>
    public int GET_ATTACK_SUCCESS_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_SUCCESS_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0];
    }

    /// <summary>
    /// End value of the attack-success-up pair.
    /// </summary>
    public int GET_ATTACK_SUCCESS_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_SUCCESS_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[1];
    }

    /// <summary>
    /// Start value of the attack-block-up pair.
    /// </summary>
    public int GET_ATTACK_BLOCK_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_BLOCK_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0];
    }

    /// <summary>
    /// End value of the attack-block-up pair.
    /// </summary>
    public int GET_ATTACK_BLOCK_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ATTACK_BLOCK_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[1];
    }

    /// <summary>
    /// Start value of the element-attack-up pair.
    /// </summary>
    public int GET_ELEMENT_ATTACK_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ELEMENT_ATTACK_POWER_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0];
    }

    /// <summary>
    /// End value of the element-attack-up pair.
    /// </summary>
    public int GET_ELEMENT_ATTACK_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ELEMENT_ATTACK_POWER_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[1];
    }

    /// <summary>
    /// Start value of the element-defence-up pair.
    /// </summary>
    public int GET_ELEMENT_DEFENSE_POWER_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ELEMENT_DEFENSE_POWER_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0];
    }

    /// <summary>
    /// End value of the element-defence-up pair.
    /// </summary>
    public int GET_ELEMENT_DEFENSE_POWER_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_ELEMENT_DEFENSE_POWER_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[1];
    }

    /// <summary>
    /// Start value of the critical-up pair.
    /// </summary>
    public int GET_CRITICAL_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_CRITICAL_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0];
    }

    /// <summary>
    /// End value of the critical-up pair.
    /// </summary>
    public int GET_CRITICAL_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_CRITICAL_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mCriticalUp[1];
    }

    /// <summary>
    /// Start value of the move-speed-up pair.
    /// </summary>
    public int GET_MOVE_SPEED_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_MOVE_SPEED_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0];
    }

    /// <summary>
    /// End value of the move-speed-up pair.
    /// </summary>
    public int GET_MOVE_SPEED_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_MOVE_SPEED_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[1];
    }

    /// <summary>
    /// Start value of the shield-life-up pair.
    /// </summary>
    public int GET_SHIELD_LIFE_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_SHIELD_LIFE_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0];
    }

    /// <summary>
    /// End value of the shield-life-up pair.
    /// </summary>
    public int GET_SHIELD_LIFE_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_SHIELD_LIFE_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[1];
    }

    /// <summary>
    /// Start value of the destroy-shield-up pair.
    /// </summary>
    public int GET_DESTROY_SHIELD_UP_1_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_DESTROY_SHIELD_UP_1_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0];
    }

    /// <summary>
    /// End value of the destroy-shield-up pair, the last column of the skill row.
    /// </summary>
    public int GET_DESTROY_SHIELD_UP_2_WITH_SKILL_DATA(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GET_DESTROY_SHIELD_UP_2_WITH_SKILL_DATA()
        }

        return mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[1];
    }

    /// <summary>
    /// Folds three skill numbers onto one icon number: each listed icon number n also serves n +
    /// 0x5F and n + 0xBE. For example, 0x60 and 0xBF both give 0x01. Numbers not listed come back
    /// unchanged, so 0x02 gives 0x02.
    /// </summary>
    public int GetSKillIconIndex(int skillIconIndex)
    {
        switch (skillIconIndex)
        {
            case 0x0001: return 0x0001; // 0x0001
            case 0x0060: return 0x0001; // 0x0060
            case 0x00BF: return 0x0001; // 0x00BF
            case 0x0006: return 0x0006; // 0x0006
            case 0x0065: return 0x0006; // 0x0065
            case 0x00C4: return 0x0006; // 0x00C4
            case 0x000B: return 0x000B; // 0x000B
            case 0x006A: return 0x000B; // 0x006A
            case 0x00C9: return 0x000B; // 0x00C9
            case 0x0010: return 0x0010; // 0x0010
            case 0x006F: return 0x0010; // 0x006F
            case 0x00CE: return 0x0010; // 0x00CE
            case 0x0015: return 0x0015; // 0x0015
            case 0x0074: return 0x0015; // 0x0074
            case 0x00D3: return 0x0015; // 0x00D3
        } // switch ()

        return skillIconIndex;
    }

    /// <summary>
    /// Always returns 0x0006, the icon number GetSKillIconIndex gives for 0x06, 0x65 and 0xC4.
    /// </summary>
    public int GetRunSkillIconIndex()
    {
        return 0x0006;
    }

    /// <summary>
    /// Always returns 0x000B, the icon number GetSKillIconIndex gives for 0x0B, 0x6A and 0xC9.
    /// </summary>
    public int GetJumpSkillIconIndex()
    {
        return 0x000B;
    }

    /// <summary>
    /// Skill 0 returns a fixed reach chosen by tribe and weapon. Tribe 1 gives 2.0, 2.5 or 1.5 for
    /// weapon 1, weapon 2 or any other weapon. Tribe 2 gives 1.5, 2.5 or 2.0. Any other tribe uses
    /// tribe 1's values. Other skills return the skill's radius column divided by ten, so a radius
    /// of 35 gives 3.5, and unknown skills give 0.
    /// </summary>
    public float GetAttackRadius(int tTribe, int tWeapon, int tSkillNumber)
    {
        if (tSkillNumber == 0)
        {
            if (tTribe == 1)
            {
                switch (tWeapon)
                {
                    case 1: return 2.0f;
                    case 2: return 2.5f;
                } // switch ()

                return 1.5f;
            } // if ()
            else if (tTribe == 2)
            {
                switch (tWeapon)
                {
                    case 1: return 1.5f;
                    case 2: return 2.5f;
                } // switch ()

                return 2.0f;
            } // if ()
            else
            {
                switch (tWeapon)
                {
                    case 1: return 2.0f;
                    case 2: return 2.5f;
                } // switch ()

                return 1.5f;
            } // if ()
        } // if ()

        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0.0f;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0.0f;
        }

        // The int radius is multiplied as a float: 35 * 0.1f gives 3.5 (within float rounding).
        return (mSKILL_INFO[tSkillNumber - 1].mRadius * 0.1f);
    }

    /// <summary>
    /// Tribe 1 gives skill 1, tribe 2 gives 20 (0x14) and any other tribe 39 (0x27). The same step
    /// of 19 separates the tribes in the methods below, so run is 2, 21 and 40.
    /// </summary>
    public int GetRecoverySkillIndex(int tTribe)
    {
        if (tTribe == 1)
        {
            return 0x0001;
        }

        if (tTribe == 2)
        {
            return 0x0014;
        }

        return 0x0027;
    }

    /// <summary>
    /// Run skill: 0x02, 0x15 or 0x28 for tribe 1, tribe 2 or any other tribe.
    /// </summary>
    public int GetRunSkillIndex(int tTribe)
    {
        if (tTribe == 1)
        {
            return 0x0002;
        }

        if (tTribe == 2)
        {
            return 0x0015;
        }

        return 0x0028;
    }

    /// <summary>
    /// Jump skill: 0x03, 0x16 or 0x29 by tribe.
    /// </summary>
    public int GetJumpSkillIndex(int tTribe)
    {
        if (tTribe == 1)
        {
            return 0x0003;
        }

        if (tTribe == 2)
        {
            return 0x0016;
        }

        return 0x0029;
    }

    /// <summary>
    /// Lock skill: 0x04, 0x17 or 0x2A by tribe.
    /// </summary>
    public int GetLockSkillIndex(int tTribe)
    {
        if (tTribe == 1)
        {
            return 0x0004;
        }

        if (tTribe == 2)
        {
            return 0x0017;
        }

        return 0x002A;
    }

    /// <summary>
    /// Free skill: 0x05, 0x18 or 0x2B by tribe.
    /// </summary>
    public int GetFreeSkillIndex(int tTribe)
    {
        if (tTribe == 1)
        {
            return 0x0005;
        }

        if (tTribe == 2)
        {
            return 0x0018;
        }

        return 0x002B;
    }

    /// <summary>
    /// Damage skill: 0x06, 0x19 or 0x2C by tribe.
    /// </summary>
    public int GetDamageSkillIndex(int tTribe)
    {
        if (tTribe == 1)
        {
            return 0x0006;
        }

        if (tTribe == 2)
        {
            return 0x0019;
        }

        return 0x002C;
    }

    /// <summary>
    /// Common buff skill: 0x07, 0x1A or 0x2D by tribe. CheckCommonBuffSkillIndex recognises all
    /// three numbers.
    /// </summary>
    public int GetTribeCommonBuffSkillIndex(int tTribe)
    {
        if (tTribe == 1)
        {
            return 0x0007;
        }

        if (tTribe == 2)
        {
            return 0x001A;
        }

        return 0x002D;
    }

    /// <summary>
    /// Chooses by tribe, then by weapon 1, weapon 2 or any other weapon. Tribe 1 gives 0x0B, 0x0F
    /// or 0x13. For tribe 2, the weapon 1 and weapon 2 results are in the opposite order from tribe
    /// 1's pattern (0x22 and 0x1E), with 0x26 for other weapons.
    /// </summary>
    public int GetWeaponBuffSkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x000B;
                case 2: return 0x000F;
            } // switch ()

            return 0x0013;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0022;
                case 2: return 0x001E;
            } // switch ()

            return 0x0026;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0031;
                case 2: return 0x0035;
            } // switch ()

            return 0x0039;
        } // if ()
    }

    /// <summary>
    /// First attack skill. Tribe 1 gives 0x08, 0x0C or 0x10 for weapon 1, weapon 2 or other. Tribe
    /// 2 gives 0x1F, 0x1B or 0x23. Other tribes give 0x2E, 0x32 or 0x36.
    /// </summary>
    public int GetAttack01SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x0008;
                case 2: return 0x000C;
            } // switch ()

            return 0x0010;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x001F;
                case 2: return 0x001B;
            } // switch ()

            return 0x0023;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x002E;
                case 2: return 0x0032;
            } // switch ()

            return 0x0036;
        } // if ()
    }

    /// <summary>
    /// Second attack skill: each result is one more than GetAttack01SkillIndex's for the same tribe
    /// and weapon, e.g. tribe 1, weapon 1 gives 0x09.
    /// </summary>
    public int GetAttack02SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x0009;
                case 2: return 0x000D;
            } // switch ()

            return 0x0011;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0020;
                case 2: return 0x001C;
            } // switch ()

            return 0x0024;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x002F;
                case 2: return 0x0033;
            } // switch ()

            return 0x0037;
        } // if ()
    }

    /// <summary>
    /// Third attack skill: one more again, e.g. tribe 1, weapon 1 gives 0x0A and tribe 3, weapon 2
    /// gives 0x34.
    /// </summary>
    public int GetAttack03SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x000A;
                case 2: return 0x000E;
            } // switch ()

            return 0x0012;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0021;
                case 2: return 0x001D;
            } // switch ()

            return 0x0025;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0030;
                case 2: return 0x0034;
            } // switch ()

            return 0x0038;
        } // if ()
    }

    /// <summary>
    /// Fourth attack skill. Tribe 1 gives 0x3A, 0x3C or 0x3E. Tribe 2 gives 0x42, 0x40 or 0x44.
    /// Other tribes give 0x46, 0x48 or 0x4A.
    /// </summary>
    public int GetAttack04SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x003A;
                case 2: return 0x003C;
            } // switch ()

            return 0x003E;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0042;
                case 2: return 0x0040;
            } // switch ()

            return 0x0044;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0046;
                case 2: return 0x0048;
            } // switch ()

            return 0x004A;
        } // if ()
    }

    /// <summary>
    /// Fifth attack skill: one more than the fourth for the same tribe and weapon, e.g. tribe 2,
    /// weapon 2 gives 0x41.
    /// </summary>
    public int GetAttack05SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x003B;
                case 2: return 0x003D;
            } // switch ()

            return 0x003F;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0043;
                case 2: return 0x0041;
            } // switch ()

            return 0x0045;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0047;
                case 2: return 0x0049;
            } // switch ()

            return 0x004B;
        } // if ()
    }

    /// <summary>
    /// Sixth attack skill. Tribe 1 gives 0x55, 0x57 or 0x59. Tribe 2 gives 0x5D, 0x5B or 0x5F.
    /// Other tribes give 0x61, 0x63 or 0x65.
    /// </summary>
    public int GetAttack06SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x0055;
                case 2: return 0x0057;
            } // switch ()

            return 0x0059;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x005D;
                case 2: return 0x005B;
            } // switch ()
            return 0x005F;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0061;
                case 2: return 0x0063;
            } // switch ()

            return 0x0065;
        } // if ()
    }

    /// <summary>
    /// Seventh attack skill: one more than the sixth, e.g. tribe 1, weapon 1 gives 0x56.
    /// </summary>
    public int GetAttack07SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x0056;
                case 2: return 0x0058;
            } // switch ()

            return 0x005A;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x005E;
                case 2: return 0x005C;
            } // switch ()

            return 0x0060;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0062;
                case 2: return 0x0064;
            } // switch ()

            return 0x0066;
        } // if ()
    }

    /// <summary>
    /// Eighth attack skill. The numbers run consecutively: tribe 1 gives 0x70, 0x71 or 0x72, tribe
    /// 2 gives 0x74, 0x73 or 0x75, and other tribes give 0x76, 0x77 or 0x78.
    /// </summary>
    public int GetAttack08SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x0070;
                case 2: return 0x0071;
            } // switch ()

            return 0x0072;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0074;
                case 2: return 0x0073;
            } // switch ()

            return 0x0075;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0076;
                case 2: return 0x0077;
            } // switch ()

            return 0x0078;
        } // if ()
    }

    /// <summary>
    /// Ninth attack skill. Tribe 1 gives 0x79, 0x7B or 0x7D. Tribe 2 gives 0x81, 0x7F or 0x83.
    /// Other tribes give 0x85, 0x87 or 0x89.
    /// </summary>
    public int GetAttack09SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x0079;
                case 2: return 0x007B;
            } // switch ()

            return 0x007D;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0081;
                case 2: return 0x007F;
            } // switch ()

            return 0x0083;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0085;
                case 2: return 0x0087;
            } // switch ()

            return 0x0089;
        } // if ()
    }

    /// <summary>
    /// Tenth attack skill: one more than the ninth, e.g. other tribes with other weapons give 0x8A.
    /// </summary>
    public int GetAttack10SkillIndex(int tTribe, int tWeapon)
    {
        if (tTribe == 1)
        {
            switch (tWeapon)
            {
                case 1: return 0x007A;
                case 2: return 0x007C;
            } // switch ()

            return 0x007E;
        } // if ()
        else if (tTribe == 2)
        {
            switch (tWeapon)
            {
                case 1: return 0x0082;
                case 2: return 0x0080;
            } // switch ()

            return 0x0084;
        } // if ()
        else
        {
            switch (tWeapon)
            {
                case 1: return 0x0086;
                case 2: return 0x0088;
            } // switch ()

            return 0x008A;
        } // if ()
    }

    /// <summary>
    /// Returns 1 for skills 0x4F, 0x50 and 0x51 and 0 for everything else. The result is an int
    /// flag, not a bool.
    /// </summary>
    public int CheckPartySkillIndex(int tSkillIndex)
    {
        if (tSkillIndex == 0x4F)
        {
            return 1;
        }

        if (tSkillIndex == 0x50)
        {
            return 1;
        }

        if (tSkillIndex == 0x51)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Returns 1 for the three tribe common buff skills from GetTribeCommonBuffSkillIndex (0x07,
    /// 0x1A, 0x2D) and for 0x52, 0x53 and 0x69, and 0 otherwise.
    /// </summary>
    public int CheckCommonBuffSkillIndex(int tSkillIndex)
    {
        if (tSkillIndex == 0x07)
        {
            return 1;
        }

        if (tSkillIndex == 0x1A)
        {
            return 1;
        }

        if (tSkillIndex == 0x2D)
        {
            return 1;
        }

        if (tSkillIndex == 0x52)
        {
            return 1;
        }

        if (tSkillIndex == 0x53)
        {
            return 1;
        }

        if (tSkillIndex == 0x69)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Gives the same result as GET_NEED_LEARN_POINT_WITH_SKILL_DATA for the same skill number.
    /// </summary>
    public int GetNeedLearnPoint(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetNeedLearnPoint()
        }

        return mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint;
    }

    /// <summary>
    /// Gives the same result as GET_MAX_UPGRADE_POINT_WITH_SKILL_DATA for the same skill number.
    /// </summary>
    public int GetMaxUpgradePoint(int tSkillNumber)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetMaxUpgradePoint()
        }

        return mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint;
    }

    /// <summary>
    /// Linear interpolation by skill grade. At or below mNeedLearnPoint it returns mMana[0]. Above
    /// it, it adds (grade - need) * (mMana[1] - mMana[0]) / (max - need), truncated toward zero.
    /// With mMana {10, 30}, need 1, max 11 and grade 6: ss = 20, pp = 10, v = 5 * 2.0 = 10, and the
    /// result is 20. Grade 11 reaches 30, and grades above max keep rising past mMana[1].
    /// </summary>
    public int GetManaSize(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetManaSize()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mMana[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mMana[1] - mSKILL_INFO[tSkillNumber - 1].mMana[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            // The ratio is computed in float, so a difference smaller than pp still contributes a
            // fraction per grade. The int cast then truncates, so 2.7 becomes 2 and -2.7 becomes
            // -2.
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mMana[0] + v);
        } // if ()
    }

    /// <summary>
    /// Skill LifeRecoveryTime for Level
    /// Min index 20 and Max index 10
    /// Min : 20.0f , Max : 10.0f
    /// </summary>
    public int GetLifeRecoveryTime(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetLifeRecoveryTime()
        }

        // Starts at 20 and falls by 10 over the upgrade range. With need 1, max 11 and grade 6,
        // DividValue is 1.0, v = 5 and the result is 15; grade 11 gives 10.
        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return 20;
        }
        else
        {
            // Only the difference is cast; the float dividend keeps the division in floating
            // point.
            float DividValue = 10.0f / (float)(mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * (DividValue));

            return (20 - v);
        } // if ()
    }
    /// <summary>
    /// Skill ManaRecoveryTime for Level
    /// Min index 20 and Max index 10
    /// Min : 20.0f , Max : 10.0f
    /// </summary>
    public int GetManaRecoveryTime(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetManaRecoveryTime()
        }

        // Same curve as GetLifeRecoveryTime. Here the int difference is promoted to float by the
        // 10.0f dividend, so both methods give equal results for equal inputs.
        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return 20;
        }
        else
        {
            float DividValue = 10.0f / (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * (DividValue));

            return (20 - v);
        } // if ()
    }

    /// <summary>
    /// Interpolates mFastRunSpeed the same way GetManaSize interpolates mana, then scales by 0.1.
    /// With speeds {50, 80}, need 1, max 11 and grade 11, the integer step is 30, s = 80 and the
    /// result is 8.0. Interpolation is truncated to whole units before scaling, so fractions below
    /// one unit are lost first.
    /// </summary>
    public float GetRunSpeed(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0.0f; // GetRunSpeed()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return (mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0] * 0.1f);
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[1] - mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));
            int s = (mSKILL_INFO[tSkillNumber - 1].mFastRunSpeed[0] + v);

            return (s * 0.1f);
        } // if ()
    }

    /// <summary>
    /// Interpolates the stun-attack pair between the need-learn grade and the max grade, as
    /// GetManaSize does.
    /// </summary>
    public int GetStunAttack(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetStunAttack()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mStunAttack[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mStunAttack[1] - mSKILL_INFO[tSkillNumber - 1].mStunAttack[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mStunAttack[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the stun-defence pair the same way.
    /// </summary>
    public int GetStunDefense(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetStunDefense()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mStunDefense[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mStunDefense[1] - mSKILL_INFO[tSkillNumber - 1].mStunDefense[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mStunDefense[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates column 0 of mAttackInfo from its first row ([0,0]) toward its second row
    /// ([1,0]).
    /// </summary>
    public int GetApplyAttackPower(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetApplyAttackPower()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, 0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mAttackInfo[1, 0] - mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, 0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, 0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates column 1 of mAttackInfo from [0,1] toward [1,1].
    /// </summary>
    public int GetApplyElementAttackPower(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetApplyElementAttackPower()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, 1];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mAttackInfo[1, 1] - mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, 1]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mAttackInfo[0, 1] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the buff-time pair; with {10, 20}, need 1, max 6 and grade 4, v = 3 * 2.0 = 6
    /// and the result is 16.
    /// </summary>
    public int GetBuffTime(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetBuffTime()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mBuffTime[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mBuffTime[1] - mSKILL_INFO[tSkillNumber - 1].mBuffTime[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mBuffTime[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the charging-damage pair, mChargingDamageUp.
    /// </summary>
    public int GetDamageUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetDamageUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[1] - mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mChargingDamageUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the attack-power-up pair.
    /// </summary>
    public int GetAttackPowerUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetAttackPowerUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[1] - mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mAttackPowerUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the defence-power-up pair.
    /// </summary>
    public int GetDefensePowerUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetDefensePowerUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[1] - mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mDefensePowerUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the attack-success-up pair.
    /// </summary>
    public int GetAttackSuccessUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetAttackSuccessUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[1] - mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mAttackSuccessUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the attack-block-up pair.
    /// </summary>
    public int GetAttackBlockUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetAttackBlockUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[1] - mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mAttackBlockUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the element-attack-up pair.
    /// </summary>
    public int GetElementAttackPowerUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetElementAttackPowerUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[1] - mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mElementAttackPowerUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the element-defence-up pair.
    /// </summary>
    public int GetElementDefensePowerUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetElementDefensePowerUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[1] - mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mElementDefensePowerUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the critical-up pair.
    /// </summary>
    public int GetCriticalUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetCriticalUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mCriticalUp[1] - mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mCriticalUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the move-speed-up pair. The result is returned unscaled, unlike GetRunSpeed.
    /// </summary>
    public int GetMoveSpeedUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetMoveSpeedUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[1] - mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mMoveSpeedUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the shield-life-up pair.
    /// </summary>
    public int GetShieldLifeUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetShieldLifeUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[1] - mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mShieldLifeUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Interpolates the destroy-shield-up pair.
    /// </summary>
    public int GetDestroyShieldUp(int tSkillNumber, int tSkillGrade)
    {
        if (tSkillNumber < 1 || tSkillNumber > 0x012C)
        {
            return 0;
        }

        if (mSKILL_INFO[tSkillNumber - 1].mIndex != tSkillNumber)
        {
            return 0; // GetDestroyShieldUp()
        }

        if (tSkillGrade <= mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint)
        {
            return mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0];
        }
        else
        {
            int ss = (mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[1] - mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0]);
            int pp = (mSKILL_INFO[tSkillNumber - 1].mMaxUpgradePoint - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint);
            int v = (int)((tSkillGrade - mSKILL_INFO[tSkillNumber - 1].mNeedLearnPoint) * ((float)ss / (float)pp));

            return (mSKILL_INFO[tSkillNumber - 1].mDestroyShieldUp[0] + v);
        } // if ()
    }

    /// <summary>
    /// Loads up to 500 (0x01F4) NPC rows keyed by NPC number, after a seven-field header that
    /// matches the seven columns per row. The chat column holds 25 text groups filling a 5x5 table
    /// page by page. Size takes three numeric groups, all of which must be present.
    /// </summary>
    public void LOAD_NPC_INFO_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("NPC_INFO");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/NPC_INFO");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        mNPC_INFO = new NPC_DATA[0x01F4];

        for (int i = 0; i < 0x01F4; i++)
        {
            mNPC_INFO[i].Initialize();
        } // for (i)

        int tSkipIndex;

        for (tSkipIndex = 0; tSkipIndex < 0x07; tSkipIndex++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()
        } // for (tSkipIndex)

        if (tSkipIndex < 0x07)
        {
            return;
        } // if()

        for (; ; )
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // NPC number n goes to slot n-1; out-of-range or repeated numbers end loading.
            int i = System.Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;

            if (i < 0 || i > 0x01F3)
            { // INDEX CHECK
                break;
            } // if()

            if (mNPC_INFO[i].mIndex != 0)
            {   // emIndex 가 0이 아닌 것은 이미 첫번째 필드를 읽은 상태 입니다.
                break;
            } // if()

            mNPC_INFO[i].mIndex = (i + 1);

            GET_ONE_VALUE_FORM_CSV();
            mNPC_INFO[i].mName = mCSV_STRING_ONE_DATA;

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x05; ii++)
            {
                for (int jj = 0; jj < 0x05; jj++)
                {
                    mNPC_INFO[i].mChatInfo[ii, jj] = GET_ONE_VALUE_FORM_STRING();
                } // for (jj)
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mNPC_INFO[i].mTribe = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mNPC_INFO[i].m2DDataNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mNPC_INFO[i].m3DDataNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x03; ii++)
            {
                mNPC_INFO[i].mSize[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)
        } // for (i)
    } // LOAD_NPC_INFO_FROM_CSV()

    /// <summary>
    /// NPC getters check numbers 1..500 and the stored mIndex, as the item getters do.
    /// </summary>
    public string GET_NAME_WITH_NPC_DATA(int tNPCNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            return string.Empty;
        }

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            return string.Empty; // GET_NAME_WITH_NPC_DATA()
        }

        return mNPC_INFO[tNPCNumber - 1].mName;
    }

    public string GET_CHAT_INFO_WITH_NPC_DATA(int tNPCNumber, int tPageNumber, int tLineNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            return string.Empty;
        }

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            return string.Empty; // GET_CHAT_INFO_WITH_NPC_DATA()
        }

        if (tPageNumber < 1 || tPageNumber > 0x05 || tLineNumber < 1 || tLineNumber > 0x05)
        { // PAGE, LINE CHECK
            return string.Empty;
        }

        return mNPC_INFO[tNPCNumber - 1].mChatInfo[tPageNumber - 1, tLineNumber - 1];
    }

    /// <summary>
    /// Tribe column of the NPC under the usual checks.
    /// </summary>
    public int GET_TRIBE_WITH_NPC_DATA(int tNPCNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            return 0;
        }

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            return 0; // GET_TRIBE_WITH_NPC_DATA()
        }

        return mNPC_INFO[tNPCNumber - 1].mTribe;
    }

    /// <summary>
    /// 2D data number column under the usual checks.
    /// </summary>
    public int GET_2D_DATA_NUMBER_WITH_NPC_DATA(int tNPCNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            return 0;
        }

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            return 0; // GET_2D_DATA_NUMBER_WITH_NPC_DATA()
        }

        return mNPC_INFO[tNPCNumber - 1].m2DDataNumber;
    }

    /// <summary>
    /// This getter also logs through Debug.Log on both failure paths before returning 0.
    /// </summary>
    public int GET_3D_DATA_NUMBER_WITH_NPC_DATA(int tNPCNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            Debug.Log("NPC Array Range over Indx :: GET_3D_DATA_NUMBER_WITH_NPC_DATA");
            return 0;
        } // 배열 인덱스 점검

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            Debug.Log("Not Compare NPC Idex  :: GET_3D_DATA_NUMBER_WITH_NPC_DATA");
            return 0; // GET_3D_DATA_NUMBER_WITH_NPC_DATA()
        } // 데이터 유효성 점검

        return mNPC_INFO[tNPCNumber - 1].m3DDataNumber;
    }

    /// <summary>
    /// First of the three size groups.
    /// </summary>
    public int GET_SIZE_1_WITH_NPC_DATA(int tNPCNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            return 0;
        }

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            return 0; // GET_SIZE_1_WITH_NPC_DATA()
        }

        return mNPC_INFO[tNPCNumber - 1].mSize[0];
    }

    /// <summary>
    /// Second size group.
    /// </summary>
    public int GET_SIZE_2_WITH_NPC_DATA(int tNPCNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            return 0;
        }

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            return 0; // GET_SIZE_2_WITH_NPC_DATA()
        }

        return mNPC_INFO[tNPCNumber - 1].mSize[1];
    }

    /// <summary>
    /// Third size group.
    /// </summary>
    public int GET_SIZE_3_WITH_NPC_DATA(int tNPCNumber)
    {
        if (tNPCNumber < 1 || tNPCNumber > 0x01F4)
        {
            return 0;
        }

        if (mNPC_INFO[tNPCNumber - 1].mIndex != tNPCNumber)
        {
            return 0; // GET_SIZE_3_WITH_NPC_DATA()
        }

        return mNPC_INFO[tNPCNumber - 1].mSize[2];
    }

    /// <summary>
    /// Loads up to 10,000 (0x2710) monster rows keyed by monster number, after a 31-field header
    /// that matches the 31 columns per row. The grouped columns and their counts are: chat 2
    /// (text), type 4, size 4, speed 3, frame 6, hit frames 4, bullet 2, summon time 2, radius 2,
    /// follow 2, drop money 3, drop equip 12 and drop extra 100. Every numeric group must be
    /// present for Convert.ToInt32.
    /// </summary>
    public void LOAD_MONSTER_INFO_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("MONSTER_INFO");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/MONSTER_INFO");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        mMONSTER_INFO = new MONSTER_DATA[0x2710];

        for (int i = 0; i < 0x2710; i++)
        {
            mMONSTER_INFO[i].Initialize();
        } // for (i)

        int tSkipIndex;

        for (tSkipIndex = 0; tSkipIndex < 0x1F; tSkipIndex++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()
        } // for (tSkipIndex)

        if (tSkipIndex < 0x1F)
        {
            return;
        } // if()

        for (; ; )
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // Monster number n goes to slot n-1.
            int i = System.Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;


            if (i < 0 || i > 0x270F)
            {
                break;
            } // if()

            // 이미 첫번째 필드 읽은 상태 입니다.
            if (mMONSTER_INFO[i].mIndex != 0)
            {
                break;
            } // if()

            mMONSTER_INFO[i].mIndex = (i + 1);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mName = mCSV_STRING_ONE_DATA;

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mMONSTER_INFO[i].mChatInfo[ii] = GET_ONE_VALUE_FORM_STRING();
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x04; ii++)
            {
                mMONSTER_INFO[i].mTypeInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].m3DDataNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x04; ii++)
            {
                mMONSTER_INFO[i].mSizeInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x03; ii++)
            {
                mMONSTER_INFO[i].mSpeedInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x06; ii++)
            {
                mMONSTER_INFO[i].mFrameInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mTotalHitNum = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x04; ii++)
            {
                mMONSTER_INFO[i].mHitFrameInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mHaveSkillState = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mSkillHitFrame = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mMONSTER_INFO[i].mBulletInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mMONSTER_INFO[i].mSummonTime[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mItemLevel = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mFightLevel = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mLevelExperience = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mPetExperience = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mMONSTER_INFO[i].mRadiusInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x02; ii++)
            {
                mMONSTER_INFO[i].mFollowInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mLife = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mAttackPower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mDefensePower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mAttackSuccess = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mAttackBlock = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mElementAttackPower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mElementDefensePower = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mMONSTER_INFO[i].mCritical = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x03; ii++)
            {
                mMONSTER_INFO[i].mDropMoneyItemInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x0C; ii++)
            {
                mMONSTER_INFO[i].mDropEquipItemInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            // The drop-extra field must hold all 100 numeric groups; it is the last column of the
            // row.
            for (int ii = 0; ii < 0x64; ii++)
            {
                mMONSTER_INFO[i].mDropExtraItemInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)
        } // for (i)
    } // LOAD_MONSTER_INFO_FROM_CSV()

    /// <summary>
    /// The argument is used as a monster number. It indexes the table and must match the stored ID,
    /// and the result is that monster's mFightLevel column.
    /// </summary>
    public int GET_FIGHT_MONSTER(int monsterLv)
    {
        if (monsterLv < 1 || monsterLv > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[monsterLv - 1].mIndex != monsterLv)
        {
            return 0; // GET_FIGHT_MONSTER()
        }

        return mMONSTER_INFO[monsterLv - 1].mFightLevel;
    }

    /// <summary>
    /// Returns mItemLevel, the column read just before mFightLevel.
    /// </summary>
    public int GetMonsterLevel(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterLevel()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mItemLevel;
    }

    /// <summary>
    /// Monster name under the usual checks over numbers 1..10,000.
    /// </summary>
    public string GetMonsterName(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return string.Empty;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return string.Empty; // GetMonsterName()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mName;
    }

    /// <summary>
    /// Line numbers run 1..2, matching the two chat groups read per monster.
    /// </summary>
    public string GetMonsterChatInfo(int tMonsterNumber, int tLineNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return string.Empty;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return string.Empty; // GetMonsterChatInfo()
        }

        if (tLineNumber < 1 || tLineNumber > 0x02)
        {
            return string.Empty;
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mChatInfo[tLineNumber - 1];
    }

    /// <summary>
    /// Like the NPC version, it logs through Debug.Log before returning 0 on either failure path.
    /// </summary>
    public int GET_3D_DATA_NUMBER_WITH_MONSTER_DATA(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            Debug.Log("Range over Indx :: GET_3D_DATA_NUMBER_WITH_MONSTER_DATA");
            return 0;
        } // 배열 인덱스 점검

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            Debug.Log("Not Compare Monster Idex  :: GET_3D_DATA_NUMBER_WITH_MONSTER_DATA");
            return 0; // GET_3D_DATA_NUMBER_WITH_MONSTER_DATA()
        } // 데이터 유효성 점검

        return mMONSTER_INFO[tMonsterNumber - 1].m3DDataNumber;
    }

    /// <summary>
    /// First type-info group of the monster.
    /// </summary>
    public int GetMonsterMainType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterMainType()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[0];
    }

    /// <summary>
    /// Second type-info group.
    /// </summary>
    public int GetMonsterSpecialType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterSpecialType()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[1];
    }

    /// <summary>
    /// Third type-info group.
    /// </summary>
    public int GetMonsterAttackType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterAttackType()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[2];
    }

    /// <summary>
    /// Fourth type-info group.
    /// </summary>
    public int GetMonsterDamageType(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterDamageType()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mTypeInfo[3];
    }

    /// <summary>
    /// Half of the first size value, scaled by 0.1: a size of 20 gives 20 * 0.1 * 0.5 = 1.0.
    /// </summary>
    public float GetMonsterObjectRadius(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0.0f;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0.0f; // GetMonsterObjectRadius()
        }

        return (mMONSTER_INFO[tMonsterNumber - 1].mSizeInfo[0] * 0.1f * 0.5f);
    }

    /// <summary>
    /// Second size value scaled by 0.1: 25 gives 2.5.
    /// </summary>
    public float GetMonsterObjectHeight(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0.0f;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0.0f; // GetMonsterObjectHeight()
        }

        return (mMONSTER_INFO[tMonsterNumber - 1].mSizeInfo[1] * 0.1f);
    }

    /// <summary>
    /// Total hit count column under the usual checks.
    /// </summary>
    public int GetMonsterTotalHitNum(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterTotalHitNum()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mTotalHitNum;
    }

    /// <summary>
    /// Callers must pass a zero-based tHitIndex in 0..3, matching the four groups the loader reads;
    /// the method does not check it. The int frame is widened to float.
    /// </summary>
    public float GetMonsterHitFrame(int tMonsterNumber, int tHitIndex)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0.0f;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0.0f; // GetMonsterHitFrame()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mHitFrameInfo[tHitIndex];
    }

    /// <summary>
    /// Have-skill-state column under the usual checks.
    /// </summary>
    public int GetMonsterHaveSkillState(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterHaveSkillState()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mHaveSkillState;
    }

    /// <summary>
    /// Skill hit frame column under the usual checks.
    /// </summary>
    public int GetMonsterSkillHitFrame(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterSkillHitFrame()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mSkillHitFrame;
    }

    /// <summary>
    /// First bullet group, returned as is.
    /// </summary>
    public int GetMonsterBulletObjectSort(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0; // GetMonsterBulletObjectSort()
        }

        return mMONSTER_INFO[tMonsterNumber - 1].mBulletInfo[0];
    }

    /// <summary>
    /// Second bullet group scaled by 0.1: 150 gives 15.0.
    /// </summary>
    public float GetMonsterBulletObjectSpeed(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0.0f;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0.0f; // GetMonsterBulletObjectSpeed()
        }

        return (mMONSTER_INFO[tMonsterNumber - 1].mBulletInfo[1] * 0.1f);
    }

    /// <summary>
    /// First radius group scaled by 0.1: 30 gives 3.0.
    /// </summary>
    public float GetMonsterAttackRadius(int tMonsterNumber)
    {
        if (tMonsterNumber < 1 || tMonsterNumber > 0x2710)
        {
            return 0.0f;
        }

        if (mMONSTER_INFO[tMonsterNumber - 1].mIndex != tMonsterNumber)
        {
            return 0.0f; // GetMonsterAttackRadius()
        }

        return (mMONSTER_INFO[tMonsterNumber - 1].mRadiusInfo[0] * 0.1f);
    }

    /// <summary>
    /// Loads up to 1000 quest rows keyed by quest number, after a 19-field header that matches the
    /// 19 columns per row. The grouped columns are summon info 4, solution 4, and reward 3x2 filled
    /// row by row, plus four speech columns of 15 text groups each.
    /// </summary>
    public void LOAD_QUEST_INFO_FROM_CSV()
    {
        StringBuilder m_StringBuilder = new StringBuilder();
        TextAsset m_TextAsset = null;

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            m_TextAsset = AssetLoad.CSVLoad("QUEST_INFO");
        } // if ()
        else
        {
            m_StringBuilder.Length = 0;
            m_StringBuilder.AppendFormat("04_CSV/QUEST_INFO");

            m_TextAsset = Resources.Load(m_StringBuilder.ToString(), typeof(TextAsset)) as TextAsset;
        } // if ()

        mCSV_STRING_TOTAL_DATA = m_TextAsset.ToString();
        mCSV_STRING_TOTAL_DATA_INDEX = 0;

        mCSV_STRING_ONE_DATA = string.Empty;
        mCSV_STRING_ONE_DATA_INDEX = 0;

        mQUEST_INFO = new QUEST_DATA[0x03E8];

        for (int i = 0; i < 0x03E8; i++)
        {
            mQUEST_INFO[i].Initialize();
        } // for (i)

        int tSkipIndex;

        for (tSkipIndex = 0; tSkipIndex < 0x13; tSkipIndex++)
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()
        } // for (tSkipIndex)

        if (tSkipIndex < 0x13)
        {
            return;
        } // if()

        for (; ; )
        {
            if (GET_ONE_VALUE_FORM_CSV() != 0)
            {
                break;
            } // if()

            // Quest number n goes to slot n-1; out-of-range or repeated numbers end loading.
            int i = System.Convert.ToInt32(mCSV_STRING_ONE_DATA) - 1;

            if (i < 0 || i > 0x03E7)
            {
                break;
            } // if()

            // 이미 첫번째 필드 읽은 상태 입니다.
            if (mQUEST_INFO[i].mIndex != 0)
            {
                break;
            } // if()

            mQUEST_INFO[i].mIndex = (i + 1);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mSubject = mCSV_STRING_ONE_DATA;

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mStep = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mTribe = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mLevel = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mType = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x04; ii++)
            {
                mQUEST_INFO[i].mSummonInfo[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x04; ii++)
            {
                mQUEST_INFO[i].mSolution[ii] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            // Six groups: the first two are reward 1 (sorts 1 and 2), then reward 2, then reward
            // 3, matching GET_REWARD_n_WITH_QUEST_DATA.
            for (int ii = 0; ii < 0x03; ii++)
            {
                for (int jj = 0; jj < 0x02; jj++)
                {
                    mQUEST_INFO[i].mReward[ii, jj] = System.Convert.ToInt32(GET_ONE_VALUE_FORM_STRING());
                } // for (jj)
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mStartNPCNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mStartNPCZoneNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mProcessNPCNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mProcessNPCZoneNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mEndNPCNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();
            mQUEST_INFO[i].mEndNPCZoneNumber = System.Convert.ToInt32(mCSV_STRING_ONE_DATA);

            GET_ONE_VALUE_FORM_CSV();

            // Up to 15 start-speech lines; missing groups become empty strings.
            for (int ii = 0; ii < 0x0F; ii++)
            {
                mQUEST_INFO[i].mStartSpeech[ii] = GET_ONE_VALUE_FORM_STRING();
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x0F; ii++)
            {
                mQUEST_INFO[i].mProcessSpeech[ii] = GET_ONE_VALUE_FORM_STRING();
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x0F; ii++)
            {
                mQUEST_INFO[i].mSuccessSpeech[ii] = GET_ONE_VALUE_FORM_STRING();
            } // for (ii)

            GET_ONE_VALUE_FORM_CSV();

            for (int ii = 0; ii < 0x0F; ii++)
            {
                mQUEST_INFO[i].mCallSpeech[ii] = GET_ONE_VALUE_FORM_STRING();
            } // for (ii)
        } // for (i)
    } // LOAD_QUEST_INFO_FROM_CSV()

    /// <summary>
    /// Scans all 1000 slots in order for the first filled quest with the given tribe and step, and
    /// returns its one-based number or 0. If two quests share a tribe and step, the lower number
    /// wins.
    /// </summary>
    public int GET_INDEX_WITH_QUEST_DATA(int tTribe, int tStep)
    {
        for (int i = 0; i < 1000; i++)
        {
            if (mQUEST_INFO[i].mIndex != (i + 1))
            {
                continue;
            } // GET_INDEX_WITH_QUEST_DATA()

            if (mQUEST_INFO[i].mTribe == tTribe && mQUEST_INFO[i].mStep == tStep)
            {
                return (i + 1);
            } // GET_INDEX_WITH_QUEST_DATA()
        } // for (i)

        return 0;
    }

    /// <summary>
    /// Quest getters check numbers 1..1000 and the stored mIndex.
    /// </summary>
    public string GET_SUBJECT_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return string.Empty;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return string.Empty; // GET_SUBJECT_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSubject;
    }

    /// <summary>
    /// Step column of the quest.
    /// </summary>
    public int GET_STEP_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_STEP_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mStep;
    }

    /// <summary>
    /// Tribe column of the quest.
    /// </summary>
    public int GET_TRIBE_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_TRIBE_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mTribe;
    }

    /// <summary>
    /// Level column of the quest.
    /// </summary>
    public int GET_LEVEL_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_LEVEL_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mLevel;
    }

    /// <summary>
    /// Type column of the quest.
    /// </summary>
    public int GET_TYPE_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_TYPE_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mType;
    }

    /// <summary>
    /// First solution group.
    /// </summary>
    public int GET_SOLUTION_1_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SOLUTION_1_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSolution[0];
    }

    /// <summary>
    /// Second solution group.
    /// </summary>
    public int GET_SOLUTION_2_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SOLUTION_2_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSolution[1];
    }

    /// <summary>
    /// Third solution group.
    /// </summary>
    public int GET_SOLUTION_3_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SOLUTION_3_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSolution[2];
    }

    /// <summary>
    /// Fourth solution group.
    /// </summary>
    public int GET_SOLUTION_4_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SOLUTION_4_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSolution[3];
    }

    /// <summary>
    /// tSort 1 or 2 picks a column of reward row 1; other values give 0.
    /// </summary>
    public int GET_REWARD_1_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_REWARD_1_WITH_QUEST_DATA()
        }

        if (tSort < 1 || tSort > 0x02)
        {
            return 0;
        }

        return mQUEST_INFO[tQuestNumber - 1].mReward[0, tSort - 1];
    }

    /// <summary>
    /// tSort 1 or 2 picks a column of reward row 2.
    /// </summary>
    public int GET_REWARD_2_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_REWARD_2_WITH_QUEST_DATA()
        }

        if (tSort < 1 || tSort > 0x02)
        {
            return 0;
        }

        return mQUEST_INFO[tQuestNumber - 1].mReward[1, tSort - 1];
    }

    /// <summary>
    /// tSort 1 or 2 picks a column of reward row 3.
    /// </summary>
    public int GET_REWARD_3_WITH_QUEST_DATA(int tQuestNumber, int tSort)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_REWARD_3_WITH_QUEST_DATA()
        }

        if (tSort < 1 || tSort > 0x02)
        {
            return 0;
        }

        return mQUEST_INFO[tQuestNumber - 1].mReward[2, tSort - 1];
    }

    /// <summary>
    /// Start NPC number column.
    /// </summary>
    public int GET_START_NPC_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_START_NPC_NUMBER_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mStartNPCNumber;
    }

    /// <summary>
    /// Process NPC number column.
    /// </summary>
    public int GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mProcessNPCNumber;
    }

    /// <summary>
    /// End NPC number column.
    /// </summary>
    public int GET_END_NPC_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_END_NPC_NUMBER_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mEndNPCNumber;
    }

    /// <summary>
    /// Line numbers run 1..15 for each speech column.
    /// </summary>
    public string GET_START_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return string.Empty;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return string.Empty; // GET_START_SPEECH_WITH_QUEST_DATA()
        }

        if (tLineNumber < 1 || tLineNumber > 0x0F)
        {
            return string.Empty;
        }

        return mQUEST_INFO[tQuestNumber - 1].mStartSpeech[tLineNumber - 1];
    }

    /// <summary>
    /// Process speech line, 1..15.
    /// </summary>
    public string GET_PROCESS_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return string.Empty;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return string.Empty; // GET_PROCESS_SPEECH_WITH_QUEST_DATA()
        }

        if (tLineNumber < 1 || tLineNumber > 0x0F)
        { // LINE CHECK
            return string.Empty;
        }

        return mQUEST_INFO[tQuestNumber - 1].mProcessSpeech[tLineNumber - 1];
    }

    /// <summary>
    /// Success speech line, 1..15.
    /// </summary>
    public string GET_SUCCESS_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return string.Empty;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return string.Empty; // GET_SUCCESS_SPEECH_WITH_QUEST_DATA()
        }

        if (tLineNumber < 1 || tLineNumber > 0x0F)
        {
            return string.Empty;
        }

        return mQUEST_INFO[tQuestNumber - 1].mSuccessSpeech[tLineNumber - 1];
    }

    /// <summary>
    /// Call speech line, 1..15.
    /// </summary>
    public string GET_CALL_SPEECH_WITH_QUEST_DATA(int tQuestNumber, int tLineNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return string.Empty;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return string.Empty; // GET_CALL_SPEECH_WITH_QUEST_DATA()
        }

        if (tLineNumber < 1 || tLineNumber > 0x0F)
        {
            return string.Empty;
        }

        return mQUEST_INFO[tQuestNumber - 1].mCallSpeech[tLineNumber - 1];
    }

    /// <summary>
    /// Zone column paired with the start NPC.
    /// </summary>
    public int GET_START_NPC_ZONE_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_START_NPC_ZONE_NUMBER_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mStartNPCZoneNumber;
    }

    /// <summary>
    /// Zone column paired with the process NPC.
    /// </summary>
    public int GET_PROCESS_NPC_ZONE_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_PROCESS_NPC_ZONE_NUMBER_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mProcessNPCZoneNumber;
    }

    /// <summary>
    /// Zone column paired with the end NPC.
    /// </summary>
    public int GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mEndNPCZoneNumber;
    }

    /// <summary>
    /// First summon-info group.
    /// </summary>
    public int GET_SUMMONINFO_1_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SUMMONINFO_1_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[0];
    }

    /// <summary>
    /// Second summon-info group.
    /// </summary>
    public int GET_SUMMONINFO_2_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SUMMONINFO_2_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[1];
    }

    /// <summary>
    /// Third summon-info group.
    /// </summary>
    public int GET_SUMMONINFO_3_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SUMMONINFO_3_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[2];
    }

    /// <summary>
    /// Fourth summon-info group.
    /// </summary>
    public int GET_SUMMONINFO_4_WITH_QUEST_DATA(int tQuestNumber)
    {
        if (tQuestNumber < 1 || tQuestNumber > 0x03E8)
        {
            return 0;
        }

        if (mQUEST_INFO[tQuestNumber - 1].mIndex != tQuestNumber)
        {
            return 0; // GET_SUMMONINFO_4_WITH_QUEST_DATA()
        }

        return mQUEST_INFO[tQuestNumber - 1].mSummonInfo[3];
    }


    /// <summary>
    /// Zone numbers are one-based. Numbers outside 1..1000 return an empty string without reading
    /// mZONE_NAME.
    /// </summary>
    public string GET_ZONE_NAME(int tNumber)
    {
        if (tNumber < 1 || tNumber > 0x03E8)
        {
            return string.Empty;
        }

        return mZONE_NAME[tNumber - 1];
    }

    /// <summary>
    /// Levels below 1 give 1, and levels 1..99 map to themselves. Levels 100..169 come from the
    /// table: for example, 100 gives 0x66 (102), and 157 through 169 all give 0x32F (815). Any
    /// level above 169 falls through the switch and returns 1.
    /// </summary>
    public int GET_CHARACTER_FIGHT_LEVEL(int tCharacterLevel)
    {
        if (tCharacterLevel < 1)
        {
            return 0x01;
        }

        if (tCharacterLevel >= 1 && tCharacterLevel <= 99)
        {
            return tCharacterLevel;
        }
        else
        {
            switch (tCharacterLevel)
            {
                case 100: return 0x66;
                case 101: return 0x69;
                case 102: return 0x6C;
                case 103: return 0x6F;
                case 104: return 0x72;
                case 105: return 0x75;
                case 106: return 0x78;
                case 107: return 0x7B;
                case 108: return 0x7E;
                case 109: return 0x81;
                case 110: return 0x84;
                case 111: return 0x87;
                case 112: return 0x8A;
                case 113: return 0x8F;
                case 114: return 0x95;
                case 115: return 0x9B;
                case 116: return 0xA1;
                case 117: return 0xA7;
                case 118: return 0xAD;
                case 119: return 0xB3;
                case 120: return 0xB9;
                case 121: return 0xBF;
                case 122: return 0xC5;
                case 123: return 0xCB;
                case 124: return 0xD1;
                case 125: return 0xD7;
                case 126: return 0xDD;
                case 127: return 0xE3;
                case 128: return 0xE9;
                case 129: return 0xEF;
                case 130: return 0xF5;
                case 131: return 0xFB;
                case 132: return 0x101;
                case 133: return 0x107;
                case 134: return 0x10D;
                case 135: return 0x113;
                case 136: return 0x119;
                case 137: return 0x11F;
                case 138: return 0x125;
                case 139: return 0x12B;
                case 140: return 0x131;
                case 141: return 0x137;
                case 142: return 0x13D;
                case 143: return 0x143;
                case 144: return 0x149;
                case 145: return 0x14F;
                case 146: return 0x163;
                case 147: return 0x177;
                case 148: return 0x18B;
                case 149: return 0x19F;
                case 150: return 0x1C7;
                case 151: return 0x1EF;
                case 152: return 0x217;
                case 153: return 0x23F;
                case 154: return 0x27B;
                case 155: return 0x2B7;
                case 156: return 0x2F3;
                case 157: return 0x32F;
                case 158: return 0x32F;
                case 159: return 0x32F;
                case 160: return 0x32F;
                case 161: return 0x32F;
                case 162: return 0x32F;
                case 163: return 0x32F;
                case 164: return 0x32F;
                case 165: return 0x32F;
                case 166: return 0x32F;
                case 167: return 0x32F;
                case 168: return 0x32F;
                case 169: return 0x32F;
            } // switch ()

            return 0x01;
        } // if ()
    }

    /// <summary>
    /// Clamps to 1..157 (0x9D): level 0 gives 1, 120 gives 120 and 200 gives 157.
    /// </summary>
    public int GET_CHARACTER_ITEM_LEVEL(int tCharacterLevel)
    {
        if (tCharacterLevel < 1)
        {
            return 0x01;
        }

        if (tCharacterLevel > 157)
        {
            return 0x9D;
        }

        return tCharacterLevel;
    }

    /// <summary>
    /// Builds maximum life in float and truncates it at the end. The terms are: the level base, 20
    /// per vitality point (own vitality plus each usable equipped item's vitality), the life item
    /// column of usable items, 20 per life potion, and a final pet step based on equipment slot 0.
    /// An item counts when the avatar level is at least its item level minus one, so an item of
    /// level 30 counts at avatar level 29 but not at 28.
    /// </summary>
    public int GET_LIFE_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 0.0f;

        t += (GET_LIFE_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        int vitality = tG_AVATAR_INFO.mVitality;

        for (int i = 0; i < 12; i++)
        {
            // GET_LEVEL_WITH_ITEM_DATA returns 0 for an empty or unknown slot, so the test becomes
            // level < -1 and the slot is not skipped. Its stat getters then return 0, so the slot
            // adds nothing.
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            vitality += (GET_VITALITY_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        // Example: vitality 10 plus 5 from items gives 15 * 20 = 300 life before the other terms.
        t += (vitality * 20.0f);

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_LIFE_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        // Each life potion adds 20.
        t += (tG_AVATAR_INFO.mLifePotion * 20.0f);

        if (t < GetPetLifeUp(tG_AVATAR_INFO.mEquipInfo[0].mIndex, tG_AVATAR_INFO.mEquipInfo[0].mExperience))
        {
            t += t;
        } // if ()
        else
        {
            t += GetPetLifeUp(tG_AVATAR_INFO.mEquipInfo[0].mIndex, tG_AVATAR_INFO.mEquipInfo[0].mExperience);
        } // if ()

        return (int)(t);
    }

    /// <summary>
    /// Same structure as the life total, but with 15.31 per ki point and 25 per potion counted in
    /// mLifePotion.
    /// </summary>
    public int GET_MANA_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 0.0f;

        t += (GET_MANA_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        int ki = tG_AVATAR_INFO.mKi;

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            ki += (GET_KI_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        // Example: 20 ki in total gives 20 * 15.31 = 306.2 before truncation.
        t += (ki * 15.31f);

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_MANA_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        t += (tG_AVATAR_INFO.mLifePotion * 25.0f);

        if (t < GetPetManaUp(tG_AVATAR_INFO.mEquipInfo[0].mIndex, tG_AVATAR_INFO.mEquipInfo[0].mExperience))
        {
            t += t;
        } // if ()
        else
        {
            t += GetPetManaUp(tG_AVATAR_INFO.mEquipInfo[0].mIndex, tG_AVATAR_INFO.mEquipInfo[0].mExperience);
        } // if ()

        return (int)(t);
    }

    /// <summary>
    /// The terms are: the level base; strength and ki totals weighted by weapon (weapon 1: 2.65 and
    /// 1.43, weapon 2: 2.80 and 1.51, anything else: 2.51 and 1.35); flat item attack for usable
    /// items, with an improve and melt bonus on slot 5; 3 per strength potion; the attack buff
    /// percentage from mSkillBuffInfo[1,0]; and then the pet step. This pet comes from
    /// tG_OBJECT_FOR_AVATAR.mEquipInfo, while life and mana read it from tG_AVATAR_INFO.mEquipInfo.
    /// </summary>
    public int GET_ATTACK_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 0.0f;

        t += (GET_ATTACK_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        int strength = tG_AVATAR_INFO.mStrength;
        int ki = tG_AVATAR_INFO.mKi;

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            strength += (GET_STRENGTH_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
            ki += (GET_KI_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        // Example for weapon 2 with strength 30 and ki 10: 30 * 2.80 + 10 * 1.51 = 99.1.
        if (tG_AVATAR_INFO.mWeapon == 1)
        {
            t += (strength * 2.65f);
            t += (ki * 1.43f);
        } // if ()
        else if (tG_AVATAR_INFO.mWeapon == 2)
        {
            t += (strength * 2.80f);
            t += (ki * 1.51f);
        } // if ()
        else
        {
            t += (strength * 2.51f);
            t += (ki * 1.35f);
        } // if ()

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));

            if (i == 0x05)
            {
                // Slot 5 adds 3% of the item's attack per improve level and 0.42% per melt level.
                // Attack 100 with improve 5 and melt 10 adds 15 + 4.2, so that slot contributes
                // 119.2 in total.
                t += (GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.03f));
                t += (GET_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0042f));
            } // if ()
        } // for (i)

        t += (tG_AVATAR_INFO.mStrengthPotion * 3.0f);
        // The buff value is a percentage applied to everything summed so far: 20 multiplies by 1.2
        // and 0 leaves t unchanged. The pet step comes after the multiply, so the buff does not
        // scale the pet bonus.
        t *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[0x01, 0x00] * 0.01f));

        if (t < GetPetAttackPowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience))
        {
            t += t;
        } // if ()
        else
        {
            t += GetPetAttackPowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience);
        } // if ()

        return (int)(t);
    }

    /// <summary>
    /// The terms are: the level base; 1.63 per wisdom point; flat item defence; for slots 1, 2, 4
    /// and 6, an extra 2.5% per improve level and 0.84% per melt level of that item's defence; then
    /// the buff from mSkillBuffInfo[2,0]; then the pet step. No potion term is added.
    /// </summary>
    public int GET_DEFENSE_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 0.0f;

        t += (GET_DEFENSE_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        int wisdom = tG_AVATAR_INFO.mWisdom;

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            wisdom += (GET_WISDOM_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        // Example: wisdom 40 in total gives 40 * 1.63 = 65.2.
        t += (wisdom * 1.63f);

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));

            if (i == 0x01)
            {
                // Example: defence 200, improve 4 and melt 5 add 200 * 0.1 + 200 * 0.042 = 28.4
                // for this slot.
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else if (i == 0x02)
            {
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else if (i == 0x04)
            {
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else if (i == 0x06)
            {
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else
            {
            } // if ()

        } // for (i)

        // Defence buff percentage: 10 multiplies the running total by 1.1.
        t *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[0x02, 0x00] * 0.01f));

        if (t < GetPetDefensePowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience))
        {
            t += t;
        } // if ()
        else
        {
            t += GetPetDefensePowerUp(tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mIndex, tG_OBJECT_FOR_AVATAR.mEquipInfo[0].mExperience);
        } // if ()

        return (int)(t);
    }

    /// <summary>
    /// The terms are: the level base; 1.71 per strength point; flat item success, with improve and
    /// melt bonuses on slots 4 and 5; 2 per wisdom potion; then the buff from mSkillBuffInfo[3,0].
    /// This total has no pet step.
    /// </summary>
    public int GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 0.0f;

        t += (GET_ATTACK_SUCCESS_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        int strength = tG_AVATAR_INFO.mStrength;

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            strength += (GET_STRENGTH_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        // Example: strength 25 in total gives 25 * 1.71 = 42.75.
        t += (strength * 1.71f);

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));

            if (i == 0x04)
            {
                t += (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else if (i == 0x05)
            {
                t += (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_ATTACK_SUCCESS_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else
            {
            } // if ()

        } // for (i)

        t += (tG_AVATAR_INFO.mWisdomPotion * 2.0f);
        // The buff multiplies the whole sum, including the potion term added just before.
        t *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[0x03, 0x00] * 0.01f));

        return (int)(t);
    }

    /// <summary>
    /// The terms are: the level base; 1.67 per wisdom point and 0.90 per vitality point; flat item
    /// block, with bonuses on slots 2 and 6; 2 per wisdom potion; then the buff from
    /// mSkillBuffInfo[4,0].
    /// </summary>
    public int GET_ATTACK_BLOCK_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 0.0f;

        t += (GET_ATTACK_BLOCK_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        int wisdom = tG_AVATAR_INFO.mWisdom;
        int vitality = tG_AVATAR_INFO.mVitality;

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            wisdom += (GET_WISDOM_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
            vitality += (GET_VITALITY_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        t += (wisdom * 1.67f);
        // Example: wisdom 20 and vitality 30 give 33.4 + 27.0 = 60.4.
        t += (vitality * 0.90f);

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));

            if (i == 0x02)
            {
                t += (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else if (i == 0x06)
            {
                t += (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_ATTACK_BLOCK_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else
            {
            } // if ()

        } // for (i)

        t += (tG_AVATAR_INFO.mWisdomPotion * 2.0f);
        t *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[0x04, 0x00] * 0.01f));

        return (int)(t);
    }

    /// <summary>
    /// Uses only the level base and flat item values, with improve and melt bonuses on slot 8, then
    /// the buff from mSkillBuffInfo[5,0]. No attributes or potions are involved.
    /// </summary>
    public int GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {   // AVATAR
        float t = 0.0f;

        t += (GET_ELEMENT_ATTACK_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));

            if (i == 0x08)
            {
                t += (GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_ELEMENT_ATTACK_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
        } // for (i)

        t *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[0x05, 0x00] * 0.01f));

        return (int)(t);
    }

    /// <summary>
    /// Uses only the level base and flat item values, with bonuses on slots 1 and 3, then the buff
    /// from mSkillBuffInfo[6,0].
    /// </summary>
    public int GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 0.0f;

        t += (GET_ELEMENT_DEFENSE_POWER_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));

            if (i == 0x01)
            {
                t += (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else if (i == 0x03)
            {
                t += (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mImprove * 0.025f));
                t += (GET_ELEMENT_DEFENSE_POWER_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) * (tG_AVATAR_INFO.mEquipInfo[i].mMelt * 0.0084f));
            } // if ()
            else
            {
            } // if ()

        } // for (i)

        t *= (1.0f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[0x06, 0x00] * 0.01f));

        return (int)(t);
    }

    /// <summary>
    /// Starts from 3, adds the level value and each usable item's critical column, then applies the
    /// buff from mSkillBuffInfo[7,0]. With a level value of 0, items adding 7 and a buff of 50, the
    /// result is (3 + 7) * 1.5 = 15.
    /// </summary>
    public int GET_CRITICAL_WITH_MY_CHARACTER(G_AVATAR_INFO tG_AVATAR_INFO, G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    { // AVATAR
        float t = 3.0f;

        t += (GET_CRITICAL_WITH_LEVEL_DATA(tG_AVATAR_INFO.mLevel));

        for (int i = 0; i < 12; i++)
        {
            if (tG_AVATAR_INFO.mLevel < GET_LEVEL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex) - 1)
            {
                continue;
            }

            t += (GET_CRITICAL_WITH_ITEM_DATA(tG_AVATAR_INFO.mEquipInfo[i].mIndex));
        } // for (i)

        t *= (1f + (tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[0x07, 0x00] * 0.01f));

        return (int)(t);
    }


    /// <summary>
    /// Loads one motion into the cache if its slot is empty. The arguments are one-based (tribe
    /// 1..3, gender 1..2, motion 1..111) because each is reduced by one to index the arrays; 0, or
    /// a value past the range, throws IndexOutOfRangeException. The slot is marked loaded and
    /// timestamped before the load, so a load that yields null is cached as null until Update
    /// evicts it.
    /// </summary>
    public void LOAD_CHARACTER_MOTION_OBJECT(int tTribe, int tGender, int tData)
    {
        StringBuilder m_StringBuilder = new StringBuilder();

        // A slot already marked loaded returns at once; the caller refreshes the timestamp itself.
        if (mLOAD_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] == true)
        {
            return;
        }

        mLOAD_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] = true;
        mTIME_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] = Time.time;

        m_StringBuilder.Length = 0;
        // The Resources path pads each number to three digits: tribe 1, gender 2 and motion 5 give
        // 06_CHARACTER/C_001_002/MOTION/A_005. In asset-bundle mode the path is built but not
        // used; AssetLoad receives the three numbers instead.
        m_StringBuilder.AppendFormat("06_CHARACTER/C_{0:D3}_{1:D3}/MOTION/A_{2:D3}", tTribe, tGender, tData);

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            mUNITY_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] = AssetLoad.CharacterAnimationLoad(tTribe, tGender, tData);
        } // if ()
        else
        {
            mUNITY_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] = Resources.Load(m_StringBuilder.ToString());
        } // if()
    }

    /// <summary>
    /// Ensures the motion is loaded, refreshes its last-use time so that Update keeps it for
    /// another 300 seconds, and returns the cached object, which may be null.
    /// </summary>
    public Object GET_CHARACTER_MOTION_OBJECT(int tTribe, int tGender, int tData)
    {
        LOAD_CHARACTER_MOTION_OBJECT(tTribe, tGender, tData);
        mTIME_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] = Time.time;

        return mUNITY_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1];
    }

    /// <summary>
    /// Works like GET_CHARACTER_MOTION_OBJECT but returns nothing: it loads the motion if needed
    /// and refreshes the timestamp to keep it cached.
    /// </summary>
    public void USE_CHARACTER_MOTION_OBJECT(int tTribe, int tGender, int tData)
    {
        LOAD_CHARACTER_MOTION_OBJECT(tTribe, tGender, tData);
        mTIME_CHARACTER_MOTION_OBJECT[tTribe - 1, tGender - 1, tData - 1] = Time.time;
    }


    /// <summary>
    /// NPC motions use [sort-1, motion-1], with sort 1..100 and motion 1..3; sort 4 and motion 2
    /// give the path 07_NPC/N_004/MOTION/A_002. The loaded flag and time are set before loading, as
    /// for characters.
    /// </summary>
    public void LOAD_NPC_MOTION_OBJECT(int tSort, int tData)
    {
        StringBuilder m_StringBuilder = new StringBuilder();

        if (mLOAD_NPC_MOTION_OBJECT[tSort - 1, tData - 1] == true)
        {
            return;
        }

        mLOAD_NPC_MOTION_OBJECT[tSort - 1, tData - 1] = true;

        mTIME_NPC_MOTION_OBJECT[tSort - 1, tData - 1] = Time.time;

        m_StringBuilder.Length = 0;
        m_StringBuilder.AppendFormat("07_NPC/N_{0:D3}/MOTION/A_{1:D3}", tSort, tData);

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            mUNITY_NPC_MOTION_OBJECT[tSort - 1, tData - 1] = AssetLoad.NPCAnimationLoad(tSort, tData);
            // Only motion 2 is logged when the asset bundle returns null; other missing NPC
            // motions are cached as null without a message.
            if (tData == 2 && mUNITY_NPC_MOTION_OBJECT[tSort - 1, tData - 1] == null)
            {
                Debug.Log("Motion : " + tData + " | " + mUNITY_NPC_MOTION_OBJECT[tSort - 1, tData - 1]);
            }
        } // if ()
        else
        {
            mUNITY_NPC_MOTION_OBJECT[tSort - 1, tData - 1] = Resources.Load(m_StringBuilder.ToString());
        } // if()
    }

    /// <summary>
    /// Loads if needed, refreshes the last-use time and returns the cached NPC motion, which may be
    /// null.
    /// </summary>
    public Object GET_NPC_MOTION_OBJECT(int tSort, int tData)
    {
        LOAD_NPC_MOTION_OBJECT(tSort, tData);

        mTIME_NPC_MOTION_OBJECT[tSort - 1, tData - 1] = Time.time;

        return mUNITY_NPC_MOTION_OBJECT[tSort - 1, tData - 1];
    }

    /// <summary>
    /// Keeps an NPC motion alive in the cache without returning it.
    /// </summary>
    public void USE_NPC_MOTION_OBJECT(int tSort, int tData)
    {
        LOAD_NPC_MOTION_OBJECT(tSort, tData);
        mTIME_NPC_MOTION_OBJECT[tSort - 1, tData - 1] = Time.time;
    }


    /// <summary>
    /// Monster motions use [sort-1, motion-1], with sort 1..300 and motion 1..9; sort 12 and motion
    /// 3 give 08_MONSTER/M_012/MOTION/A_003.
    /// </summary>
    public void LOAD_MONSTER_MOTION_OBJECT(int tSort, int tData)
    {
        StringBuilder m_StringBuilder = new StringBuilder();

        if (mLOAD_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] == true)
        {
            return;
        }

        mLOAD_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] = true;

        mTIME_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] = Time.time;

        m_StringBuilder.Length = 0;
        m_StringBuilder.AppendFormat("08_MONSTER/M_{0:D3}/MOTION/A_{1:D3}", tSort, tData);

        if (AssetBundleManager.Instance.ASSETBUNDLE_MODE == true)
        {
            mUNITY_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] = AssetLoad.MonsterAnimationLoad(tSort, tData);
        } // if ()
        else
        {
            mUNITY_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] = Resources.Load(m_StringBuilder.ToString());
        } // if()
    }

    /// <summary>
    /// Loads if needed, refreshes the last-use time and returns the cached monster motion.
    /// </summary>
    public Object GET_MONSTER_MOTION_OBJECT(int tSort, int tData)
    {
        LOAD_MONSTER_MOTION_OBJECT(tSort, tData);
        mTIME_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] = Time.time;

        return mUNITY_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1];
    }

    /// <summary>
    /// Keeps a monster motion alive in the cache without returning it.
    /// </summary>
    public void USE_MONSTER_MOTION_OBJECT(int tSort, int tData)
    {
        LOAD_MONSTER_MOTION_OBJECT(tSort, tData);
        mTIME_MONSTER_MOTION_OBJECT[tSort - 1, tData - 1] = Time.time;
    }

    /// <summary>
    /// Runs every frame and walks all character, NPC and monster motion slots: 666 + 300 + 2700
    /// entries. A slot that is loaded and has gone unused for more than 300 seconds is cleared and
    /// its object reference dropped, and Resources.UnloadUnusedAssets then lets Unity free assets
    /// nothing else references. The unload call is made once per evicted slot, so several slots
    /// expiring in the same frame each start an unload.
    /// </summary>
    private void Update()
    {
        for (int i = 0; i < CHARACTER_MOTION_TRIBE_NUM; i++)
        {
            for (int j = 0; j < CHARACTER_MOTION_GENDERE_NUM; j++)
            {
                for (int k = 0; k < CHARACTER_MOTION_DATA_NUM; k++)
                {
                    // Time.time minus the last-use time gives the idle seconds, so a motion last
                    // used at 100 s is evicted on the first frame after 400 s.
                    if ((mLOAD_CHARACTER_MOTION_OBJECT[i, j, k] == true) && ((Time.time - mTIME_CHARACTER_MOTION_OBJECT[i, j, k]) > 300.0f))
                    {
                        mLOAD_CHARACTER_MOTION_OBJECT[i, j, k] = false;
                        mTIME_CHARACTER_MOTION_OBJECT[i, j, k] = 0.0f;
                        mUNITY_CHARACTER_MOTION_OBJECT[i, j, k] = null;
                        Resources.UnloadUnusedAssets();
                    } // if ()
                } // for (k)
            } // for (j)
        } // for (i)

        for (int i = 0; i < NPC_MOTION_SORT_NUM; i++)
        {
            for (int j = 0; j < NPC_MOTION_DATA_NUM; j++)
            {
                // Same 300-second rule for NPC motions.
                if ((mLOAD_NPC_MOTION_OBJECT[i, j] == true) && ((Time.time - mTIME_NPC_MOTION_OBJECT[i, j]) > 300.0f))
                {
                    mLOAD_NPC_MOTION_OBJECT[i, j] = false;
                    mTIME_NPC_MOTION_OBJECT[i, j] = 0.0f;
                    mUNITY_NPC_MOTION_OBJECT[i, j] = null;
                    Resources.UnloadUnusedAssets();
                } // if ()
            } // for (j)
        } // for (i)

        for (int i = 0; i < MONSTER_MOTION_SORT_NUM; i++)
        {
            for (int j = 0; j < MONSTER_MOTION_DATA_NUM; j++)
            {
                // Same 300-second rule for monster motions.
                if ((mLOAD_MONSTER_MOTION_OBJECT[i, j] == true) && ((Time.time - mTIME_MONSTER_MOTION_OBJECT[i, j]) > 300.0f))
                {
                    mLOAD_MONSTER_MOTION_OBJECT[i, j] = false;
                    mTIME_MONSTER_MOTION_OBJECT[i, j] = 0.0f;
                    mUNITY_MONSTER_MOTION_OBJECT[i, j] = null;
                    Resources.UnloadUnusedAssets();
                } // if ()
            } // for (j)
        } // for (i)
    }

    // 문자열 변환용 임시 문자열
    private string mCSV_STRING_TOTAL_DATA;
    /// <summary>
    /// Read position in mCSV_STRING_TOTAL_DATA. Only GET_ONE_VALUE_FORM_CSV advances it, and each
    /// loader resets it to 0.
    /// </summary>
    private int mCSV_STRING_TOTAL_DATA_INDEX;

    /// <summary>
    /// The most recent field read. Loaders copy or parse it right after each parser call, because
    /// the next call overwrites it.
    /// </summary>
    private string mCSV_STRING_ONE_DATA;
    /// <summary>
    /// Read position inside mCSV_STRING_ONE_DATA for GET_ONE_VALUE_FORM_STRING; it is reset to 0
    /// whenever a new field is read.
    /// </summary>
    private int mCSV_STRING_ONE_DATA_INDEX;

    // 캐릭터 - 모션
    public bool[,,] mLOAD_CHARACTER_MOTION_OBJECT;
    /// <summary>
    /// Time.time of the last load or use for each character motion slot; 0 when the slot is empty.
    /// </summary>
    public float[,,] mTIME_CHARACTER_MOTION_OBJECT;
    /// <summary>
    /// The object returned by AssetLoad or Resources.Load; null when not loaded, or when the load
    /// found nothing.
    /// </summary>
    public Object[,,] mUNITY_CHARACTER_MOTION_OBJECT;

    // 엔피씨 - 모션
    public bool[,] mLOAD_NPC_MOTION_OBJECT;
    /// <summary>
    /// Last-use times for NPC motions, with the same rules as the character array.
    /// </summary>
    public float[,] mTIME_NPC_MOTION_OBJECT;
    /// <summary>
    /// Cached NPC motion objects, indexed like the flag array.
    /// </summary>
    public Object[,] mUNITY_NPC_MOTION_OBJECT;

    // 몬스터 - 모션
    public bool[,] mLOAD_MONSTER_MOTION_OBJECT;
    /// <summary>
    /// Last-use times for monster motions.
    /// </summary>
    public float[,] mTIME_MONSTER_MOTION_OBJECT;
    /// <summary>
    /// Cached monster motion objects.
    /// </summary>
    public Object[,] mUNITY_MONSTER_MOTION_OBJECT;

    // 캐릭터 - 스킨
    public bool[,,,] mLOAD_CHARACTER_SKIN_OBJECT;
    /// <summary>
    /// Skin timestamps, allocated and cleared in Awake. No method shown here loads or evicts skins.
    /// </summary>
    public float[,,,] mTIME_CHARACTER_SKIN_OBJECT;
    /// <summary>
    /// Cached skin objects with the same four-dimensional shape as the flag and time arrays.
    /// </summary>
    public Object[,,,] mUNITY_CHARACTER_SKIN_OBJECT;

    // 엔피씨 스킨
    public bool[] mLOAD_NPC_SKIN_OBJECT;
    public float[] mTIME_NPC_SKIN_OBJECT;
    public Object[] mUNITY_NPC_SKIN_OBJECT;

    // 몬스터 스킨
    public bool[] mLOAD_MONSTER_SKIN_OBJECT;
    public float[] mTIME_MONSTER_SKIN_OBJECT;
    public Object[] mUNITY_MONSTER_SKIN_OBJECT;

    /// <summary>
    /// Null until LOAD_BADLANGUAGE_FROM_CSV runs. CheckBadLANGUAGE and SwapBadLANGUAGE treat null
    /// as having no table.
    /// </summary>
    public BANWORDS_DATA[] mBADLANGUAGE;
    /// <summary>
    /// 1000 messages, with message n at slot n-1.
    /// </summary>
    public string[] mMESSAGE;
    public string[] mZONE_NAME;
    /// <summary>
    /// 1000 server names, with name n at slot n-1.
    /// </summary>
    public string[] mSERVER_NAME;
    /// <summary>
    /// 169 levels, with level n at slot n-1.
    /// </summary>
    public LEVEL_DATA[] mLEVEL_INFO;
    /// <summary>
    /// 99,999 items, with item number n at slot n-1.
    /// </summary>
    public ITEM_DATA[] mITEM_INFO;
    /// <summary>
    /// 300 skills, with skill number n at slot n-1.
    /// </summary>
    public SKILL_DATA[] mSKILL_INFO;
    /// <summary>
    /// 500 NPCs, with NPC number n at slot n-1.
    /// </summary>
    public NPC_DATA[] mNPC_INFO;
    /// <summary>
    /// 10,000 monsters, with monster number n at slot n-1.
    /// </summary>
    public MONSTER_DATA[] mMONSTER_INFO;
    /// <summary>
    /// 1000 quests, with quest number n at slot n-1.
    /// </summary>
    public QUEST_DATA[] mQUEST_INFO;
    /// <summary>
    /// 28 zones. A zone's entry stays null when its file stopped at the header, and each loaded
    /// zone has 10 portal slots.
    /// </summary>
    public PORTAL_DATA[][] mPORTAL_INFO;

    /// <summary>
    /// The character motion cache has 3 tribes.
    /// </summary>
    public const int CHARACTER_MOTION_TRIBE_NUM = 0x03;
    /// <summary>
    /// The character motion cache has 2 genders.
    /// </summary>
    public const int CHARACTER_MOTION_GENDERE_NUM = 0x02;
    /// <summary>
    /// The character motion cache has 111 motions per tribe and gender.
    /// </summary>
    public const int CHARACTER_MOTION_DATA_NUM = 0x6F;

    /// <summary>
    /// NPC motion sorts: 100.
    /// </summary>
    public const int NPC_MOTION_SORT_NUM = 0x64;
    /// <summary>
    /// NPC motions per sort: 3.
    /// </summary>
    public const int NPC_MOTION_DATA_NUM = 0x03;

    /// <summary>
    /// Monster motion sorts: 300.
    /// </summary>
    public const int MONSTER_MOTION_SORT_NUM = 0x012C;
    /// <summary>
    /// Monster motions per sort: 9.
    /// </summary>
    public const int MONSTER_MOTION_DATA_NUM = 0x09;

    public const int CHARACTER_SKIN_TRIBE_NUM = 0x03;
    public const int CHARACTER_SKIN_GENDERE_NUM = 0x02;
    /// <summary>
    /// Besides sizing the skin cache, this value of 10 sets the number of description lines for
    /// items and skills and the portal header and column count.
    /// </summary>
    public const int CHARACTER_SKIN_PART_NUM = 0x0A;
    /// <summary>
    /// The skin cache has 50 data entries per part.
    /// </summary>
    public const int CHARACTER_SKIN_DATA_NUM = 0x32;

    /// <summary>
    /// Equal to NPC_MOTION_SORT_NUM, 100.
    /// </summary>
    public const int NPC_SKIN_SORT_NUM = 0x64;

    /// <summary>
    /// Equal to MONSTER_MOTION_SORT_NUM, 300.
    /// </summary>
    public const int MONSTER_SKIN_SORT_NUM = 0x012C;
}
