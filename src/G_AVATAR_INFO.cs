using UnityEngine;

/// <summary>
/// Full data for the player's own character. Its many fixed-size arrays are all created in
/// Initialize and copied element-wise in Assign.
/// </summary>
[System.Serializable]
public struct G_AVATAR_INFO
{
    public string mID;    // ID
    public string mAvatarName;  // 아바타 이름

    public int mAdminState;   // 관리자 상태 ( ActiveState )
    public int mGoldMoney;      // 골드 머니
    public float[] mLogoutInfo; // 로그아웃 좌표 용 정보

    // 플레이 시간 정보 ( 절대 시간, 상대 시간 ) 
    // 종료시간 - 시작 시간 계산, 아직 종료 되지 않았다면, 서버 시간 기준으로 계산
    public int[] mPlayTime;  // 후에 서버 시스템 시간으로 채워 넣는다.

    // 살생부 점수 정보
    public int[] mKillPlayerPoint;  // 살생부 점수

    // 몬스터 사냥 점수
    public int[] mKillMonsterPoint; // 몬스터 사냥 점수

    public int mHideState;   // 은둔 상태 ( ActiveState )

    // 성향 정보
    public int mOutlawState;   // 성향 상태 ( ActiveState )
    public int mOutlawPoint;   // 성향 점수

    // 성향 예약 정보
    public int mOutlawReadyState;   // 성향 예약 상태 ( ActiveState )
    public int mOutlawReadyTime;   // 성향 예약 시간

    // 족보 체계
    public int[] mTribe;  
    public int mGender;  // 성별    // 남자 : 0, 여자 : 1

    // 프로토 타입 체계
    public int mHead; // 머리 타입과 색갈
    public int mFace;   // 얼굴 타입과 색갈
    public int mWeapon;   // 무기 외형 정보

    public int mLevel;  // 레벨
    public int mExperience;  // 경험치
    public int mExperiencePenalty; // 경험치 패널티

    public int mStatPoint;  // 스텟 포인트
    public int mVitality;  // 체력
    public int mKi;  // 정신력
    public int mStrength;  // 근력
    public int mWisdom;  // 지혜

    public int mLifePotion;  // 생명력 증강 수치
    public int mManaPotion;  // 마법력 증강 수치
    public int mStrengthPotion;  // 근력 증강 수치
    public int mWisdomPotion;  // 지혜 증강 수치

    public int mSkillPoint;  // 스킬 포인트
    public int[,] mSkillInfo;  // 스킬 번호, 숙련도

    public ITEM_FACTOR[] mEquipInfo;    // 상의, 무기, 무기2, 투구, 신발, 장갑 등의 정보 ( 고유 ID 넣는다 )
    public ITEM_FACTOR mWeaponInfo;    // 상의, 무기, 무기2, 투구, 신발, 장갑 등의 정보 ( 고유 ID 넣는다 )

    public int mInventorySilverMoney;    // 은전
    public int mInventoryInfoSize;   // 인벤토리 칸수

    public ITEM_FACTOR[] mInventoryInfo;    // 인벤토리 아이템 수 : 300
    public int mTradeSilverMoney;    // 거래 은전
    public ITEM_FACTOR[] mTradeInfo;    // 거래에 올려진 정보
    public int[] mItemHotkeyInfo;  // 아이템 핫키 개수 : 2 ( 아이템 번호, 아이템 개수 )

    // 생명력, 마법력 자동 회복 정보
    public int mAutoRecoveryLifeRatio;  // 생명력 자동 회복 임계치 %
    public int mAutoRecoveryManaRatio;  // 마법력 자동 회복 임계치 %

    public int[] mSkillHotkeyInfo;  // 스킬 핫키 개수 : 12

    // 퀘스트 정보
    public int[] mQuestInfo;  // 퀘스트 정보 : 5

    // 공동체에 대한 설정 정보
    public int[] mCommunityOptionInfo;  // 공동체에 대한 설정 정보 : 7

    // 오토 헌트 정보
    public int[] mAutoHuntInfo;  // 오토 헌트 정보 : 12

    // 파티 그룹 설정 약속
    public int mPartyGatherTime;

    // 길드 그룹 설정 약속
    public int mGuildGatherTime;

    public string[] mFriendInfo;  // 친구들 이름 넣는다

    public string mPartyName; // 파티 이름 ( 처음에는 ID 로 대치한다 )
    public string mGuildName; // 길드 이름

    public int mGuildMarkSort;      // 길드 마크 타입
    public int mGuildMarkColor;     // 길드 마크 색갈
    public int mGuildMemberRole;    // 길드 맴버 직위

    public void Initialize()
    {
        mID = string.Empty;    // ID
        mAvatarName = string.Empty;  // 아바타 이름

        // Holds seven logout values, matching the 7-step loop in Assign.
        mLogoutInfo = new float[7]; // 로그아웃 좌표 용 정보

        mPlayTime = new int[2];  // 플레이 시간 정보 ( 절대 시간, 상대 시간 ) 

        mKillPlayerPoint = new int[2];  // 살생부 점수 정보

        mKillMonsterPoint = new int[2];  // 몬스터 사냥 점수

        // Only two ints are allocated here, and Assign copies exactly two.
        mTribe = new int[2];  // 가입 일자, 계급, 직급, 업적

        // Holds 100 rows with two columns each: skill number and proficiency, as the field comment
        // says.
        mSkillInfo = new int[100, 2];  // 스킬 정보

        // Has 12 equipment slots. The same count is used in the Initialize loop and in Assign.
        mEquipInfo = new ITEM_FACTOR[12];    // 상의, 무기, 무기2, 투구, 신발, 장갑 등의 정보 ( 고유 ID 넣는다 )
        for ( int i= 0; i < 12; i++ )
        {
            mEquipInfo[i].Initialize();
        }

        // mWeaponInfo is a separate item from the 12 equipment slots and is initialized on its
        // own.
        mWeaponInfo = new ITEM_FACTOR();   // 상의, 무기, 무기2, 투구, 신발, 장갑 등의 정보 ( 고유 ID 넣는다 )
        mWeaponInfo.Initialize();

        // Allocates 300 inventory slots up front. mInventoryInfoSize is a separate count that
        // Assign copies but does not use to bound the loop.
        mInventoryInfo = new ITEM_FACTOR[300];    // 인벤토리 정보
        for ( int i = 0; i < 300; i++ )
        {
            mInventoryInfo[i].Initialize();
        }

        // Holds five trade slots, matching the Assign loop.
        mTradeInfo = new ITEM_FACTOR[5];    // 거래에 올려진 정보
        for ( int i = 0; i < 5; i++ )
        {
            mTradeInfo[i].Initialize();
        }

        mItemHotkeyInfo = new int[2];  // 아이템 핫키 개수 : 2 ( 아이템 번호, 아이템 개수 )

        mSkillHotkeyInfo = new int[12];  // 스킬 핫키 개수 : 12

        mQuestInfo = new int[5];  // 퀘스트 정보 : 5

        mCommunityOptionInfo = new int[7];  // 공동체에 대한 설정 정보 : 7

        mAutoHuntInfo = new int[12];  // 오토 헌트 정보 : 12

        // Holds 30 friend names, all set to empty rather than null.
        mFriendInfo = new string[30];  // 친구들 이름 넣는다
        for ( int i = 0; i < 30; i++ )
        {
            mFriendInfo[i] = string.Empty;
        }

        mPartyName = string.Empty;   // 파티 이름
        mGuildName = string.Empty;  // 길드 이름
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_AVATAR_INFO tG_AVATAR_INFO)     
    {
        // Every array is copied element-wise into this record's own arrays. This record and the
        // source must both have been through Initialize, or a null or short array throws.
        mID = tG_AVATAR_INFO.mID;    // ID
        mAvatarName = tG_AVATAR_INFO.mAvatarName;  // 아바타 이름

        mAdminState = tG_AVATAR_INFO.mAdminState;   // 관리자 상태 ( ActiveState )
        mGoldMoney = tG_AVATAR_INFO.mGoldMoney;      // 골드 머니

        for ( int i = 0; i < 7; i++ )	// 로그아웃 좌표 용 정보
        {
            mLogoutInfo[i] = tG_AVATAR_INFO.mLogoutInfo[i];
        }

        // 플레이 시간 정보 ( 절대 시간, 상대 시간 ) 
        mPlayTime[0] = tG_AVATAR_INFO.mPlayTime[0];  // 후에 서버 시스템 시간으로 채워 넣는다.
        mPlayTime[1] = tG_AVATAR_INFO.mPlayTime[1];  // 후에 서버 시스템 시간으로 채워 넣는다.

        // 살생부 점수 정보
        mKillPlayerPoint[0] = tG_AVATAR_INFO.mKillPlayerPoint[0];  // 살생부 점수
        mKillPlayerPoint[1] = tG_AVATAR_INFO.mKillPlayerPoint[1];  // 살생부 점수

        // 몬스터 사냥 점수
        mKillMonsterPoint[0] = tG_AVATAR_INFO.mKillMonsterPoint[0];  // 몬스터 사냥 점수
        mKillMonsterPoint[1] = tG_AVATAR_INFO.mKillMonsterPoint[1];  // 몬스터 사냥 점수

        // 은둔 상태 ( ActiveState )
        mHideState = tG_AVATAR_INFO.mHideState;   // 은둔 상태 ( ActiveState )

        // 성향 정보
        mOutlawState = tG_AVATAR_INFO.mOutlawState;   // 성향 상태 ( ActiveState )
        mOutlawPoint = tG_AVATAR_INFO.mOutlawPoint;   // 성향 점수

        // 성향 예약 정보
        mOutlawReadyState = tG_AVATAR_INFO.mOutlawReadyState;   // 성향 예약 상태 ( ActiveState )
        mOutlawReadyTime = tG_AVATAR_INFO.mOutlawReadyTime;   // 성향 예약 시간

        // 족보 체계 
        mTribe[0] = tG_AVATAR_INFO.mTribe[0];  // 가입 일자, 계급, 직급, 업적
        mTribe[1] = tG_AVATAR_INFO.mTribe[1];  // 가입 일자, 계급, 직급, 업적
        mGender = tG_AVATAR_INFO.mGender;  // 성별

        // 프로토 타입 체계 
        mHead = tG_AVATAR_INFO.mHead; // 전체 적인 머리 형태를 채워라, 장신구가 붙어 있더라도.. 출력하라. ( 장신구나, 투구, 갑옷이 사라질 때, 전체 적인 머리가 출력된다 )
        mFace = tG_AVATAR_INFO.mFace;   // 얼굴 타입과 색갈
        mWeapon = tG_AVATAR_INFO.mWeapon;   // 무기 외형 정보

        mLevel = tG_AVATAR_INFO.mLevel;  // 레벨
        mExperience = tG_AVATAR_INFO.mExperience;  // 경험치
        mExperiencePenalty = tG_AVATAR_INFO.mExperiencePenalty; // 경험치 패널티

        mStatPoint = tG_AVATAR_INFO.mStatPoint;  // 스텟 포인트
        mVitality = tG_AVATAR_INFO.mVitality;  // 체력
        mKi = tG_AVATAR_INFO.mKi;  // 정신력
        mStrength = tG_AVATAR_INFO.mStrength;  // 근력
        mWisdom = tG_AVATAR_INFO.mWisdom;  // 지혜

        mLifePotion = tG_AVATAR_INFO.mLifePotion;  // 생명력 증강 수치
        mManaPotion = tG_AVATAR_INFO.mManaPotion;  // 마법력 증강 수치
        mStrengthPotion = tG_AVATAR_INFO.mStrengthPotion;  // 근력 증강 수치
        mWisdomPotion = tG_AVATAR_INFO.mWisdomPotion;  // 지혜 증강 수치

        mSkillPoint = tG_AVATAR_INFO.mSkillPoint;  // 스킬 포인트
        // Copies all 100 skill rows, both columns, whether each row is in use or not.
        for ( int i = 0; i < 100; i++ )
        {
            mSkillInfo[i,0] = tG_AVATAR_INFO.mSkillInfo[i,0];  // 스킬 정보
            mSkillInfo[i,1] = tG_AVATAR_INFO.mSkillInfo[i,1];  // 스킬 정보
        }

        for ( int i = 0; i < 12; i++ )
        {
            mEquipInfo[i].Assign(tG_AVATAR_INFO.mEquipInfo[i]);
        }

        // Assign is called on the field itself rather than on a copy, so this struct is updated in
        // place.
        mWeaponInfo.Assign(tG_AVATAR_INFO.mWeaponInfo);

        // 은전
        mInventorySilverMoney = tG_AVATAR_INFO.mInventorySilverMoney;
        mInventoryInfoSize = tG_AVATAR_INFO.mInventoryInfoSize;   // 인벤토리 칸수

        // 인벤토리 아이템
        for ( int i = 0; i < 300; i++ )
        {
            mInventoryInfo[i].Assign(tG_AVATAR_INFO.mInventoryInfo[i]);
        }

        // 거래 은전
        mTradeSilverMoney = tG_AVATAR_INFO.mTradeSilverMoney;
        // 거래에 올려진 정보
        for ( int i = 0; i < 5; i++ )
        {
            mTradeInfo[i].Assign(tG_AVATAR_INFO.mTradeInfo[i]);
        }

        for ( int i = 0; i < 2; i++ )
        {
            mItemHotkeyInfo[i] = tG_AVATAR_INFO.mItemHotkeyInfo[i];  // 아이템 핫키 개수 : 2 ( 아이템 번호, 아이템 개수 )
        }

        // 생명력, 마법력 자동 회복 정보
        mAutoRecoveryLifeRatio = tG_AVATAR_INFO.mAutoRecoveryLifeRatio;  // 생명력 자동 회복 임계치 %
        mAutoRecoveryManaRatio = tG_AVATAR_INFO.mAutoRecoveryManaRatio;  // 마법력 자동 회복 임계치 %

        for ( int i = 0; i < 12; i++ )
        {
            mSkillHotkeyInfo[i] = tG_AVATAR_INFO.mSkillHotkeyInfo[i];  // 스킬 핫키 개수 : 12
        }

        for ( int i = 0; i < 5; i++ )
        {
            mQuestInfo[i] = tG_AVATAR_INFO.mQuestInfo[i];  // 퀘스트 정보 : 5
        }

        for ( int i = 0; i < 7; i++ )
        {
            mCommunityOptionInfo[i] = tG_AVATAR_INFO.mCommunityOptionInfo[i];  // 공동체에 대한 설정 정보 : 7
        }

        for ( int i = 0; i < 12; i++ )
        {
            mAutoHuntInfo[i] = tG_AVATAR_INFO.mAutoHuntInfo[i];  // 오토 헌트 정보 : 12
        }

        mPartyGatherTime = tG_AVATAR_INFO.mPartyGatherTime;
        mGuildGatherTime = tG_AVATAR_INFO.mGuildGatherTime;

        // Copies the string references. This is a fixed 30 entries, and empty slots hold empty
        // strings.
        for ( int i = 0; i < 30; i++ )
        {
            mFriendInfo[i] = tG_AVATAR_INFO.mFriendInfo[i];  // 친구들 이름 넣는다
        }
        mPartyName = tG_AVATAR_INFO.mPartyName; // 파티 이름
        mGuildName = tG_AVATAR_INFO.mGuildName; // 길드 이름

        mGuildMarkSort = tG_AVATAR_INFO.mGuildMarkSort;      // 길드 마크 타입
        mGuildMarkColor = tG_AVATAR_INFO.mGuildMarkColor;    // 길드 마크 색갈
        mGuildMemberRole = tG_AVATAR_INFO.mGuildMemberRole;    // 길드 맴버 직위
    }
}
