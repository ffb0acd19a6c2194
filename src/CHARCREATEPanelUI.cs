/*
 * Drives a multi-step character-creation panel: choosing a tribe, customizing a character,
 * previewing it, then sending a create request. The step number lives in currCreateStep, and
 * changeStep is the single path that updates the step label and runs actStep. actStep toggles the
 * sub-panels (SelectTribe, SelectedTribeInfo, CharCustomizing, CharPreview, CharCreateNickName)
 * for the new step. doConfirm and doBack move between steps and switch the main camera between its
 * normal and create views. The confirm path validates the nickname, then calls CreateAvatar to
 * send the request. R_CREATE_AVATAR_OK handles the server's reply, storing the new avatar or
 * posting an error message.
 */
using System;
using System.Collections;
using UnityEngine;

public class CHARCREATEPanelUI : UIObj {

	public TribeSelect SelectTribe;
	public TribeInfo SelectedTribeInfo;
	public CharCustomizing CharCustomizing;
	public CharPreview CharPreview;
	public UILabel CurrStepNameLabel;
	public UILabel ConfirmBtnLabel;
	public GameObject ConfirmBtn;
	public BoxCollider ConfirmBtnCollider;
	public GameObject BgSprObj;
	public CharNickName CharCreateNickName;


	private int currCreateStep;		// 0 : jupa or manna
									// 1 : sel manna or jupa
									// 2 : character customizing
									// 3 : character open _ only look
	private int prevCreateStep;		


	/// <summary>
	/// Copied from SelectTribe.CurrSelectTribeIndex when steps 1, 2 or 3 are entered; the step-2
	/// confirm sends this stored value rather than re-reading SelectTribe.
	/// </summary>
	private int selectedTribeIndex;

	/// <summary>
	/// Looked up on the main camera in Initialize, so it is null if that camera has no
	/// CharacterCreate_Camera component.
	/// </summary>
	private CharacterCreate_Camera CharacterCam;

	public void ChangeStep(int nextStep) {
		this.changeStep(nextStep);
	}


	public void OnClickBackBtn() {
		this.doBack();
	}

	public void OnClickConfirm() {
		this.doConfirm();
	}


	/// <summary>
	/// The tribe and gender indexes arrive 0-based and are sent 1-based, while hair, face and
	/// weapon are sent unchanged.
	/// </summary>
	public void CreateAvatar(int avatarTribeIndex, int avatarGenderIndex, int avatarHairIndex, int avatarFaceIndex, int avatarWeaponIndex, string avatarNickName) {

		// Picks the first slot whose avatar name is empty. If every slot is named, this stays -1
		// and slot 0 is sent.
		int selectTargetSlotNum = -1;
		for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length;++i) {
			if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length <= 0) {
				selectTargetSlotNum = i;
				break;
			}
		}


		// The confirm collider stays disabled until R_CREATE_AVATAR_OK re-enables it, so further
		// confirm clicks are ignored while a request is pending.
		this.setActiveBtnCollider(false);
		// Slots go out 1-based: an empty slot at index 2 is sent as 3.
		S02_NETWORK_OBJECT.Instance.T_CREATE_AVATAR(selectTargetSlotNum+1, avatarNickName, avatarTribeIndex+1, avatarGenderIndex+1, avatarHairIndex, avatarFaceIndex, avatarWeaponIndex);
	}

	public void SetCurrSelectWeaponDesc(int selectWeaponIndex) {
		if (null != this.CharCustomizing) { this.CharCustomizing.SetCurrSelectWeaponDesc(selectWeaponIndex); }
	}

	/// <summary>
	/// slotNumber is 1-based, matching what CreateAvatar sent. A reply of 3 writes index 2 of
	/// mG_AVATAR_INFO.
	/// </summary>
	public void R_CREATE_AVATAR_OK(int resultIndex, int slotNumber, G_AVATAR_INFO avatarInfo) {
		COMMONPanelUI commonUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();

		// Re-enabled for every result, so after any error the user can confirm again.
		this.setActiveBtnCollider(true);

		switch (resultIndex) {
		case (int)UtilitySetting.E_CREATE_OR_DEL_AVATAR_TYPE.CREATE_OK:
			//reset
			if (null != this.CharPreview) { this.CharPreview.ClearCharacterModel(); }
			if (null != this.CharCustomizing) { this.CharCustomizing.Reset(0);}

			S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[slotNumber-1].Assign(avatarInfo);
			// Remembers the 1-based slot of the new avatar under the mAVATAR_SLOT key before
			// switching to character select.
			UnityEngine.PlayerPrefs.SetInt("mAVATAR_SLOT", slotNumber);
			TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT);
			break;
		case (int)UtilitySetting.E_CREATE_OR_DEL_AVATAR_TYPE.CREATE_ERROR_EXIST:
			if (null != commonUI) {
				commonUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(91), Color.red);
			}
			break;
		case (int)UtilitySetting.E_CREATE_OR_DEL_AVATAR_TYPE.CREATE_ERROR_DATA:
			if (null != commonUI) {
				commonUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(92), Color.red);
			}
			break;
		case (int)UtilitySetting.E_CREATE_OR_DEL_AVATAR_TYPE.CREATE_ERROR_DUP_NAME:
			if (null != commonUI) {
				commonUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(93), Color.red);
			}
			break;
		case (int)UtilitySetting.E_CREATE_OR_DEL_AVATAR_TYPE.CREATE_ERROR_NOT_ID_TABLE:
		// Any unlisted result code shares the CREATE_ERROR_NOT_ID_TABLE message.
		default:
			if (null != commonUI) {
				commonUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(12), Color.red);
			}
			break;
		}
	}


	public override void Initialize(int depth) {
		this.CharacterCam = Camera.main.transform.GetComponent<CharacterCreate_Camera>();
		
		this.setData(UtilitySetting.E_SCENE_TYPE.TITLE, this.gameObject);
		// reset sets currCreateStep to -1, so the first changeStep to STEP0 in ActivateUI is not
		// skipped by the same-step guard.
		this.reset();
		base.Initialize(depth);
	}

	public override void DeInitialize() {
		base.DeInitialize();
	}

	public override void ActivateUI() {
		this.setactivate(true);
		this.changeStep((int)UtilitySetting.E_CREATE_STEP.STEP0);
		this.CharacterCam.CameraCreateToNormal();
		base.ActivateUI();
		// Runs after changeStep, so the tribe button's handler acts on a panel already showing
		// step 0.
		this.SelectTribe.OnClickJUNGPABtn();	// 생성화면 켜질 때, default는 정파부터 시작.
	}

	public override void DeActivateUI() {
		base.DeActivateUI();
		this.setactivate(false);
	}


	private void changeStep(int nextStep) {
		// Asking for the current step does nothing: labels and panels are not refreshed.
		if (this.currCreateStep == nextStep) {
			return;
		}

		this.prevCreateStep = this.currCreateStep;
		this.currCreateStep = nextStep;

		this.setCurrStepNameLabel(this.currCreateStep);
		this.actStep(this.currCreateStep);
	}

	private void actStep(int currStep) {
		switch (currStep) {
		case (int)UtilitySetting.E_CREATE_STEP.STEP0:
			// Stops a pending delayed reveal from step 2, so going back within 0.4 seconds cannot
			// reopen the customizing panel over step 0.
			this.StopCoroutine("testUIOpen");
			if (null != this.SelectTribe) { this.SelectTribe.SetActive(true); }
			if (null != this.SelectedTribeInfo) { this.SelectedTribeInfo.SetActive(true); this.SelectedTribeInfo.SetSelectTribeInfo(this.selectedTribeIndex); }
			if (null != this.CharCustomizing) { this.CharCustomizing.SetActive(false); }
			if (null != this.CharPreview) { this.CharPreview.SetActive(false); }
			if (null != this.CharCreateNickName) { this.CharCreateNickName.SetActive(false); }

			this.setActiveBgSprObj(true);
			this.setActiveConfirmBtn(true);
			break;
		case (int)UtilitySetting.E_CREATE_STEP.STEP1:
			if (null != this.SelectTribe) {
				this.selectedTribeIndex = SelectTribe.CurrSelectTribeIndex;
				this.SelectTribe.SetActive(false);
			}
			if (null != this.SelectedTribeInfo) { this.SelectedTribeInfo.SetSelectTribeInfo(this.selectedTribeIndex); this.SelectedTribeInfo.SetActive(true); }
			if (null != this.CharCustomizing) { this.CharCustomizing.Reset(0); this.CharCustomizing.SetActive(false); }
			if (null != this.CharPreview) { this.CharPreview.SetActive(false); }
			if (null != this.CharCreateNickName) { this.CharCreateNickName.SetActive(false); }

			this.setActiveBgSprObj(true);
			this.setActiveConfirmBtn(true);
			break;
		case (int)UtilitySetting.E_CREATE_STEP.STEP2:
			// CharCustomizing is only shown after the 0.4 second wait in testUIOpen. This case
			// just hides the other panels and loads presets for the stored tribe.
			this.StartCoroutine("testUIOpen");

			if (null != this.SelectTribe) {
				this.selectedTribeIndex = SelectTribe.CurrSelectTribeIndex;
				this.SelectTribe.SetActive(false);
			}
			if (null != this.SelectedTribeInfo) { this.SelectedTribeInfo.SetActive(false); }
			if (null != this.CharCustomizing) {
				this.CharCustomizing.SetCurrTribeCharPresets(this.selectedTribeIndex, 0);
			}
			if (null != this.CharPreview) { this.CharPreview.ClearCharacterModel(); this.CharPreview.SetActive(false); }
			if (null != this.CharCreateNickName) { this.CharCreateNickName.SetActive(false); }

			this.setActiveBgSprObj(false);
			break; 
		case (int)UtilitySetting.E_CREATE_STEP.STEP3:
			// A value of -1 is passed to the preview when CharCustomizing is null.
			int selectedAvatarGenderIndex = -1;
			int selectedAvatarHairIndex = -1;
			int selectedAvatarFaceIndex = -1;
			int selectedAvatarWeaponIndex = -1;

			if (null != this.SelectTribe) {
				this.selectedTribeIndex = SelectTribe.CurrSelectTribeIndex;
				this.SelectTribe.SetActive(false);
			}
			if (null != this.SelectedTribeInfo) { this.SelectedTribeInfo.SetActive(false); }

			if (null != this.CharCustomizing) {
				// The preset choices are captured before CharCustomizing.Reset(1), so the preview
				// gets the values as they were when this step began.
				selectedAvatarGenderIndex = this.CharCustomizing.CharPreset.CurrSelectGenderIndex;
				selectedAvatarHairIndex = this.CharCustomizing.CharPreset.CurrSelectHairIndex;
				selectedAvatarFaceIndex = this.CharCustomizing.CharPreset.CurrSelectFaceIndex;
				selectedAvatarWeaponIndex = this.CharCustomizing.CharPreset.CurrSelectWeaponIndex;

				this.CharCustomizing.Reset(1);
				this.CharCustomizing.SetActive(false);
			}
			if (null != this.CharPreview) { this.CharPreview.SetChacterData(this.selectedTribeIndex, selectedAvatarGenderIndex, selectedAvatarHairIndex, selectedAvatarFaceIndex, selectedAvatarWeaponIndex); this.CharPreview.SetActive(true); }
			if (null != this.CharCreateNickName) { this.CharCreateNickName.SetActive(false); }


			this.setActiveBgSprObj(false);
			this.setActiveConfirmBtn(false);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Started by name in step 2 and stopped by name in step 0. Unlike the other panels,
	/// CharCreateNickName is used here without a null check.
	/// </summary>
	IEnumerator testUIOpen() {
		yield return new WaitForSeconds(0.4f);

		if (null != this.SelectTribe) { this.SelectTribe.SetActive(false); }
		if (null != this.SelectedTribeInfo) { this.SelectedTribeInfo.SetActive(false); }
		if (null != this.CharCustomizing) {
			this.CharCustomizing.SetActive(true);
		}
		if (null != this.CharPreview) { this.CharPreview.SetActive(false); }
		this.CharCreateNickName.SetActive(false);


	}


	private void doConfirm() {
		switch (this.currCreateStep) {
		case (int)UtilitySetting.E_CREATE_STEP.STEP0:
			if (null == this.SelectTribe) {
				return;
			}
			// A negative index means no tribe is chosen. An error message is shown and the step
			// does not change.
			if (this.SelectTribe.CurrSelectTribeIndex < 0) {
				COMMONPanelUI commonUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
				if (null != commonUI) {
					commonUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(52), Color.red);
				}
				return;
			}
			
			// Presets are set to the Man gender for the chosen tribe before step 2 is entered, so
			// customizing opens on that preset.
			this.CharCustomizing.CharPreset.SetPresets(this.SelectTribe.CurrSelectTribeIndex, (int)UtilitySetting.E_ChacaterGender_Type.Man);			// 생성시 초기 화면설정
			this.ChangeStep(2);
			this.CharacterCam.CameraNormalToCreate();
			break;
		case (int)UtilitySetting.E_CREATE_STEP.STEP1:
			this.ChangeStep(2);
			break;
		case (int)UtilitySetting.E_CREATE_STEP.STEP2:

			// The check reads the label text, while the nickname validated and sent below comes
			// from InputUserNickName.value.
			if (null != CharCustomizing && CharCustomizing.UserInputNickNameLabel.text.Length <= 0) {
				COMMONPanelUI commonUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();
				if (null != commonUI) {
					commonUI.SetLabelText(S03_DATA_OBJECT.Instance.GET_MESSAGE(84), Color.red);
				}
				return;
			}

		
			// Only a nickname that passes checkNickName sends a request. On failure checkNickName
			// has already posted the error.
			if(this.checkNickName(this.CharCustomizing.InputUserNickName.value)){
				// CreateAvatar is called on the CHARCREATE panel found through UIController, not
				// directly on this instance.
				CHARCREATEPanelUI charCreateUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "CHARCREATE").CurrSceneUIObj.GetComponent<CHARCREATEPanelUI>();
				if (null != charCreateUI) {
					charCreateUI.CreateAvatar(selectedTribeIndex, this.CharCustomizing.CharPreset.CurrSelectGenderIndex, this.CharCustomizing.CharPreset.CurrSelectHairIndex, this.CharCustomizing.CharPreset.CurrSelectFaceIndex, this.CharCustomizing.CharPreset.CurrSelectWeaponIndex, this.CharCustomizing.InputUserNickName.value);
				}
			}

			break;
		case (int)UtilitySetting.E_CREATE_STEP.STEP3:
			break;
		default:
			break;
		}
	}

	private void doBack() {
		// This covers step 0 and also -1 before activation. The panel is left for character select
		// if any slot holds a named avatar, otherwise for the title screen.
		if (currCreateStep <= 0) {
			if (null != this.SelectTribe) {
				this.SelectTribe.Reset();
			}

			bool finalCheck = false;
			for (int i = 0; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO.Length; ++i ) {
				if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[i].mAvatarName.Length > 0) {
					finalCheck = true;
					break;
				}
			}

			if (null != TitleController.Instance) {
				if (finalCheck) {
					TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.CHAR_SELECT);
					this.CharacterCam.CameraNormalToCreate();
				} else {
					TitleController.Instance.ChangeTitleStep(UtilitySetting.E_TITLESCENE_UI_TYPE.TITLE);
				}
			}
		} else if (currCreateStep == (int)UtilitySetting.E_CREATE_STEP.STEP2) { 
			this.changeStep((int)UtilitySetting.E_CREATE_STEP.STEP0);	// 커스터마이징에서 뒤로가면 종파선택화면 step0 으로 가야함.
			this.CharacterCam.CameraCreateToNormal();
		} else {
			// Steps 1 and 3 go back one step: 3 goes to 2 and 1 goes to 0.
			this.changeStep(currCreateStep - 1);
		}
	}

	/// <summary>
	/// Returns 0 if the name is too short, 1 if too long, and 2 if it fits. Lengths are counted in
	/// bytes of the default encoding, not in characters. The minimum is 4 bytes when
	/// isContainHangul is true and 3 otherwise; the maximum is 12 either way. With one byte per
	/// ASCII letter, "ab" is 2 bytes and returns 0.
	/// </summary>
	private int checkLength(string nickName) {
		Byte[] byteArray = System.Text.Encoding.Default.GetBytes(nickName);
		if (this.isContainHangul(nickName)) {
			if (byteArray.Length < 4) {
				return 0;
			} else if (byteArray.Length > 12) {
				return 1;
			}
		} else {
			if (byteArray.Length < 3) {
				return 0;
			} else if (byteArray.Length > 12) {
				return 1;
			}
		}

		return 2;
	}

	private bool checkingSpecialText(string txt)
	{
		// A character class: one occurrence of any listed symbol or a space is enough to match. "a
		// b" matches because of the space.
		string regExp = "[~!@\\#$%^&*\\()\\=+|\\\\/:;?\"<>' ]"; //특수문자 & 공백
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(regExp);
		return regex.IsMatch(txt);
	}
	private bool isContainHangul(string id)	// 아디에 한글포함되었는지 체크
	{
		Char[] charArray = id.ToCharArray();		// 매개변수로부터 받은 id를 char형 배열 형태로 변환
		
		foreach (Char ch in charArray)
		{			
			// UnicodeCategory.OtherLetter also covers other scripts, such as CJK ideographs and
			// kana, so any of them triggers the Hangul length rule.
			if (Char.GetUnicodeCategory(ch) == System.Globalization.UnicodeCategory.OtherLetter)	// OtherLetter의 경우 Global cultures에 적용되는 언어기때문에, 한글을 의미함.
			{
				return true;
			}		
		}
		return false;
	}

	/// <summary>
	/// The checks run in order: length, then special characters, then the bad-language list. Each
	/// failure posts its own message and returns false; true only comes when all three pass.
	/// </summary>
	private bool checkNickName(string userInputNickName) {
		bool passCheck = false;

		int lengthCheck = this.checkLength(userInputNickName);
		COMMONPanelUI commonUI = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.TITLE, "COMMON").CurrSceneUIObj.GetComponent<COMMONPanelUI>();

		string msg = string.Empty;
		switch (lengthCheck) {
		case 0:
			msg = S03_DATA_OBJECT.Instance.GET_MESSAGE(109);
			if (null != commonUI) {
				commonUI.SetLabelText(msg, Color.red);
			}
			passCheck = false;
			break;

		case 1:
			msg = S03_DATA_OBJECT.Instance.GET_MESSAGE(110);
			if (null != commonUI) {
				commonUI.SetLabelText(msg, Color.red);
			}
			passCheck = false;
			break;

		case 2:
			// checkingSpecialText returns true when a forbidden character is found, so the
			// negation takes the passing branch.
			if (!this.checkingSpecialText(userInputNickName)) {
				if (S03_DATA_OBJECT.Instance.CheckBadLANGUAGE(userInputNickName)) {
					msg = S03_DATA_OBJECT.Instance.GET_MESSAGE(91);
					if (null != commonUI) {
						commonUI.SetLabelText(msg, Color.red);
					}
					passCheck = false;
				} else {
					passCheck = true;
				}
			} else {
				msg = S03_DATA_OBJECT.Instance.GET_MESSAGE(108);
				if (null != commonUI) {
					commonUI.SetLabelText(msg, Color.red);
				}
				passCheck = false;
			}
			break;

		// checkLength only returns 0, 1 or 2, so this branch handles any other value.
		default:
			msg = S03_DATA_OBJECT.Instance.GET_MESSAGE(110);
			if (null != commonUI) {
				commonUI.SetLabelText(msg, Color.red);
			}
			passCheck = false;
			break;
		}

		return passCheck;
	}


	#region ------------------------------ UI Setting ------------------------------ 
	private void setCurrStepNameLabel(int currStep) {
		string msgStr = string.Empty;

		switch (currStep) {
		case (int)UtilitySetting.E_CREATE_STEP.STEP0:
		// Steps 0 and 1 share one label, and unknown steps fall back to the same text.
		case (int)UtilitySetting.E_CREATE_STEP.STEP1:
			msgStr = S03_DATA_OBJECT.Instance.GET_MESSAGE(294);
			break;
		case (int)UtilitySetting.E_CREATE_STEP.STEP2:
			msgStr = S03_DATA_OBJECT.Instance.GET_MESSAGE(295);
			break;
		case (int)UtilitySetting.E_CREATE_STEP.STEP3:
			msgStr = S03_DATA_OBJECT.Instance.GET_MESSAGE(79);
			break;
		default:
			msgStr = S03_DATA_OBJECT.Instance.GET_MESSAGE(294);
			break;
		}
		if (null != this.CurrStepNameLabel) {
			UtilitySetting.SET_LABEL(this.CurrStepNameLabel, msgStr, Color.white);
		}
	}

	private void setConfirmBtnLabel() {
		if (null != this.ConfirmBtnLabel) {
			UtilitySetting.SET_LABEL(this.ConfirmBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(86), Color.white);
		}
	}

	private void setActiveConfirmBtn(bool isactive) {
		if (null != this.ConfirmBtn) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isactive, this.ConfirmBtn);
		}
	}

	/// <summary>
	/// This toggles only the collider. The button stays visible but stops taking clicks.
	/// </summary>
	private void setActiveBtnCollider(bool isActive) {
		if(null != this.ConfirmBtnCollider) {
			UtilitySetting.SET_ENABLE_BOXCOLLIDER(isActive, this.ConfirmBtnCollider);
		}
	}

	private void setActiveBgSprObj(bool isActive) {
		isActive = false; // 배경 투시 방식 변경으로 잠시 잠금. 필요 시 스프라이트 세팅 필요.
		if (null != this.BgSprObj) {
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.BgSprObj);
		}
		  
	}



	#endregion
	#region ------------------------------ Initialize ------------------------------ 
	private void reset() {
		// -1 matches no step, so the next changeStep always runs; doBack treats -1 like step 0.
		this.currCreateStep = -1;
		this.prevCreateStep = -1;

		this.setCurrStepNameLabel((int)UtilitySetting.E_CREATE_STEP.STEP0);
		this.setConfirmBtnLabel();

		if (null != this.SelectTribe) { this.SelectTribe.Initialize(); }
		if (null != this.SelectedTribeInfo) { this.SelectedTribeInfo.Initialize(); }
		if (null != this.CharCustomizing) { this.CharCustomizing.Initialize(); }
		if (null != this.CharPreview) { this.CharPreview.Intialize(); }

		this.setActiveBgSprObj(true);
		this.setActiveConfirmBtn(true);
		this.setActiveBtnCollider(true);
		// The panel starts inactive until ActivateUI is called.
		this.setactivate(false);
	}

	#endregion
}
