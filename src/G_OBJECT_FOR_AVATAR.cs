using UnityEngine;

/// <summary>
/// A character as seen by others. It holds a subset of the own-character fields, plus live state
/// such as buffs, action and life and mana.
/// </summary>
[System.Serializable]
public struct G_OBJECT_FOR_AVATAR
{
    // 특성 정보
    public string mAvatarName;

    // 살생부 중 자신의 점수 정보
    public int[] mKillPlayerPoint;

    // 성향
    public int mHideState;   // 은둔 상태 ( ActiveState )

    // 성향 정보
    public int mOutlawState;   // 성향 상태 ( ActiveState )
    public int mOutlawPoint;   // 성향 점수

    // 성향 예약 정보
    public int mOutlawReadyState;   // 성향 예약 상태 ( ActiveState )
    public int mOutlawReadyTime;   // 성향 예약 시간

    // 족보 정보
    public int[] mTribe;  // 족보

    // 신상 정보
    public int mGender;  // 성별    // 남자 : 0, 여자 : 1

    // 외형 정보
    public int mHead; // 전체 적인 머리 형태를 채워라, 장신구가 붙어 있더라도.. 출력하라.
    public int mFace;   // 얼굴 타입과 색갈
    public int mWeapon;   // 무기 외형 정보

    // 수치 정보
    public int mLevel;  // 레벨

    // 장비 정보
    public ITEM_FACTOR[] mEquipInfo;    // 상의, 무기, 무기2, 투구, 신발, 장갑 등의 정보 ( 고유 ID 넣는다 )

    public string mPartyName; // 파티 이름
    public string mGuildName; // 길드 이름

    public int mGuildMarkSort;      // 길드 마크 타입
    public int mGuildMarkColor;     // 길드 마크 색갈
    public int mGuildMemberRole;    // 길드 맴버 직위

    #region 동작 정보
    // 신상 정보
    public int[] mInvincibilityState;  // 무적 상태 : 0, 잔여 시간

    public int[] mDivineAnimalState;  // 영수 상태 : 0, 영수 좌표 인덱스

    // 버프 정보
    public int[,] mSkillBuffInfo;

    // 보조 정보
    public int[] mCommunityObjectInfo;  // 공동체 물건 정보

    public string mCommunityObjectName;    // 공동체 물건 이름

    public float[] mCommunityCoordInfo;    // 공동체 물건 좌표

    // 행동 정보
    public G_ACTION_INFO mG_ACTION_INFO;
    #endregion

    // 생명력 정보 : 현재치, 최대치
    // 마법력 정보 : 현재치, 최대치
    public int[] mLifeInfo;  // 생명력 정보
    public int[] mManaInfo;  // 마법력 정보

    /// <summary>
    /// Every array must be created here before Assign can run. The sizes set here are the ones
    /// Assign assumes.
    /// </summary>
    public void Initialize()
    {
        mAvatarName = string.Empty;

        // 살생부 중 자신의 점수 정보
        mKillPlayerPoint = new int[2];

        // Two ints, which Assign copies index by index.
        mTribe = new int[2];  // 족보

        // 장비 정보
        mEquipInfo = new ITEM_FACTOR[12];    // 상의, 무기, 무기2, 투구, 신발, 장갑 등의 정보 ( 고유 ID 넣는다 )
        for ( int i= 0; i < 12; i++ )
        {
            mEquipInfo[i].Initialize();
        }

        mPartyName = string.Empty; // 파티 이름
        mGuildName = string.Empty; // 길드 이름

        // 행동 정보
        mInvincibilityState = new int[2];  // 무적 상태
        mDivineAnimalState = new int[2];  // 영수 상태

        // Holds 11 buff rows with two columns each, matching the 11-step loop in Assign.
        mSkillBuffInfo = new int[11,2];  // 버프 정보

        mCommunityObjectInfo = new int[4];  // 공동체 물건 정보
        mCommunityObjectName = string.Empty;    // 공동체 물건 이름

        mCommunityCoordInfo = new float[3];    // 공동체 물건 좌표

        // The nested action is a struct, so this record owns its own coordinate arrays, separate
        // from the source's.
        mG_ACTION_INFO = new G_ACTION_INFO();
        mG_ACTION_INFO.Initialize();

        // 생명력, 마법력 정보
        mLifeInfo = new int[2];    // 생명력 정보
        mManaInfo = new int[2];    // 마법력 정보
    }

    // 인수로 받은 .. 대상을 복사한다..
    public void Assign(G_OBJECT_FOR_AVATAR tG_OBJECT_FOR_AVATAR)
    {
        // Copies into existing arrays throughout, so Initialize must have run on both records.
        mAvatarName = tG_OBJECT_FOR_AVATAR.mAvatarName;

        // 살생부 중 자신의 점수 정보
        mKillPlayerPoint[0] = tG_OBJECT_FOR_AVATAR.mKillPlayerPoint[0];
        mKillPlayerPoint[1] = tG_OBJECT_FOR_AVATAR.mKillPlayerPoint[1];

        // 성향
        mHideState = tG_OBJECT_FOR_AVATAR.mHideState;   // 은둔 상태 ( ActiveState )

        // 성향 정보
        mOutlawState = tG_OBJECT_FOR_AVATAR.mOutlawState;   // 성향 상태 ( ActiveState )
        mOutlawPoint = tG_OBJECT_FOR_AVATAR.mOutlawPoint;   // 성향 점수

        // 성향 예약 정보
        mOutlawReadyState = tG_OBJECT_FOR_AVATAR.mOutlawReadyState;   // 성향 예약 상태 ( ActiveState )
        mOutlawReadyTime = tG_OBJECT_FOR_AVATAR.mOutlawReadyTime;   // 성향 예약 시간

        mTribe[0] = tG_OBJECT_FOR_AVATAR.mTribe[0];  // 족보
        mTribe[1] = tG_OBJECT_FOR_AVATAR.mTribe[1];  // 족보

        mGender = tG_OBJECT_FOR_AVATAR.mGender;  // 성별    // 남자 : 0, 여자 : 1

        // 외형 정보
        mHead = tG_OBJECT_FOR_AVATAR.mHead; // 전체 적인 머리 형태를 채워라, 장신구가 붙어 있더라도.. 출력하라. ( 장신구나, 투구, 갑옷이 사라질 때, 전체 적인 머리가 출력된다 )
        mFace = tG_OBJECT_FOR_AVATAR.mFace;   // 얼굴 타입과 색갈
        mWeapon = tG_OBJECT_FOR_AVATAR.mWeapon;   // 무기 외형 정보

        // 수치 정보
        mLevel = tG_OBJECT_FOR_AVATAR.mLevel;  // 레벨

        // Each equipment item copies into its own socket array, so the two records do not share
        // sockets.
        for ( int i= 0; i < 12; i++ )
        {
            mEquipInfo[i].Assign(tG_OBJECT_FOR_AVATAR.mEquipInfo[i]);
        }

        mPartyName = tG_OBJECT_FOR_AVATAR.mPartyName; // 파티 이름
        mGuildName = tG_OBJECT_FOR_AVATAR.mGuildName; // 길드 이름

        mGuildMarkSort = tG_OBJECT_FOR_AVATAR.mGuildMarkSort;      // 길드 마크 타입
        mGuildMarkColor = tG_OBJECT_FOR_AVATAR.mGuildMarkColor;     // 길드 마크 색갈
        mGuildMemberRole = tG_OBJECT_FOR_AVATAR.mGuildMemberRole;    // 길드 맴버 직위

        // 행동 정보
        mInvincibilityState[0] = tG_OBJECT_FOR_AVATAR.mInvincibilityState[0];  // 무적 상태
        mInvincibilityState[1] = tG_OBJECT_FOR_AVATAR.mInvincibilityState[1];  // 무적 상태

        mDivineAnimalState[0] = tG_OBJECT_FOR_AVATAR.mDivineAnimalState[0];  // 영수 상태
        mDivineAnimalState[1] = tG_OBJECT_FOR_AVATAR.mDivineAnimalState[1];  // 영수 상태

        // Copies both columns of all 11 buff rows.
        for ( int i = 0; i < 11; i++ )
        {
            mSkillBuffInfo[i,0] = tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[i,0]; // 버프 정보
            mSkillBuffInfo[i,1] = tG_OBJECT_FOR_AVATAR.mSkillBuffInfo[i,1]; // 버프 정보
        }

        // The four ints and three floats are copied one by one, so those array lengths must not
        // shrink.
        mCommunityObjectInfo[0] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[0];  // 공동체 물건 정보
        mCommunityObjectInfo[1] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[1];  // 공동체 물건 정보
        mCommunityObjectInfo[2] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[2];  // 공동체 물건 정보
        mCommunityObjectInfo[3] = tG_OBJECT_FOR_AVATAR.mCommunityObjectInfo[3];  // 공동체 물건 정보

        mCommunityObjectName = tG_OBJECT_FOR_AVATAR.mCommunityObjectName;    // 공동체 물건 이름

        mCommunityCoordInfo[0] = tG_OBJECT_FOR_AVATAR.mCommunityCoordInfo[0];    // 공동체 물건 좌표
        mCommunityCoordInfo[1] = tG_OBJECT_FOR_AVATAR.mCommunityCoordInfo[1];    // 공동체 물건 좌표
        mCommunityCoordInfo[2] = tG_OBJECT_FOR_AVATAR.mCommunityCoordInfo[2];    // 공동체 물건 좌표

        // 행동 정보
        mG_ACTION_INFO.Assign(tG_OBJECT_FOR_AVATAR.mG_ACTION_INFO);

        // 생명력, 마법력 정보
        mLifeInfo[0] = tG_OBJECT_FOR_AVATAR.mLifeInfo[0];    // 생명력 정보
        // Both current and maximum values are copied, and no check is made that current stays at
        // or below maximum.
        mLifeInfo[1] = tG_OBJECT_FOR_AVATAR.mLifeInfo[1];    // 생명력 정보
        mManaInfo[0] = tG_OBJECT_FOR_AVATAR.mManaInfo[0];    // 마법력 정보
        mManaInfo[1] = tG_OBJECT_FOR_AVATAR.mManaInfo[1];    // 마법력 정보
    }
}
