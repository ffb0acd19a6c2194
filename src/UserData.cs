/**
 * 플레이어의 계정에 대한 정보를 가지고 있는 스크립트
 */

public static class UserData
{
    private static string _accountName;
    private static string _charName;

    private static int _gameMoney;
    private static int _cashMoney;

    /// <summary>
    /// Filled field by field through CharLevelData; it is never replaced as a whole by the setter.
    /// </summary>
    private static LEVEL_DATA _charLevelData;

    private static ITEM_DATA _itemData;

    private static SKILL_DATA _skillData;

    private static QUEST_DATA _questData;

    public static string AccountName
    {
        get { return _accountName; }
        set
        {
            _accountName = value;
        }
    }

    public static string CharName
    {
        get { return _charName; }
        set
        {
            _charName = value;
        }
    }
    
    public static int GameMoney
    { 
        get{ return _gameMoney; }
        // The assignment stores the value first, and the stored value is what reaches UIManager.
        // Every set refreshes the displayed money, even when the value is unchanged.
        set{ UIManager.Instance.SetGameMoney(_gameMoney = value); }
    }

    public static int CashMoney
    {
        get { return _cashMoney; }
        // Same store-then-display order as GameMoney, but for the cash amount.
        set { UIManager.Instance.SetCashMoney(_cashMoney = value); }
    }

    public static LEVEL_DATA CharLevelData
    {
        get { return _charLevelData; }
        set 
        { 
            // Copies each field of value into the stored data. mLife and mMana are also passed to
            // UIManager's SetHP and SetMP as they are stored.
            _charLevelData.mIndex = value.mIndex;
            UIManager.Instance.SetHP(_charLevelData.mLife = value.mLife);
            UIManager.Instance.SetMP(_charLevelData.mMana = value.mMana);
            _charLevelData.mAttackPower = value.mAttackPower;
            _charLevelData.mDefensePower = value.mDefensePower;
            _charLevelData.mAttackSuccess = value.mAttackSuccess;
            _charLevelData.mAttackBlock = value.mAttackBlock;
            _charLevelData.mElementAttackPower = value.mElementAttackPower;
            _charLevelData.mElementDefensePower = value.mElementDefensePower;
            _charLevelData.mLevelUpExperience = value.mLevelUpExperience;
            _charLevelData.mLevelUpSkillPoint = value.mLevelUpSkillPoint;
        }
    }

    public static ITEM_DATA ItemData
    {
        get { return _itemData; }
        set { _itemData = value; }
    }

    public static SKILL_DATA SkillData
    {
        get { return _skillData; }
        set { _skillData = value; }
    }

    public static QUEST_DATA QuestData
    {
        get { return _questData; }
        set { _questData = value; }
    }
}

/// <summary>
/// Plain pair of strings with no behaviour: a Key and its Text.
/// </summary>
public class CPStrInfo
{
    public string Key, Text;
}
