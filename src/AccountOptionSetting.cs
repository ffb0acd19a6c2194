/*
 * Fills an account options panel with localized titles and current values, and handles its button
 * clicks. Titles come from the message table and are drawn in white. Values are drawn in yellow:
 * the character name is read from the current avatar entry, and the other values are literals
 * passed to the setters. InitializeContents fills every label and then lets the base class hide
 * the panel. Reset runs each time the base SetActiveContents shows the panel, and it fills the
 * labels again so the name follows avatar changes.
 */
using UnityEngine;

public class AccountOptionSetting : UIObjContents
{
	/// <summary>
	/// 캐릭터 정보 이름
	/// 전투국 정보 이름
	/// 계정 정보 이름
	/// 버전정보 이름
	/// 쿠폰 입력 버튼 이름
	/// </summary>
	public UILabel CharacterNameLabel;
	public UILabel UserMemeberNumberLabel;
	public UILabel UserAccountLabel;
	public UILabel VersionInfoLabel;
	public UILabel CupponInputBTNLabel;


	/// <summary>
	/// 캐릭터 정보 이름 값
	/// 전투국 정보 이름 값
	/// 계정 정보 이름 값
	/// 버전정보 이름 값
	/// </summary>
	public UILabel CharacterNameValueLabel;
	public UILabel UserMemeberNumberValueLabel;
	public UILabel UserAccountValueLabel;
	public UILabel VersionInfoValueLabel;

	/// <summary>
	/// 쿠폰 추가시 입력 필드 값
	/// </summary>
	public UIInput CupponInput;
	public UILabel CupponInputLabel;
	public UILabel QuestionBtnLabel;
	public UILabel LogOutBtnLabel;

	public void OnClickQuestionRequest()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)eOPTION_SFX_SND.BTN_01);
	}

	public void OnClickLogout()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND((int)eOPTION_SFX_SND.BTN_01);
	}

	/// <summary>
	/// Only writes the current text of CupponInputLabel to the Unity log; nothing is sent or
	/// validated here.
	/// </summary>
	public void OnClickCupponInputConfirm()
	{
		Debug.Log("!!!!!" + this.CupponInputLabel.text);
	}

	public override void InitializeContents()
	{
		// Labels are filled before base.InitializeContents runs because the base call hides this
		// object, so the data is ready by the first show.
		this.initialize();
		base.InitializeContents();
	}
	public override void Reset(int type = 0)
	{
		this.reset();
		// base.Reset in UIObjContents has an empty body, so the refresh done by reset() is the
		// whole effect; the type argument is not used.
		base.Reset();
	}

	/// <summary>
	/// Each setter checks its label for null first, so a label left unassigned in the Inspector is
	/// skipped instead of throwing.
	/// </summary>
	private void initialize()
	{
		this.setCharacterNameDataLabel();
		this.setUserMemberNumberDataLabel();
		this.setUserAccountDataLabel();
		this.setVerSionInfoLabel("Ver.1.0a14135911");
		this.setCupponInputBtnLabel();
		this.setQuestionBtnLabel();
		this.setLogOutBtnLabel();
	}

	private void setCupponInputBtnLabel()
	{
		if(null != this.CupponInputBTNLabel)
			UtilitySetting.SET_LABEL(this.CupponInputBTNLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eGLOBAL_MESSAGE.CUPPOINPUTBTN), Color.white);
	}

	private void setVerSionInfoLabel(string versionInfo)
	{
		if(null != this.VersionInfoLabel)
			UtilitySetting.SET_LABEL(this.VersionInfoLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eGLOBAL_MESSAGE.VERSION_INFO), Color.white);

		if(null != this.VersionInfoValueLabel)
			UtilitySetting.SET_LABEL(this.VersionInfoValueLabel, versionInfo, Color.yellow);
	}
	private void setCharacterNameDataLabel()
	{
		if(null != this.CharacterNameLabel)
			UtilitySetting.SET_LABEL(this.CharacterNameLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eGLOBAL_MESSAGE.CHARACTER_NAME), Color.white);

		if(null != this.CharacterNameValueLabel)
			UtilitySetting.SET_LABEL(this.CharacterNameValueLabel, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName, Color.yellow);
	}

	private void setUserMemberNumberDataLabel()
	{
		if(null != this.UserMemeberNumberLabel)
			UtilitySetting.SET_LABEL(this.UserMemeberNumberLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eGLOBAL_MESSAGE.MEMBER_NUMBER), Color.white);

		if(null != this.UserMemeberNumberValueLabel)
			UtilitySetting.SET_LABEL(this.UserMemeberNumberValueLabel, "123456789ABCDEFGhi", Color.yellow);
	}

	private void setUserAccountDataLabel()
	{
		if(null != this.UserAccountLabel)
			UtilitySetting.SET_LABEL(this.UserAccountLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eGLOBAL_MESSAGE.ACCOUNT), Color.white);

		if(null != this.UserAccountValueLabel)
			UtilitySetting.SET_LABEL(this.UserAccountValueLabel, "GOOGLE", Color.yellow);
	}
	private void setQuestionBtnLabel()
	{
		if(null != this.QuestionBtnLabel)
			UtilitySetting.SET_LABEL(this.QuestionBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eGLOBAL_MESSAGE.QUESTION), Color.white);
	}
	private void setLogOutBtnLabel()
	{
		if(null != this.LogOutBtnLabel)
			UtilitySetting.SET_LABEL(this.LogOutBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE((int)eGLOBAL_MESSAGE.LOG_OUT), Color.white);
	}

	private void reset()
	{
		this.initialize();
	}
}
