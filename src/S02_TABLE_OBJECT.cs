using UnityEngine;

/// <summary>
/// One row per level. These are value types, so copies are independent, but array fields in the
/// other structs still share their arrays between copies.
/// </summary>
public struct LEVEL_DATA				// LEVEL_TABLE
{	
	public int			mIndex;					// 레벨
    public int          mLife;                  // 레벨이 오를 시 자동으로 상승되는 체력 수치
    public int          mMana;                  // 레벨이 오를 시 자동으로 상승되는 마나 수치
    public int          mAttackPower;           // 레벨이 오를 시 자동으로 상승되는 공격력 수치
    public int          mDefensePower;          // 레벨이 오를 시 자동으로 상승되는 방어력 수치
    public int          mAttackSuccess;         // 레벨이 오를 시 자동으로 상승되는 명중 수치
    public int          mAttackBlock;           // 레벨이 오를 시 자동으로 상승되는 회피 수치
    public int          mElementAttackPower;    // 레벨이 오를 시 자동으로 상승되는 속성 공격 수치
    public int          mElementDefensePower;   // 레벨이 오를 시 자동으로 상승되는 속성 방어 수치
    /// <summary>
    /// Experience needed to level up, by the field's own comment. The table holds the value;
    /// nothing here compares against it.
    /// </summary>
    public int          mLevelUpExperience;     // 레벨업 할 수 있는 최소 경험치
    public int          mLevelUpSkillPoint;     // 레벨만 오를 시 자동으로 지급되는 스킬 포인트

    /// <summary>
    /// Only mIndex is reset; the stat fields keep whatever values the struct already held.
    /// </summary>
    public void Initialize()
	{
        mIndex = 0;
	}
}		// LEVEL_DATA


/// <summary>
/// Array fields stay null until Initialize runs, so call it before indexing mDescription,
/// mTypeInfo, mEquipInfo or mPotionType.
/// </summary>
public struct ITEM_DATA					// ITEM_TABLE
{	
	public int			mIndex;					// 아이템 번호
    public string       mName;                  // 아이템 이름
    public string[]     mDescription;           // 아이템 설명
    public int[]        mTypeInfo;              // 아이템 종류, 타입
    public int          m2DDataNumber;          // 2D용 데이터 번호
    public int          m3DDataNumber;          // 3D용 데이터 번호
    public int          mLevel;                 // 아이템 레벨
    public int          mUpgradeLevel;          // 최대로 개선 또는 강화할 수 있는 최대 단계
    /// <summary>
    /// Zero means no upgrade. Non-zero enables improvement (adds an element) or reinforcement
    /// (raises base stats only).
    /// </summary>
    public int          mUpgradeIndex;          // 0이 아니면 개선 또는 강화가 가능 - '개선'은 속성이 붙으며 '강화'는 속성이 없이 모든 기본 요소들만 따로 수치가 오름
    public int          mCheckMonsterDrop;      // 몬스터가 떨어뜨릴 수 있는지 여부
    public int          mCheckLock;             // 한번 획득하면 사라지지 않고 이동 까지 가능한 아이템인지 체크
    public int          mCheckImprove;          // 개선 또는 강화로 생길 수 있는건지 여부
    public int          mCheckMelt;             // 아이템끼리 녹이기가 있는건지 없는건지 판단                
    public int[]		mEquipInfo;				// 착용 정보
    public int          mBuyCost;               // 구입 가격
    public int          mSellCost;              // 판매 가격
    public int          mVitality;              // 아이템 사용 시 증가되는 체력
    public int          mKi;                    // 아이템 사용 시 증가되는 기력
    public int          mStrength;              // 아이템 사용 시 증가되는 근력
    public int          mWisdom;                // 아이템 사용 시 증가되는 지혜
    public int          mAttackPower;           // 아이템 사용 시 증가되는 공격력
    public int          mDefensePower;          // 아이템 사용 시 증가되는 방어력
    public int          mAttackSuccess;         // 아이템 사용 시 증가되는 명중력
    public int          mAttackBlock;           // 아이템 사용 시 증가되는 회피력
    public int          mElementAttackPower;    // 아이템 사용 시 증가되는 속성공격력
    public int          mElementDefensePower;   // 아이템 사용 시 증가되는 속성방어력
    public int          mCritical;              // 아이템 사용 시 증가되는 치명타 확률
    public int[]        mPotionType;            // 포션 정보
    public int          mGainSkillNumber;       // 스킬 아이템일 경우 어떤 스킬을 획득하는지에 대한 연결

    /// <summary>
    /// Fixed sizes: 10 description lines, and two entries each for type, equip and potion. Loaders
    /// must not write past these.
    /// </summary>
    public void Initialize()
	{
        mIndex = 0;
        mName = string.Empty;
        // Lines start as empty strings rather than null, so they can be concatenated or measured
        // without checks.
        mDescription = new string[10];
        for (int i = 0; i < 10; ++i)
            mDescription[i] = string.Empty;
        mTypeInfo = new int[2];
        mEquipInfo = new int[2];
        mPotionType = new int[2];
    }
}		// ITEM_DATA


/// <summary>
/// Most per-character arrays hold two entries. mRecoverInfo is 2×2 and mAttackInfo is 2×3, matching
/// the three attack columns noted on the field.
/// </summary>
public struct SKILL_DATA				// SKILL_TABLE
{	
	public int			mIndex;							// 스킬 번호
    public string       mName;                          // 스킬 이름 (사용하지 않음)
    public string[]     mDescription;                   // 스킬 설명 (사용하지 않음)
    public int[]        mTypeInfo;                      // 스킬 종류, 타입
    public int          m2DDataNumber;                  // 2D용 데이터 번호
    public int[]        mTribeInfo;                     // 직업별, 스킬 트리별 배치 정보
    public int          mNeedLearnPoint;                // 스킬 배우는데 필요한 포인트
    public int          mMaxUpgradePoint;               // 스킬 배우고 업그레이드 할 수 있는 최대 포인트
    /// <summary>
    /// Treated only as present or absent, not as a distance that varies per skill.
    /// </summary>
    public int          mRadius;                        // 스킬 주위 영향을 줄 수 있는 반경 (스킬마다 수치는 변하는것이 아니고 있고 없고, 즉 적용 여부 유무 만을 결정)
    public int[]        mMana;                          // 스킬 사용시 캐릭터가 소비하게 되는 마나량
    public int[,]       mRecoverInfo;                   // 캐릭터 별 스킬로 인해 회복되는 일정량의 체력 및 기력 수치
    public int[]        mFastRunSpeed;                  // 캐릭터 별 스킬로 인해 증가되는 일정량의 캐릭터 이동 속도
    public int[]        mStunAttack;                    // 캐릭터 별 스킬로 인해 상대에게 가하는 일정량의 스턴(실신) 유지 시간 - 여기서는 몬스터에게만 영향 적용
    public int[]        mStunDefense;                   // 캐릭터 별 스킬로 인해 캐릭터 자신이 버티는 일정량의 스턴(실신) 유지 시간
    public int[,]       mAttackInfo;                    // 스킬 로 인해 공격하는 일정량의 수치, mAttackInfo[ , 0 ], mAttackInfo[ , 1 ], mAttackInfo[ , 2 ]
    public int[]        mBuffTime;                      // 캐릭터 별 스킬로 인해 지속되는 적용 지속 시간
    public int[]        mChargingDamageUp;              // 캐릭터 별 스킬로 인해 차지 스킬 충전시마다 적용되는 일정차 대미지
    public int[]        mAttackPowerUp;                 // 캐릭터 별 스킬로 인해 증가 되는 일정량의 공격력 증가
    public int[]        mDefensePowerUp;                // 캐릭터 별 스킬로 인해 증가 되는 일정량의 방어력 증가
    public int[]        mAttackSuccessUp;               // 캐릭터 별 스킬로 인해 증가 되는 일정량의 명중 증가
    public int[]        mAttackBlockUp;                 // 캐릭터 별 스킬로 인해 증가 되는 일정량의 회피 증가
    public int[]        mElementAttackPowerUp;          // 캐릭터 별 스킬로 인해 증가 되는 일정량의 속성 공격력 증가
    public int[]        mElementDefensePowerUp;         // 캐릭터 별 스킬로 인해 증가 되는 일정량의 속성 방어력 증가
    public int[]        mCriticalUp;                    // 캐릭터 별 스킬로 인해 증가 되는 일정량의 치명타 확률 증가
    public int[]        mMoveSpeedUp;                   // 캐릭터 별 스킬로 인해 증가 되는 일정량의 이동 속도
    public int[]        mShieldLifeUp;                  // 캐릭터 별 스킬로 인해 증가 되는 일정량의 산대편 Shield 체력
    public int[]        mDestroyShieldUp;               // 캐릭터 별 스킬로 인해 증가 되는 일정량의 적에게 주는 산대편 Shield 파괴치

    /// <summary>
    /// All array fields are allocated here; before this call they are null.
    /// </summary>
    public void Initialize()
	{
        mIndex = 0;
        mName = string.Empty;
        mDescription = new string[10];
        for (int i = 0; i < 10; ++i)
            mDescription[i] = string.Empty;
        mTypeInfo = new int[2];
        mTribeInfo = new int[2];
        mMana = new int[2];
        mRecoverInfo = new int[2, 2];
        mFastRunSpeed = new int[2];
        mStunAttack = new int[2];
        mStunDefense = new int[2];
        mAttackInfo = new int[2, 3];
        mBuffTime = new int[2];
        mChargingDamageUp = new int[2];
        mAttackPowerUp = new int[2];
        mDefensePowerUp = new int[2];
        mAttackSuccessUp = new int[2];
        mAttackBlockUp = new int[2];
        mElementAttackPowerUp = new int[2];
        mElementDefensePowerUp = new int[2];
        mCriticalUp = new int[2];
        mMoveSpeedUp = new int[2];
        mShieldLifeUp = new int[2];
        mDestroyShieldUp = new int[2];
    }
	}		// SKILL_DATA


/// <summary>
/// Chat lines form a 5×5 grid initialised to empty strings. mSize holds three values.
/// </summary>
public struct NPC_DATA					// NPC_TABLE
{	
	public int			mIndex;						// NPC 번호
    public string       mName;                      // NPC 이름
    public string[,]    mChatInfo;                  // NPC가 스스로 나타나는 회색별 대사 정보
    /// <summary>
    /// Per its comment, this field is not used.
    /// </summary>
    public int          mTribe;                     // NPC가 특화된 도시 정보 - 사용하지 않음
    public int          m2DDataNumber;              // 2D용 데이터 번호
    public int          m3DDataNumber;              // 3D용 데이터 번호
    public int[]        mSize;                      // NPC 캐릭터 크기

    public void Initialize()
	{
        mIndex = 0;
        mName = string.Empty;
        mChatInfo = new string[5, 5];
        for (int i = 0; i < 5; ++i)
            for (int j = 0; j < 5; ++j)
                mChatInfo[i, j] = string.Empty;
        mSize = new int[3];
    }
}		// NPC_DATA


/// <summary>
/// Array lengths set in Initialize: type 4, size 4, speed 3, frame 6, hit frame 4, bullet 2, summon
/// 2, radius 2, follow 2, money drop 3, equipment drop 12, extra drop 100.
/// </summary>
public struct MONSTER_DATA				// MONSTER_TABLE
{	
	public int			mIndex;							// 몬스터 번호
    public string       mName;                          // 몬스터 이름
    public string[]     mChatInfo;                      // 몬스터의 평화로운 모드에서 나타나는 대사 정보, mChatInfo[ 0 ], mChatInfo[ 1 ]
    /// <summary>
    /// Index 3 decides neutral, friendly or hostile. The other indices hold type, attack style and
    /// type bonus.
    /// </summary>
    public int[]        mTypeInfo;                      // 몬스터 종류, 타입 - mTypeInfo[ 0 ] = 몬스터 타입, mTypeInfo[ 1 ] = 공격 스타일, mTypeInfo[ 2 ] = 타입 보너스, mTypeInfo[ 3 ] = 중립/아군적/적대적 판단
    public int          m3DDataNumber;                  // 3D용 데이터 번호
    public int[]        mSizeInfo;                      // 몬스터 Size 
    public int[]        mSpeedInfo;                     // 몬스터의 기본 이동 속도, 공격시 이동 속도, 추격시 이동 속도 - 단위는 m/sec
    public int[]        mFrameInfo;                     // 몬스터의 프레임별 시간 설정 - 단위는 프레임
    public int          mTotalHitNum;                   // 몬스터가 사용하는 공격 스타일의 종류
    public int[]        mHitFrameInfo;                  // 몬스터가 공격시 프레임별 적용 여부 설정 - 단위는 프레임
    public int          mHaveSkillState;                // 몬스터가 스킬 혹은 발사체를 가졌는지 판단
    public int          mSkillHitFrame;                 // 몬스터의 스킬 혹은 발사체 적용 프레임
    public int[]        mBulletInfo;                    // 몬스터의 발사체 설정 스타일 및 발사체의 종류 mBulletInfo[ 0 ], mBulletInfo[ 1 ]
    /// <summary>
    /// Index 0 is in metres and index 1 is in seconds.
    /// </summary>
    public int[]        mSummonTime;                    // 몬스터의 소환 시간 설정 [ mSummonTime[ 0 ] 의 단위는 미터, mSummonTime[ 1 ] 의 단위는 초 ], 몬스터의 죽은 후 재소환 시간 수치 설정
    public int          mItemLevel;                     // 몬스터를 죽인 후 몬스터가 떨어뜨리는 아이템의 레벨
    public int          mFightLevel;                    // 몬스터의 레벨 정보
    public int          mLevelExperience;               // 몬스터의 경험치 정보
    public int          mPetExperience;                 // 몬스터를 펫으로 만들었을 때 몬스터가 갖는 경험치 정보
    public int[]        mRadiusInfo;                    // 몬스터의 시야 반경 - PC 간주 시야 반경, 몬스터 반응 시야 반경 - 단위는 m 
    public int[]        mFollowInfo;                    // 몬스터의 추격 정보 - PC 간주 추격 반경, 몬스터 한계 추격 반경 - 단위는 m
    public int          mLife;                          // 몬스터의 체력 수치
    public int          mAttackPower;                   // 몬스터의 공격력 수치
    public int          mDefensePower;                  // 몬스터의 방어력 수치
    public int          mAttackSuccess;                 // 몬스터의 명중 수치
    public int          mAttackBlock;                   // 몬스터의 회피 수치
    public int          mElementAttackPower;            // 몬스터의 속성 공격 수치
    public int          mElementDefensePower;           // 몬스터의 속성 방어 수치
    public int          mCritical;                      // 몬스터의 치명타 수치
    /// <summary>
    /// Three values in order: chance, minimum step, maximum step.
    /// </summary>
    public int[]        mDropMoneyItemInfo;             // 돈 떨굴 확율 / 최소단계 / 최대단계
    public int[]        mDropEquipItemInfo;             // 장비 아이템 떨굴 수 있는 목록 / 떨굴 확률
    public int[]        mDropExtraItemInfo;             // 기타 아이템 떨굴 수 있는 목록 / 떨굴 확률

    /// <summary>
    /// Chat lines start as empty strings; numeric arrays start at zero.
    /// </summary>
    public void Initialize()
	{
        mIndex = 0;
        mName = string.Empty;
        mChatInfo = new string[2];
        for (int i = 0; i < 2; ++i)
            mChatInfo[i] = string.Empty;
        mTypeInfo = new int[4];
        mSizeInfo = new int[4];
        mSpeedInfo = new int[3];
        mFrameInfo = new int[6];
        mHitFrameInfo = new int[4];
        mBulletInfo = new int[2];
        mSummonTime = new int[2];
        mRadiusInfo = new int[2];
        mFollowInfo = new int[2];
        mDropMoneyItemInfo = new int[3];
        mDropEquipItemInfo = new int[12];
        mDropExtraItemInfo = new int[100];
	}			
}		// MONSTER_DATA


/// <summary>
/// Three rewards, each a pair of values. Each speech list holds 15 lines, initialised to empty
/// strings.
/// </summary>
public struct QUEST_DATA			// QUEST_TABLE
{
	public int			mIndex;					// 퀘스트 번호
    public string       mSubject;               // 퀘스트 제목
    /// <summary>
    /// Holds the quest that must be completed first, not a step counter.
    /// </summary>
    public int          mStep;                  // 퀘스트 진행 순서 - 해당 퀘스트를 하려면 선행되어야 하는 퀘스트 번호 ( 마지막 퀘스트 )
    public int          mTribe;                 // 퀘스트를 수행할 수 있는 종족
    public int          mLevel;                 // 퀘스트를 진행할 수 있는 최소 레벨 조건
    public int          mType;                  // 퀘스트 혹은 미션 또는 스테이지 구분
    public int[]        mSummonInfo;            // 특정 퀘스트 혹은 잠긴 미션 특정 스테이지를 위한 몬스터 소환 이벤트를 실행하는 영역
    public int[]        mSolution;              // 퀘스트 종류별 수행 공식
    public int[,]       mReward;                // 퀘스트 종류별 보상 정보 mReward[ , 0 ], mReward[ , 1 ]
    public int			mStartNPCNumber;		// 퀘스트 시작 NPC ID
	public int			mStartNPCZoneNumber;	// 퀘스트 시작 NPC Zone ID
	public int			mProcessNPCNumber;		// 퀘스트 진행 NPC ID
	public int			mProcessNPCZoneNumber;	// 퀘스트 진행 NPC Zone ID
	public int			mEndNPCNumber;			// 퀘스트 종료 NPC ID
	public int			mEndNPCZoneNumber;		// 퀘스트 종료 NPC Zone ID
	public string[]		mStartSpeech;			// 퀘스트 시작 대사
	public string[]		mProcessSpeech;			// 퀘스트 진행 대사
	public string[]		mSuccessSpeech;			// 퀘스트 성공 대사
    public string[]     mCallSpeech;            // NPC가 퀘스트를 주기 이전에 스스로 나타나는 대사들

    public void Initialize()
	{
		mIndex          = 0;
		mSubject        = string.Empty;
        mSummonInfo     = new int[4];
        mSolution       = new int[4];
        // The reward array is 3×2, matching mReward[ , 0 ] and mReward[ , 1 ].
        mReward         = new int[3, 2];
		mStartSpeech    = new string[15];
		for (int i = 0; i < 15; ++i)
			mStartSpeech[i] = string.Empty;
		mProcessSpeech  = new string[15];
		for (int i = 0; i < 15; ++i)
			mProcessSpeech[i] = string.Empty;
		mSuccessSpeech  = new string[15];
		for (int i = 0; i < 15; ++i)
			mSuccessSpeech[i] = string.Empty;
        mCallSpeech     = new string[15];
        for (int i = 0; i < 15; ++i)
            mCallSpeech[i] = string.Empty;
    }
}		// QUEST_DATA


/// <summary>
/// Only mIndex and mDesc are reset. Positions and links keep their prior values.
/// </summary>
public struct PORTAL_DATA				// PORTAL_TABLE
{	
	public int			mIndex;							// 포탈 번호
    public float        mPos_X;                         // X 좌표
    public float        mPos_Y;                         // Y 좌표
    public float        mPos_Z;                         // Z 좌표
    /// <summary>
    /// Angle in degrees, from -180 through 0 to 180.
    /// </summary>
    public float        mAngle;                         // 각 - (-180도)에서 (0도)를 지나 (180도) 까지의 -X(왼쪽검정) =>  0도 => X(오른쪽빨강) => 1도 그리고 Z축을 중심으로 반시계 방향으로 회전 및 정지
    public int          mToZoneIndex;                   // 포탈이 연결하고 있는 타겟 존 번호
    public int          mToZonePortalIndex;             // 포탈이 연결하고 있는 타겟 존의 타겟 포탈 번호
    public int          mLimitLevel;                    // 포탈을 통과 할 수 있는 최소 레벨 제한 수치
    public int          mMinimapIcon;                   // 포탈이 존에 위치함을 판단하기 위해 Minimap 에 표시 아이콘 번호
    public string       mDesc;                          // 포탈 설명

    public void Initialize()
	{
        mIndex = 0;
        mDesc = string.Empty;
    }
}		// PORTAL_DATA


/// <summary>
/// This is a class, unlike the other table rows, so assignments share one object and a field change
/// is visible through every reference.
/// </summary>
public class BANWORDS_DATA
{	
	public int			mIndex;					// 금지어 번호
	public string		mLanguageType;			// 국가 언어 구분
	public string		mBadWords;				// 금지해야할 단어
	public string		mChangeWords;			// 금지어 단어 변경시 바꿀 단어

    /// <summary>
    /// Sets strings to empty so word matching never starts from null fields.
    /// </summary>
    public void Initialize()
	{
		mIndex        = 0;
		mLanguageType = string.Empty;
		mBadWords     = string.Empty;
		mChangeWords  = string.Empty;
	}
}		// BANWORDS_DATA
