using UnityEngine;
using System;

/// <summary>
/// 퀘스트 정보.
/// </summary>
public class UIQuestInfo : MonoBehaviour
{
	/// <summary>
	/// The title label.
	/// </summary>
	public UILabel	TitleLabel;

	/// <summary>
	/// The description label.
	/// </summary>
	public UILabel	DescriptionLabel;

	/// <summary>
	/// The shortcut info root.
	/// </summary>
	public Transform	ShortcutInfoRoot;

	/// <summary>
	/// The speech info root.
	/// </summary>
	public Transform    SpeechInfoRoot;

	/// <summary>
	/// The accepting button object.
	/// </summary>
	public Transform    AcceptingBtnObj;

	/// <summary>
	/// The complete button object.
	/// </summary>
	public Transform    CompleteBtnObj;

	/// <summary>
	/// The NPC name label.
	/// </summary>
	public UILabel      NPCNameLabel;

	/// <summary>
	/// The NPC description label.
	/// </summary>
	public UILabel[]    NPCDescriptionLabel;

	// 퀘스트 진행 단계
	// 0 : 수락전
	// 1 : 수락
	// 2 : 대화중
	private	int		currQuestInfoStep			= 0;

	// 현재 진행 가능 퀘스트 데이터 인덱스.
	private int		currQuestingStartIndex      = 0;

	// 현재 진행 가능 퀘스트 데이터 타입.
	private int		currQuestingType            = 0;

	// 목적지 위치.
	private Vector3 destinationPos              = Vector3.zero;

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		// 퀘스트 간단 정보 활성화 되어 있는 경우.
		if (ShortcutInfoRoot.gameObject.activeSelf)
		{
			// 강제로 등록된 타이틀과 메세지의 레이블을 수정하기 위해 아래 퀘스트는 갱신.
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] != (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
			{
				// Types 01, 02 and 05 have progress text that changes while the quest is in
				// progress, so their labels are rebuilt every frame while the shortcut is visible.
				switch (currQuestingType)
				{
					case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_01:
					case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_02:
					case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_05:
						// 타이틀.
						setTitleLabel(S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA(currQuestingStartIndex));
						// 진행내용.
						string tMessage = getCurrQuestTypeDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_DATA_INDEX]);
						setDescLabel(tMessage);
						break;
				}
			}
		}
	}

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public void Initialize()
	{
		initialize();

		// 진행 불가능한 퀘스트 (임무를 완료하였거나, 진행이 가능한 임무가 없을 경우.)
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] != (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
		{
			// The tribe value picks the lookup branch. The MAX_RECEPT_INDEX + 1 lookup only runs
			// when the state is ready, and this block is entered only when the state is not ready.
			switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
			case (int)PrototypeInfo.TRIBE.MERCENARY:
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				else
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX]);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				break;

			case (int)PrototypeInfo.TRIBE.VESPER:
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				else
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX]);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				break;

			case (int)PrototypeInfo.TRIBE.MAGICIAN:
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				else
				{
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX]);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				break;
			}

			/// <summary>
			/// 진행중인 퀘스트의 완료 가능여부.
			/// </summary>
			bool tCompleteCondition = getCompleteConditionCurrQuest(currQuestingType);
			if (tCompleteCondition)
			{
				// A completable quest sets the step one past the server state. This is the same
				// rule that UpdateData applies to info and NPC-state replies.
				currQuestInfoStep = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] + 1;
			}
			else
			{
				currQuestInfoStep = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE];
			}

			// 새로운 퀘스트 정보 아이콘 활성화
			UIInGame.Instance.SetActivateNewQuestInfoIcon(true);
		}
		else
		{
			// When no quest is in progress, the next candidate is chosen through Reset, and the
			// panel is cleared.
			Reset();
		}
	}

	/// <summary>
	/// 임무 활성화
	/// </summary>
	/// <param name="isActive"></param>
	public void SetActivate(bool isActive)
	{
		// 처음 입장했을때 레벨이 부족할 경우.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY && (false == IsPossibleToQuestProceed())) 
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 요구 레벨이 부족하여 임무를 진행 할 수 없습니다. ", Color.red);
			reset();
			return;
		}

		// 진행 가능한 임무가 존재하지 않을 경우.
		if (currQuestingStartIndex == 0)
		{
			// 초기화.
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 더이상 임무가 없습니다. ", Color.red);
			reset();
			return;
		}

		// 진행중인 퀘스트의 완료 가능여부.
		bool tCompleteCondition = getCompleteConditionCurrQuest(currQuestingType);

		/// <summary>
		/// 퀘스트를 수락 하지 않았을 경우.
		/// </summary>
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
		{
			// 타이틀.
			setTitleLabel(S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA(currQuestingStartIndex));
			// 선제 대사 출력.
			setDescLabel(S03_DATA_OBJECT.Instance.GET_CALL_SPEECH_WITH_QUEST_DATA(currQuestingStartIndex, 1));
		}
		/// <summary>
		/// 퀘스트를 수락하였을 경우.
		/// </summary>
		else
		{
			// 타이틀.
			setTitleLabel(S03_DATA_OBJECT.Instance.GET_SUBJECT_WITH_QUEST_DATA(currQuestingStartIndex));
			// 진행내용.
			string tMessage = getCurrQuestTypeDesc(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_DATA_INDEX]);
			setDescLabel(tMessage);
		}

		// 세부 정보 비활성화
		setActiveDetaileInfo(false);
		// 퀘스트 간단 정보 활성화
		setShortcutQuestInfo(true);
		// UI 활성화
		setActive(isActive);
	}

	public void OnClickQuestAction()
	{
		// -1 means "not set" and is rejected by setAutoMove.
		int tAutoMonsterIndex = -1;
		int tAutoDestinationZoneNumber = -1;

		// 선제 대사 대사 단계일때의 이벤트.
		if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_READY)
		{
			tAutoDestinationZoneNumber						= S03_DATA_OBJECT.Instance.GET_START_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
			tAutoMonsterIndex								= S03_DATA_OBJECT.Instance.GET_START_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);

			// Stays at the origin when the NPC is not present in the loaded zone. The zone number
			// and NPC index are still sent to auto-move.
			Vector3 tPos = Vector3.zero;

			// QuestNpc포지션찾기.
			if (null != InGameManager.Instance.Npcs)
			{
				for (int i = 0; i < InGameManager.Instance.Npcs.Length; i++)
				{
					// The first NPC whose info index matches is used. Any later duplicates are
					// ignored.
					if (tAutoMonsterIndex == InGameManager.Instance.Npcs[i].NpcInfo.mIndex)
					{
						tPos = InGameManager.Instance.Npcs[i].GetCoord1();
						break;
					}
				}
			}

			// 퀘스트 진행 인덱스에 따라 내가 진행해야할 npc 위치를 찾아서 자동 이동기능이 동작한다.
			setAutoMove(tAutoDestinationZoneNumber, tAutoMonsterIndex, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, tPos);
		}
		else
		{
			// QUEST_DATA_INDEX is passed as the quest type here, the same value that
			// getCurrQuestTypeDesc switches on.
			doAct(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_DATA_INDEX]);
		}
	}

	/// <summary>
	/// Ons the click quest accepting.
	/// </summary>
	public void OnClickQuestAccepting()
	{
		// 퀘스트 제한 레벨 체크.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel < S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA(currQuestingStartIndex))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 요구 레벨이 부족하여 임무를 진행 할 수 없습니다. ", Color.red);
			return;
		}

		// The step is set to taken locally right after the request is sent, without waiting for
		// the server reply. That reply later arrives through UpdateData.
		S02_NETWORK_OBJECT.Instance.T_QUEST((int)IQI_ENUM.QUEST_NET_EVENT_TYPE.QUEST_NET_EVENT_TAKEN);
		currQuestInfoStep		= (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_TAKEN;
	}

	/// <summary>
	/// Oons the click complete quest.
	/// </summary>
	public void OnClickCompleteQuest()
	{
		// 퀘스트 완료를 서버에 주소해야지.
		/// <summary>
		/// 현재 퀘스트의 타입에 따라 성공 처리 프로토콜 인덱스를 소멸 시킨다 등등...
		/// </summary>
		S02_NETWORK_OBJECT.Instance.T_QUEST((int)IQI_ENUM.QUEST_NET_EVENT_TYPE.QUEST_NET_EVENT_SUCCESS);

		currQuestingStartIndex	= 0;
		currQuestingType		= 0;
		currQuestInfoStep		= 0;

		Reset();
	}

	/// <summary>
	/// Ons the click quest exit.
	/// </summary>
	public void OnClickQuestExit()
	{
		reset();
	}
	
	/// <summary>
	/// Updates the data.
	/// </summary>
	/// <param name="tWorkSort">T work sort.</param>
	public void UpdateData(int tWorkSort)
	{
		string		message			= string.Empty;
		Color		messageColor	= Color.white;

		// Failure codes only show a message. Success codes also refresh the panel state. Any
		// unknown code shows an empty white message.
		switch (tWorkSort)
		{
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_FAILURE_FOR_SUMMON_MONSTER:
				message			= S03_DATA_OBJECT.Instance.GET_MESSAGE(452);
				messageColor	= Color.red;
				break;
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_SUCCESS_FOR_SUMMON_MONSTER:
				message			= S03_DATA_OBJECT.Instance.GET_MESSAGE(453);
				messageColor	= Color.black;
				// The step is set to taken before reset() and SetActivate, so the refreshed
				// shortcut reflects the accepted state.
				currQuestInfoStep = (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_TAKEN;
				reset();
				SetActivate(true);
				break;
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_FAILURE_FOR_GET_ITEM:
				message			= S03_DATA_OBJECT.Instance.GET_MESSAGE(456);
				messageColor	= Color.red;
				break;
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_SUCCESS_FOR_GET_ITEM:
				message			= S03_DATA_OBJECT.Instance.GET_MESSAGE(455);
				messageColor	= Color.black;
				SetActivate(true);
				break;
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_FAILURE_FOR_ACCEPTING:
				message			= S03_DATA_OBJECT.Instance.GET_MESSAGE(457);
				messageColor	= Color.red;
				break;
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_SUCCESS_FOR_ACCEPTING:
				message			= S03_DATA_OBJECT.Instance.GET_MESSAGE(454);
				messageColor	= Color.black;
				// Re-derives the taken quest (at MAX_RECEPT_INDEX) before the panel is redrawn.
				Initialize();
				SetActivate(true);
				break;
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_SUCCESS_FOR_INFO:
			case (int)IQI_ENUM.QUEST_UPDATE_SUCESS_CODE.QUEST_UPDATE_SUCESS_CODE_SUCCESS_FOR_NPC_STATE:
				// Same rule as in Initialize: the local step is one past the server's quest state.
				currQuestInfoStep = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] + 1;
				break;
			default :
				break;
		}

		S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(message, messageColor);
	}

	/// <summary>
	/// Initialize quest data.
	/// </summary>
	public void Reset()
	{
		// Reset re-derives the next quest only when findPossibleToProceedQuest passes. Otherwise
		// the labels show "no quest" messages and the new-quest icon is hidden.
		if (findPossibleToProceedQuest())
		{
			switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
			{
				case (int)PrototypeInfo.TRIBE.MERCENARY:
					// All three tribes look up the entry at MAX_RECEPT_INDEX + 1.
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
					break;
				case (int)PrototypeInfo.TRIBE.VESPER:
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
					break;
				case (int)PrototypeInfo.TRIBE.MAGICIAN:
					currQuestingStartIndex = S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType = S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
					break;
			}

			UIInGame.Instance.SetActivateNewQuestInfoIcon(true);
		}
		else
		{
			setTitleLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(448));
			setDescLabel(S03_DATA_OBJECT.Instance.GET_MESSAGE(449));

			UIInGame.Instance.SetActivateNewQuestInfoIcon(false);
		}

		// Always runs last, hiding the buttons and detail view and clearing the auto-move flag,
		// whichever branch was taken.
		reset();
	}

	/// <summary>
	/// 수행 가능한 임무가 존재 하는지.
	/// </summary>
	/// <returns></returns>
	public bool IsPossibleToQuestProceed()
	{
		return findPossibleToProceedQuest();
	}

	/// <summary>
	/// 퀘스트 디테일 활성화
	/// </summary>
	/// <param name="isActive"></param>
	public void SetActiveDetaileInfo(bool isActive)
	{
		switch (currQuestingType)
		{
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_01	:
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_02	:
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_05	:
				// For types 01, 02 and 05, a ready step keeps the details hidden. A taken step
				// advances to proceeding and redraws the shortcut through SetActivate. A
				// proceeding step shows the details.
				if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_READY)
				{
					// 되돌림.
					currQuestInfoStep = (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_READY;
					// 디테일 정보 비활성화
					setDetaileQuestInfo(false);
				}
				else if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_TAKEN)
				{
					// 즉시 진행.
					currQuestInfoStep = (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_PROCEEDING;
					SetActivate(true);
				}
				else if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_PROCEEDING)
				{
					// 디테일 정보 활성화
					setDetaileQuestInfo(true);
				}
				break;
			// Types 03 and 07 skip the taken stage: any step other than ready becomes proceeding
			// immediately.
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_03	:
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_07	:
				if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_READY)
				{
					// 디테일 정보 비활성화
					setDetaileQuestInfo(false);
				}
				else
				{
					// 즉시 진행.
					currQuestInfoStep = (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_PROCEEDING;
					// 디테일 정보 활성화
					setDetaileQuestInfo(true);
				}
				break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_04	:
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_06	:
				if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_READY)
				{
					// 되돌림.
					currQuestInfoStep = (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_READY;
					// 디테일 정보 비활성화
					setDetaileQuestInfo(false);
				}
				else if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_TAKEN)
				{
					// 즉시 진행.
					currQuestInfoStep = (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_PROCEEDING;
					// 디테일 정보 활성화
					setDetaileQuestInfo(true);
					setActive(true);
				}
				else if (currQuestInfoStep == (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_PROCEEDING)
				{
					// 즉시 진행.
					currQuestInfoStep = (int)IQI_ENUM.QUEST_STEP.QUEST_STEP_PROCEEDING;
					// 디테일 정보 활성화
					setDetaileQuestInfo(true);
				}
				break;
		}

		// Runs after the switch, so isActive decides the final visibility of the speech root, even
		// if a branch above changed it.
		setActiveDetaileInfo(isActive);
		setActive(isActive);
	}
#region Private Functions

	/// <summary>
	/// Does the act.
	/// </summary>
	/// <param name="questType">Quest type.</param>
	private void doAct(int questType)
	{
		// 자동 이동 데이터 설정.
		switch (questType)
		{
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_01:
				/// <summary>
				/// 전제 조건을 달성하였는지.
				/// </summary>
				int tAutoMonsterIndex				= -1;
				// -1 marks "not set". setAutoMove rejects -1 for both the zone and the target.
				int tAutoDestinationZoneNumber		= -1;
				int tAutoSummonMonsterPointX		= -1;
				int tAutoSummonMonsterPointY		= -1;
				int tAutoSummonMonsterPointZ		= -1;
				bool tQuestCompleteCondition = getCompleteConditionCurrQuest(currQuestingType);
				// 전제 조건을 달성하지 못했다면.
				if (tQuestCompleteCondition == false)
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 몬스터
					/// 이동해야할 존은 소환할 존
					/// 소환할 몬스터의 좌표값은?
					/// 자동 이동으로 이동완료시 소환할 몬스터 정보는?
					/// </summary>
					tAutoMonsterIndex					=	S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex);
					// While the kill or collect is not done, auto-move heads to the summon zone
					// and point stored in SUMMONINFO 1 to 4. The target is the SOLUTION_1 monster.
					tAutoDestinationZoneNumber			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_1_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointX			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_2_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointY			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_3_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointZ			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_4_WITH_QUEST_DATA(currQuestingStartIndex);
					setAutoMove(tAutoDestinationZoneNumber, tAutoMonsterIndex, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_SUMMON_MONSTER, new Vector3(tAutoSummonMonsterPointX, tAutoSummonMonsterPointY, tAutoSummonMonsterPointZ));
				}
				else
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 Npc
					/// 이동해야할 존은
					/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
					/// </summary>

					tAutoMonsterIndex					=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber			=	S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointX			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointY			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointZ			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					setAutoMove(tAutoDestinationZoneNumber, tAutoMonsterIndex, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, new Vector3(tAutoSummonMonsterPointX, tAutoSummonMonsterPointY, tAutoSummonMonsterPointZ));
				}
				break;


			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_02:
				/// <summary>
				/// 전제 조건을 달성하였는지.
				/// </summary>
				int tAutoMonsterIndex1				= -1;
				int tAutoDestinationZoneNumber1		= -1;
				int tAutoSummonMonsterPointX1		= -1;
				int tAutoSummonMonsterPointY1		= -1;
				int tAutoSummonMonsterPointZ1		= -1;
				bool tQuestCompleteCondition1 = getCompleteConditionCurrQuest(currQuestingType);
				// 전제 조건을 달성하지 못했다면.
				if (tQuestCompleteCondition1 == false)
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 몬스터
					/// 이동해야할 존은 소환할 존
					/// 소환할 몬스터의 좌표값은?
					/// 자동 이동으로 이동완료시 소환할 몬스터 정보는?
					/// </summary>
					tAutoMonsterIndex1					=	S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber1			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_1_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointX1			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_2_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointY1			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_3_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointZ1			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_4_WITH_QUEST_DATA(currQuestingStartIndex);
					setAutoMove(tAutoDestinationZoneNumber1, tAutoMonsterIndex1, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_SUMMON_MONSTER, new Vector3(tAutoSummonMonsterPointX1, tAutoSummonMonsterPointY1, tAutoSummonMonsterPointZ1));
				}
				else
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 Npc
					/// 이동해야할 존은
					/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
					/// </summary>

					tAutoMonsterIndex1					=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber1			=	S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointX1			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointY1			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointZ1			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					setAutoMove(tAutoDestinationZoneNumber1, tAutoMonsterIndex1, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, new Vector3(tAutoSummonMonsterPointX1, tAutoSummonMonsterPointY1, tAutoSummonMonsterPointZ1));
				}
				break;


			// Type 03 has no in-progress leg. Auto-move always goes to the end NPC.
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_03:
				///	전제조건이 끝났으니 더이상할 이벤트 없으니 npc 한테 돌아가라고 하자.
				/// <summary>
				/// 자동 이동할 이동 목표는 Npc
				/// 이동해야할 존은
				/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
				/// </summary>

				int tAutoMonsterIndex2 = S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
				int tAutoDestinationZoneNumber2				=	S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
				Vector3 tPos = Vector3.zero;

				// QuestNpc포지션찾기.
				if (null != InGameManager.Instance.Npcs)
				{
					for (int i = 0; i < InGameManager.Instance.Npcs.Length; i++)
					{
						if (tAutoMonsterIndex2 == InGameManager.Instance.Npcs[i].NpcInfo.mIndex)
						{
							tPos = InGameManager.Instance.Npcs[i].GetCoord1();
							break;
						}
					}
				}

				setAutoMove(tAutoDestinationZoneNumber2, tAutoMonsterIndex2, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, tPos);
				break;


			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_04:
				/// <summary>
				/// 전제 조건을 달성하였는지.
				/// </summary>
				int tAutoMonsterIndex3 = -1;
				int tAutoDestinationZoneNumber3 = -1;

				// 퀘스트를 완료 하지 못했을 경우.
				bool tQuestCompleteCondition3 = getCompleteConditionCurrQuest(currQuestingType);
				if (tQuestCompleteCondition3 == false)
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 Npc
					/// 이동해야할 존은
					/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
					/// </summary>
					tAutoMonsterIndex3				=	S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber3		=	S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				else
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 Npc
					///	이동해야할 존은
					/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
					/// </summary>
					tAutoMonsterIndex3				=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber3		=	S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
				}

				Vector3 tPos1 = Vector3.zero;

				// QuestNpc포지션찾기.
				if (null != InGameManager.Instance.Npcs)
				{
					for (int i = 0; i < InGameManager.Instance.Npcs.Length; i++)
					{
						if (tAutoMonsterIndex3 == InGameManager.Instance.Npcs[i].NpcInfo.mIndex)
						{
							tPos1 = InGameManager.Instance.Npcs[i].GetCoord1();
							break;
						}
					}
				}

				setAutoMove(tAutoDestinationZoneNumber3, tAutoMonsterIndex3, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, tPos1);
				break;


			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_05:
				/// <summary>
				/// 전제 조건을 달성하였는지.
				/// </summary>
				int tAutoMonsterIndex4				= -1;
				int tAutoDestinationZoneNumber4		= -1;
				int tAutoSummonMonsterPointX4		= -1;
				int tAutoSummonMonsterPointY4		= -1;
				int tAutoSummonMonsterPointZ4		= -1;
				bool tQuestCompleteCondition4 = getCompleteConditionCurrQuest(currQuestingType);
				// 전제 조건을 달성하지 못했다면.
				if (tQuestCompleteCondition4 == false)
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 몬스터
					/// 이동해야할 존은 소환할 존
					/// 소환할 몬스터의 좌표값은?
					/// 자동 이동으로 이동완료시 소환할 몬스터 정보는?
					/// </summary>
					tAutoMonsterIndex4					=	S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber4			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_1_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointX4			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_2_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointY4			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_3_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointZ4			=	S03_DATA_OBJECT.Instance.GET_SUMMONINFO_4_WITH_QUEST_DATA(currQuestingStartIndex);
					setAutoMove(tAutoDestinationZoneNumber4, tAutoMonsterIndex4, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_SUMMON_MONSTER, new Vector3(tAutoSummonMonsterPointX4, tAutoSummonMonsterPointY4, tAutoSummonMonsterPointZ4));
				}
				else
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 Npc
					/// 이동해야할 존은
					/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
					/// </summary>

					tAutoMonsterIndex4					=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber4			=	S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointX4			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointY4			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoSummonMonsterPointZ4			=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					setAutoMove(tAutoDestinationZoneNumber4, tAutoMonsterIndex4, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, new Vector3(tAutoSummonMonsterPointX4, tAutoSummonMonsterPointY4, tAutoSummonMonsterPointZ4));
				}
				break;


			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_06:
				/// <summary>
				/// 전제 조건을 달성하였는지.
				/// </summary>
				int tAutoMonsterIndex5 = -1;
				int tAutoDestinationZoneNumber5 = -1;

				bool tQuestCompleteCondition5 = getCompleteConditionCurrQuest(currQuestingType);
				// 퀘스트를 완료 하지 못했을 경우.
				if (tQuestCompleteCondition5 == false)
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 Npc
					/// 이동해야할 존은
					/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
					/// </summary>
					tAutoMonsterIndex5				=	S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber5		=	S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				else
				{
					/// <summary>
					/// 자동 이동할 이동 목표는 Npc
					///	이동해야할 존은
					/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
					/// </summary>
					tAutoMonsterIndex5				=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
					tAutoDestinationZoneNumber5		=	S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
				}

				Vector3 tPos2 = Vector3.zero;

				// QuestNpc포지션찾기.
				if (null != InGameManager.Instance.Npcs)
				{
					for (int i = 0; i < InGameManager.Instance.Npcs.Length; i++)
					{
						if (tAutoMonsterIndex5 == InGameManager.Instance.Npcs[i].NpcInfo.mIndex)
						{
							tPos2 = InGameManager.Instance.Npcs[i].GetCoord1();
							break;
						}
					}
				}
				setAutoMove(tAutoDestinationZoneNumber5, tAutoMonsterIndex5, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, tPos2);
				break;


			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_07:
				/// <summary>
				/// 이동해야할 존은
				/// 이동해야할 존에서 자동으로 찾아갈 몬스터의 인덱스.
				/// </summary>
				int tAutoMonsterIndex6				=	S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);
				int tAutoDestinationZoneNumber6		=	S03_DATA_OBJECT.Instance.GET_END_NPC_ZONE_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex);

				Vector3 tPos3 = Vector3.zero;

				// QuestNpc포지션찾기.
				if (null != InGameManager.Instance.Npcs)
				{
					for (int i = 0; i < InGameManager.Instance.Npcs.Length; i++)
					{
						if (tAutoMonsterIndex6 == InGameManager.Instance.Npcs[i].NpcInfo.mIndex)
						{
							tPos3 = InGameManager.Instance.Npcs[i].GetCoord1();
							break;
						}
					}
				}
				setAutoMove(tAutoDestinationZoneNumber6, tAutoMonsterIndex6, (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_TARGET_NPC, tPos3);
				break;
		}
	}

	/// <summary>
	/// 자동 이동시킨다.
	/// </summary>
	/// <param name="questDestinationZoneNumber">Quest destination zone number.</param>
	/// <param name="questTargetIndex">Quest target index.</param>
	/// <param name="questTargetType">Quest target type.</param>
	/// <param name="destPos">Destination position.</param>
	private void setAutoMove(int questDestinationZoneNumber, int questTargetIndex, int questTargetType, Vector3 destPos)
	{
		// [목적존 번호 - zoneNumber] [몬스터 INDEX] [NPC(몬스터 INDEX) - 1/소환 - 2] [X] [Y] [Z]
		// 기초 조건 체크.
		if (-1 == questDestinationZoneNumber)
		{
			// A zone of -1 aborts before the global auto-move state is touched, so
			// IsCurrQuestPurpose keeps its previous value.
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 현재 임무 데이터 목표 존 인덱스 에러 ", Color.red);
			return;
		}

		if (-1 == questTargetIndex)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 현재 임무 데이터 목표 인덱스 에러 ", Color.red);
			return;
		}

		// 자동이동이므로 true로 던져준다.
		S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose = true;

		// Cached so setDetaileQuestInfo can pass the same point to the NPC picker.
		destinationPos = destPos;

		//자동 이동중인 퀘스트 타입정보 갱신.
		S01_GLOBAL_OBJECT.Instance.SET_AUTO_MOVE_INFO(
			true,
			questTargetType,
			questDestinationZoneNumber,
			questTargetIndex,
			destinationPos.x, destinationPos.y, destinationPos.z
		);
	}

	/// <summary>
	/// Gets the curr quest type desc.
	/// </summary>
	/// <returns>The curr quest type desc.</returns>
	/// <param name="type">Type.</param>
	private string getCurrQuestTypeDesc(int type)
	{
		string message = string.Empty;

		switch (type)
		{
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_01 :
				message	= S03_DATA_OBJECT.Instance.GetMonsterName(S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex)) + " 를 \n";
				message += string.Format("{0}마리 처치 하세요.", S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA(currQuestingStartIndex));
				// Progress is shown as the stored count over the SOLUTION_2 target, for example
				// "(3/10)".
				message += string.Format("\n 현재 처치 마리수 ({0}/{1})", S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_SUCCESS_CONDITION_VALUE], S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA(currQuestingStartIndex));
			break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_02 :
				int countForSolution2 = 0;
				// Counts at most one matching slot, so the displayed progress is always 0/1 or
				// 1/1.
				for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i++)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
					{
						continue;
					}
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA(currQuestingStartIndex))
					{
						countForSolution2++;
						break;
					}
				}
					
				message  = S03_DATA_OBJECT.Instance.GetMonsterName(S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex)) + " 를 처치하여 \n";
				message += S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA(currQuestingStartIndex)) + "를 회수 하세요.";
				message += string.Format("\n 현재 달성 개수 ({0}/1)", countForSolution2);
			break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_03 :
				message = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex)) + " 를 전달 해 주세요. ";
			break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_04 :
				message = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex)) + " 를 받아와 주세요.";
			break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_05 :
				message = S03_DATA_OBJECT.Instance.GetMonsterName(S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex)) + " 를 처치 하세요.";
			break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_06 :
				message  = S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex)) + " 를 전달 해주고 \n";
				message += S03_DATA_OBJECT.Instance.GET_NAME_WITH_ITEM_DATA(S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA(currQuestingStartIndex)) + "를 받아와 주세요. ";
			break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_07 :
				message = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA(S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex)) + " 를 만나세요. ";
			break;
		}

		return message;
	}

	/// <summary>
	/// 후보 임무가 존재 하는지 찾는 기능.
	/// </summary>
	/// <returns>The possible to proceed quest.</returns>
	private bool findPossibleToProceedQuest()
	{
		bool isRet = false;

		switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
		{
			case (int)PrototypeInfo.TRIBE.MERCENARY: 
				// Mercenary checks the level of the next entry, MAX_RECEPT_INDEX + 1. Unlike the
				// other two tribes, it does not look at the quest state.
				isRet = (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1));
				// The cached quest index and type are filled in only when the index is still zero.
				// This keeps a quest already chosen in this panel from being replaced by a lookup.
				if (0 == currQuestingStartIndex)
				{
					currQuestingStartIndex	= S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType		= S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				break;
			case (int)PrototypeInfo.TRIBE.VESPER: 
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
				{
					// For Vesper, a ready quest checks the level of entry MAX_RECEPT_INDEX + 251.
					// Any other state checks the entry at MAX_RECEPT_INDEX itself.
					isRet = (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 251));
				}
				else
				{
					isRet = (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX]));
				}
				if (0 == currQuestingStartIndex)
				{
					currQuestingStartIndex		= S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType			= S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				break;
			case (int)PrototypeInfo.TRIBE.MAGICIAN: 
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
				{
					// For Magician, a ready quest checks the level of entry MAX_RECEPT_INDEX +
					// 501. Any other state checks the entry at MAX_RECEPT_INDEX itself.
					isRet = (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 501));
				}
				else
				{
					isRet = (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel >= S03_DATA_OBJECT.Instance.GET_LEVEL_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX]));
				}
				if (0 == currQuestingStartIndex)
				{
					currQuestingStartIndex		= S03_DATA_OBJECT.Instance.GET_INDEX_WITH_QUEST_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0], S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_MAX_RECEPT_INDEX] + 1);
					currQuestingType			= S03_DATA_OBJECT.Instance.GET_TYPE_WITH_QUEST_DATA(currQuestingStartIndex);
				}
				break;
		}
		// Stays false for any tribe not listed above. The cached quest index is also left
		// untouched in that case.
		return isRet;
	}

	/// <summary>
	/// 진행 대상이 틀려졌는지.
	/// </summary>
	/// <param name="questIndex">Quest index.</param>
	private bool getProcessTargetExist(int questIndex)
	{
		// True only when the process NPC number is positive. Zero or a negative number means the
		// quest has no process target.
		return 0 >= S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA(questIndex) ? false : true;
	}
	
	/// <summary>
	/// Sets the name of the detaile quest.
	/// </summary>
	/// <param name="processingState">Processing state.</param>
	private void setDetaileQuestInfo(bool processingState)
	{
		// Index zero is not rejected here. Only a negative index returns early.
		if (currQuestingStartIndex < 0)
		{
			return;
		}

		string	tNameMessageText	= string.Empty;
		// 퀘스트 완료가 안되어 있을 경우.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_STATE] == (int)AVATAR_QUEST_STATE.QUEST_STATE_READY)
		{
			// 수락 버튼 ON
			setActivateAcceptingBtn(true);
			// 완료 버튼 OFF
			setActivateCompleteBtn(false);
			
			// 선제대사 출력.
			for (int i = 0; i < NPCDescriptionLabel.Length; i++)
			{
				// Speech lines are numbered from 1, so label i shows line i + 1.
				setQuestDescLabel(i, S03_DATA_OBJECT.Instance.GET_START_SPEECH_WITH_QUEST_DATA(currQuestingStartIndex, (i + 1)));
			}

			// 퀘스트 시작 NPC 이름 출력.
			tNameMessageText = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA(S03_DATA_OBJECT.Instance.GET_START_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex));
			setQuestNPCNameLabel(tNameMessageText);
		}
		else
		{
			// 수락 버튼 OFF
			setActivateAcceptingBtn(false);

			bool tReturnValue = getCompleteConditionCurrQuest(currQuestingType);
			// 진행중인 퀘스트의 완료가 가능하지 않을 경우 처리중 대사 출력.
			if (tReturnValue == false)
			{
				// Every time the details are opened for an unfinished quest, a progress request is
				// sent to the server. The reply comes back through UpdateData.
				S02_NETWORK_OBJECT.Instance.T_QUEST((int)IQI_ENUM.QUEST_NET_EVENT_TYPE.QUEST_NET_EVENT_INFO);
				
				// 진행충 대사 출력.
				for (int i = 0; i < NPCDescriptionLabel.Length; i++)
				{
					setQuestDescLabel(i, S03_DATA_OBJECT.Instance.GET_PROCESS_SPEECH_WITH_QUEST_DATA(currQuestingStartIndex, (i + 1)));
				}

				
				// 퀘스트 중일때 NPC 이름 출력.
				tNameMessageText = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA(S03_DATA_OBJECT.Instance.GET_PROCESS_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex));
				setQuestNPCNameLabel(tNameMessageText);
			}
			// 완료 가능일 경우 결과 대사 출력.
			else
			{
				// 완료 버튼 ON
				setActivateCompleteBtn(true);
				
				// 결과환 대사 출력.
				for (int i = 0; i < NPCDescriptionLabel.Length; i ++)
				{
					setQuestDescLabel(i, S03_DATA_OBJECT.Instance.GET_SUCCESS_SPEECH_WITH_QUEST_DATA(currQuestingStartIndex, (i + 1)));
				}
				// 퀘맨드 중일때 NPC 이름 출력.
				tNameMessageText = S03_DATA_OBJECT.Instance.GET_NAME_WITH_NPC_DATA(S03_DATA_OBJECT.Instance.GET_END_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex));
				setQuestNPCNameLabel(tNameMessageText);
			}
		}

		if (null != UIInGame.Instance && null != UIInGame.Instance.UIActorInfo)
		{
			// The NPC picker always receives the start NPC's tribe, even when the label shows the
			// process or end NPC's name.
			UIInGame.Instance.UIActorInfo.SetActive_PICK_QuestNPCActor(S03_DATA_OBJECT.Instance.GET_TRIBE_WITH_NPC_DATA(S03_DATA_OBJECT.Instance.GET_START_NPC_NUMBER_WITH_QUEST_DATA(currQuestingStartIndex)), tNameMessageText, destinationPos);
		}
	}
	
	/// <summary>
	/// Gets the complete condition curr quest.
	/// </summary>
	/// <returns><c>true</c>면 완료 가능, <c>false</c>면 완료 불가능.</returns>
	/// <param name="questType">Quest type.</param>
	private bool getCompleteConditionCurrQuest(int questType)
	{
		// Stays false for inventory scans that find no match, including an empty inventory.
		bool	tQuestCompleteCondition = false;
		
		switch (questType)
		{
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_01:
				// 몬스터를 정해진 마리 수 만큼 처치하면 완료.
				if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_SUCCESS_CONDITION_VALUE] == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{
					tQuestCompleteCondition = true;
				}
				else
				{
					tQuestCompleteCondition = false;
				}
				break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_02:
				// 특정 앱터의 특정 아이템을 아바타 인벤토리에 보유하고 있으면 완료.
				for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i ++)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
					{
						continue;
					}
					// One matching inventory slot is enough. The item quantity in that slot is
					// never read.
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA(currQuestingStartIndex))
					{
						tQuestCompleteCondition	= true;
						break;
					}
				}
				break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_03:
				for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i ++)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
					{
						continue;
					}
					// The item to deliver must be in the inventory, as for type 04.
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex))
					{
						tQuestCompleteCondition	= true;
						break;
					}
				}
				break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_04:
				for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i ++)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
					{
						continue;
					}
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex))
					{
						tQuestCompleteCondition	= true;
						break;
					}
				}
				break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_05:
				if ( S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mQuestInfo[(int)AVATAR_QUEST_STATE.QUEST_SUCCESS_CONDITION_VALUE] == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA( currQuestingStartIndex ) )
				{
					tQuestCompleteCondition = true;
				}
				else
				{
					tQuestCompleteCondition = false;
				}
				break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_06:
				bool mQuestCondition1	= false;
				bool mQuestCondition2	= false;
				for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i ++)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
					{
						continue;
					}
					// The comparison here is "not equal", unlike the SOLUTION_2 scan below, which
					// uses "equal".
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex != S03_DATA_OBJECT.Instance.GET_SOLUTION_1_WITH_QUEST_DATA(currQuestingStartIndex))
					{
						mQuestCondition1	= true;
						break;
					}
				}
				for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo.Length; i ++)
				{
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex <= 0)
					{
						continue;
					}
					if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[i].mIndex == S03_DATA_OBJECT.Instance.GET_SOLUTION_2_WITH_QUEST_DATA(currQuestingStartIndex))
					{
						mQuestCondition2	= true;
						break;
					}
				}
				// Type 06 is complete only when both inventory scans succeed. Each scan skips
				// slots whose item index is zero or negative.
				tQuestCompleteCondition = (mQuestCondition1 && mQuestCondition2);
				break;
			case (int)IQI_ENUM.QUEST_TYPE.QUEST_TYPE_07:
				// Type 07 counts as completable as soon as it is taken, so its detail view goes
				// straight to the success dialogue and shows the complete button.
				tQuestCompleteCondition = true;
				break;
		}
		// Returns false for any quest type outside the seven handled cases, so an unknown type
		// never counts as completable.
		return tQuestCompleteCondition;
	}

	/// <summary>
	/// Sets the quest description label.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="message">Message.</param>
	private void setQuestDescLabel(int index, string message)
	{
		// Guards against missing label references. It does not guard against an index outside the
		// array.
		if (null != NPCDescriptionLabel && null != NPCDescriptionLabel[index])
		{
			// 타이틀.
			UtilitySetting.SET_LABEL(NPCDescriptionLabel[index], message, Color.white);
		}
	}
	
	/// <summary>
	/// Sets the quest NPC name label.
	/// </summary>
	/// <param name="name">Name.</param>
	private void setQuestNPCNameLabel(string name)
	{
		if (null != NPCNameLabel)
		{
			// 타이틀.
			UtilitySetting.SET_LABEL(NPCNameLabel, name, Color.white);
		}
	}

	/// <summary>
	/// 퀘스트 Shortcut 
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setShortcutQuestInfo(bool isActive)
	{
		if (null != ShortcutInfoRoot)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, ShortcutInfoRoot.gameObject);
		}
	}

	/// <summary>
	/// 퀘스트 디테일 활성화
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActiveDetaileInfo(bool isActive)
	{
		if (null != SpeechInfoRoot)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SpeechInfoRoot.gameObject);
		}
	}

	/// <summary>
	/// Sets the description label.
	/// </summary>
	/// <param name="message">Message.</param>
	private void setDescLabel(string message)
	{
		if (null != DescriptionLabel)
		{
			// 타이틀.
			UtilitySetting.SET_LABEL(DescriptionLabel, message, Color.white);
		}
	}

	/// <summary>
	/// Sets the title label.
	/// </summary>
	/// <param name="message">Message.</param>
	private void setTitleLabel(string message)
	{
		if (null != TitleLabel)
		{
			// 타이틀.
			UtilitySetting.SET_LABEL(TitleLabel, message, Color.white);
		}
	}

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	private void initialize()
	{
		// 타이틀.
		setTitleLabel(string.Empty);
		// 진행 내용.
		setDescLabel(string.Empty);
	}

	/// <summary>
	/// Sets the active.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActive(bool isActive)
	{
	}

	/// <summary>
	/// Sets the activate accepting button.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActivateAcceptingBtn(bool isActive)
	{
		if (null != AcceptingBtnObj)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, AcceptingBtnObj.gameObject);
		}
	}

	/// <summary>
	/// Sets the activate complete button.
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	private void setActivateCompleteBtn(bool isActive)
	{
		if (null != CompleteBtnObj)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, CompleteBtnObj.gameObject);
		}
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	private void reset()
	{
		// Clears only the view and auto-move state. The cached quest index, type and step are
		// kept.
		destinationPos					= Vector3.zero;
		setActivateAcceptingBtn(false);
		setActivateCompleteBtn(false);
		setActiveDetaileInfo(false);
		S01_GLOBAL_OBJECT.Instance.IsCurrQuestPurpose = false;
	}
#endregion
}
