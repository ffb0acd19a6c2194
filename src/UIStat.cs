/*
 * Runs the character stat panel. It shows captions and the current avatar's stats, lets the player
 * stage points across four stats before saving, and previews how derived values would change.
 * tempInfo is set from the global avatar record at CURR_AVATAR_INDEX and receives the staged
 * points, while the global record is read as the baseline. Each derived value is computed for both
 * through S03_DATA_OBJECT, and the difference goes to a green preview label. Saving sends the four
 * stat differences through S02_NETWORK_OBJECT and disables the save collider until UpDataStatData
 * or Reset turns it back on.
 */
using UnityEngine;

// 캐릭터 능력치.
public class UIStat : UIObjContents
{
	private readonly Color32 previewColor = new(86, 255, 126, 255); // 증가량 표시 라벨 초록색 표시

	#region Label
	public UILabel LBStatDivisionText;
	public UILabel LBVitalityText;
	public UILabel LBManaText;
	public UILabel LBStreghText;
	public UILabel LBDexText;
	public UILabel LBStatPointText;
	public UILabel LBStatSaveText;
	public UILabel LBVitality;
	public UILabel LBMana;
	public UILabel LBStregh;
	public UILabel LBDex;
	public UILabel LBStatAddPoint;
	public UILabel LBStatPoint;
	public UILabel LBTempVitality;
	public UILabel LBTempMana;
	public UILabel LBTempStregh;
	public UILabel LBTempDex;
	public GameObject Btn_Minus_Vitality;
	public GameObject Btn_Minus_Mana;
	public GameObject Btn_Minus_Stregh;
	public GameObject Btn_Minus_Dex;
	public GameObject Icon_Plus_Vitality;
	public GameObject Icon_Plus_Mana;
	public GameObject Icon_Plus_Stregh;
	public GameObject Icon_Plus_Dex;

	public UILabel LBTribeText;
	public UILabel LBGuildText;
	public UILabel LBTitleText;
	public UISprite Symbol;
	public UILabel LBLevel;
	public UILabel LBCharNickName;
	public UILabel LBTribeName;
	public UILabel LBGuildName;
	public UILabel LBTitle;

	public UILabel LBStaminaText;
	public UILabel LBEffortText;
	public UILabel LBAttackText;
	public UILabel LBDefenceText;
	public UILabel LBAttackSuccessText;
	public UILabel LBAttackDodgeText;
	public UILabel LBElementAtkPowerText;
	public UILabel LBElementDefenceText;
	public UILabel LBCriticalText;
	public UILabel LBCowText;

	public UILabel LBStaminaValue;
	public UILabel LBEffortValue;
	public UILabel LBAttackValue;
	public UILabel LBDefenceValue;
	public UILabel LBAttackSuccessValue;
	public UILabel LBAttackDodgeValue;
	public UILabel LBElementAtkPowerValue;
	public UILabel LBElementDefenceValue;
	public UILabel LBCriticalValue;
	public UILabel LBCowValue;

	public UILabel PreviewNext_VITALITY_Value;
	public UILabel PreviewNext_MANA_Value;
	public UILabel PreviewNext_ATTACK_Value;
	public UILabel PreviewNext_DEFENCE_Value;
	public UILabel PreviewNext_ATTACKSUCCESS_Value;
	public UILabel PreviewNext_ATTACKBLOCK_Value;
	public UILabel PreviewNext_ELEMENTATTACK_Value;
	public UILabel PreviewNext_ELEMENTDEFFENCE_Value;
	public UILabel PreviewNext_CRITICAL_Value;
	#endregion Label

	/// <summary>
	/// Collider of the save button. SetActivateSaveBtnCollider toggles its GameObject so a save
	/// cannot be sent twice while one request is pending. A null reference is tolerated.
	/// </summary>
	public BoxCollider SaveBtnCollider;

	/// <summary>
	/// Step size that one plus click adds to a stat. reset() and InitializeContents set it to 1,
	/// and OnClickPlusStatPoint cycles it from 1 up to PLUS_STAT_LIMIT_POINT. A plus click on a
	/// stat can lower it when fewer points remain than the step.
	/// </summary>
	private int defaultPlusStatPoint;
	/// <summary>
	/// Points still unspent while staging. It is loaded from the global record's mStatPoint, goes
	/// down on plus clicks and up on minus clicks, and is never pushed below zero by the plus
	/// handlers.
	/// </summary>
	private int currStatPoint;
	/// <summary>
	/// Per-stat counters of points staged in this session. The minus handlers refuse to go below
	/// zero, so only staged points can be taken back. SetTemp*Btn shows the counter beside the stat
	/// while it is positive.
	/// </summary>
	private int tempUp_Vitiality_Stat;
	private int tempUp_Mana_Stat;
	private int tempUp_Strength_Stat;
	private int tempUp_Dex_Stat;

	/// <summary>
	/// Avatar record that holds the staged stat values. Every derived value is computed for it and
	/// for the global record at CURR_AVATAR_INDEX, and the two results are compared. reset()
	/// reassigns it from the global record.
	/// </summary>
	G_AVATAR_INFO tempInfo;

	// 증가시키려는 스탯 포인트 값 설정..
	public void OnClickPlusStatPoint()
	{
		// Changing the step is pointless with no points left, so the click is ignored without
		// sound or message.
		if (currStatPoint <= 0) return;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		// Wraps the step back to 1 once it reaches the limit. Worked example with a limit of 10: a
		// step of 9 becomes 10, and the next click resets it to 0 and then adds 1, giving 1. The
		// step does not look at how many points remain, so the plus handlers clamp it instead.
		if (defaultPlusStatPoint >= UtilitySetting.PLUS_STAT_LIMIT_POINT)
			defaultPlusStatPoint = 0;

		defaultPlusStatPoint++;
		setPlusStatPointLabel(defaultPlusStatPoint);
	}

	#region 체력 증가,감소
	/// <summary>
	/// Spends up to one step of points on vitality, stored in mVitality. It refreshes the stat
	/// label, the derived-value previews, the remaining-point label and the minus button, in that
	/// order. The mana, strength and dex handlers below follow the same steps on their own fields.
	/// </summary>
	public void OnClickUP_VITIALITY_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		// Takes the whole step first and corrects any overshoot afterwards.
		currStatPoint -= defaultPlusStatPoint;
		// On overshoot, the step shrinks by the shortfall so only the points that were really left
		// get spent. Example: 3 points left and a step of 5 gives -2, so the step becomes 3 and
		// the points become 0. The smaller step stays in defaultPlusStatPoint for later clicks
		// until reset() or OnClickPlusStatPoint changes it.
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}

		// Uses the step after clamping, so the stat and the counter below rise by the same amount
		// as the points spent.
		tempInfo.mVitality += defaultPlusStatPoint;
		setStatVitalityPowerLabel(tempInfo.mVitality);

		// Must come after tempInfo is changed, because the previews are the difference between
		// tempInfo and the global record.
		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		// Adds the same step so the minus button can take back exactly what was staged.
		tempUp_Vitiality_Stat += defaultPlusStatPoint;
		SetTempVitaialityBtn();
	}

	/// <summary>
	/// Takes back one staged vitality point per click. The step size is ignored, so undoing a step
	/// of 5 needs five clicks. The guard on the counter keeps vitality from dropping below its
	/// saved value.
	/// </summary>
	public void OnClickDown_VITIALITY_STAT_POINT()
	{
		if (tempUp_Vitiality_Stat <= 0)
			return;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		// Returns the point to the pool and lowers the stat by the same 1, so their sum stays the
		// same.
		currStatPoint += 1;
		tempInfo.mVitality -= 1;
		setStatVitalityPowerLabel(tempInfo.mVitality);

		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Vitiality_Stat -= 1;
		SetTempVitaialityBtn();
	}

	/// <summary>
	/// Shows the minus button and the staged count while any vitality point is staged, and shows
	/// the plus icon otherwise. The count is formatted with "n0" group separators.
	/// </summary>
	private void SetTempVitaialityBtn()
	{
		if (tempUp_Vitiality_Stat <= 0)
		{
			Btn_Minus_Vitality.gameObject.SetActive(false);
			LBTempVitality.gameObject.SetActive(false);
			Icon_Plus_Vitality.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Vitality.gameObject.SetActive(true);
			LBTempVitality.text = tempUp_Vitiality_Stat.ToString("n0");
			LBTempVitality.gameObject.SetActive(true);
			Icon_Plus_Vitality.gameObject.SetActive(false);
		}
	}
	#endregion // 체력 증가,감소

	#region 기력 증가,감소
	/// <summary>
	/// Same staging rules as vitality, applied to mKi and the mana labels and counter.
	/// </summary>
	public void OnClickUP_MANA_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		currStatPoint -= defaultPlusStatPoint;
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}

		tempInfo.mKi += defaultPlusStatPoint;
		setStatManaPowerLabel(tempInfo.mKi);

		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Mana_Stat += defaultPlusStatPoint;
		SetTempManaBtn();
	}

	/// <summary>
	/// Takes back one staged mana point per click, with the same guard and order as the vitality
	/// minus handler.
	/// </summary>
	public void OnClickDown_MANA_STAT_POINT()
	{
		if (tempUp_Mana_Stat <= 0)
			return;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		currStatPoint += 1;
		tempInfo.mKi -= 1;
		setStatManaPowerLabel(tempInfo.mKi);

		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Mana_Stat -= 1;
		SetTempManaBtn();
	}

	/// <summary>
	/// Same toggle as SetTempVitaialityBtn, applied to the mana minus button, count label and plus
	/// icon.
	/// </summary>
	private void SetTempManaBtn()
	{
		if (tempUp_Mana_Stat <= 0)
		{
			Btn_Minus_Mana.gameObject.SetActive(false);
			LBTempMana.gameObject.SetActive(false);
			Icon_Plus_Mana.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Mana.gameObject.SetActive(true);
			LBTempMana.text = tempUp_Mana_Stat.ToString("n0");
			LBTempMana.gameObject.SetActive(true);
			Icon_Plus_Mana.gameObject.SetActive(false);
		}
	}
	#endregion // 기력 증가,감소

	#region 힘 증가, 감소
	/// <summary>
	/// Same staging rules as vitality, applied to mStrength.
	/// </summary>
	public void OnClickUP_STRENGTH_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		currStatPoint -= defaultPlusStatPoint;
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}

		tempInfo.mStrength += defaultPlusStatPoint;
		setStatStrengthPowerLabel(tempInfo.mStrength);

		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Strength_Stat += defaultPlusStatPoint;
		SetTempStrengthBtn();
	}

	/// <summary>
	/// Takes back one staged strength point per click. The counter guard keeps strength at or above
	/// its saved value.
	/// </summary>
	public void OnClickDown_STRENGTH_STAT_POINT()
	{
		if (tempUp_Strength_Stat <= 0)
			return;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		currStatPoint += 1;
		tempInfo.mStrength -= 1;
		setStatStrengthPowerLabel(tempInfo.mStrength);

		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Strength_Stat -= 1;
		SetTempStrengthBtn();
	}

	/// <summary>
	/// Same toggle as the other stats, applied to the strength minus button, count label and plus
	/// icon.
	/// </summary>
	private void SetTempStrengthBtn()
	{
		if (tempUp_Strength_Stat <= 0)
		{
			Btn_Minus_Stregh.gameObject.SetActive(false);
			LBTempStregh.gameObject.SetActive(false);
			Icon_Plus_Stregh.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Stregh.gameObject.SetActive(true);
			LBTempStregh.text = tempUp_Strength_Stat.ToString("n0");
			LBTempStregh.gameObject.SetActive(true);
			Icon_Plus_Stregh.gameObject.SetActive(false);
		}
	}
	#endregion // 힘 증가, 감소

	#region 솜씨 증가, 감소
	/// <summary>
	/// Same staging rules as vitality, applied to the dex labels and counter.
	/// </summary>
	public void OnClickUP_DEX_STAT_POINT()
	{
		if (currStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		currStatPoint -= defaultPlusStatPoint;
		if (currStatPoint <= 0)
		{
			defaultPlusStatPoint += currStatPoint;
			currStatPoint = 0;
		}

		// The dex labels and counter track the avatar's mWisdom field.
		tempInfo.mWisdom += defaultPlusStatPoint;
		setStatDexPowerLabel(tempInfo.mWisdom);

		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Dex_Stat += defaultPlusStatPoint;
		SetTempDexBtn();
	}

	/// <summary>
	/// Takes back one staged dex point per click, lowering mWisdom by 1.
	/// </summary>
	public void OnClickDown_DEX_STAT_POINT()
	{
		if (tempUp_Dex_Stat <= 0)
			return;

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		currStatPoint += 1;
		tempInfo.mWisdom -= 1;
		setStatDexPowerLabel(tempInfo.mWisdom);

		updateAvatarAbilibyInfo();
		setCurrStatPointLabel();
		tempUp_Dex_Stat -= 1;
		SetTempDexBtn();
	}

	/// <summary>
	/// Same toggle as the other stats, applied to the dex minus button, count label and plus icon.
	/// </summary>
	private void SetTempDexBtn()
	{
		if (tempUp_Dex_Stat <= 0)
		{
			Btn_Minus_Dex.gameObject.SetActive(false);
			LBTempDex.gameObject.SetActive(false);
			Icon_Plus_Dex.gameObject.SetActive(true);
		}
		else
		{
			Btn_Minus_Dex.gameObject.SetActive(true);
			LBTempDex.text = tempUp_Dex_Stat.ToString("n0");
			LBTempDex.gameObject.SetActive(true);
			Icon_Plus_Dex.gameObject.SetActive(false);
		}
	}
	#endregion // 솜씨 증가, 감소

	/// <summary>
	/// Drops all staged points. It reloads the unspent count from the global record, and reset()
	/// then reloads tempInfo, zeroes the counters and resets the step to 1.
	/// </summary>
	public void OnClickResetPoint()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		currStatPoint = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint;
		setCurrStatPointLabel();
		reset();
	}

	/// <summary>
	/// Sends the staged increases to the server. The amounts are not taken from the counters but
	/// from the difference between tempInfo and the global record.
	/// </summary>
	public void OnClickSaveStatPoint()
	{
		// Checks the saved point pool, not currStatPoint. With no saved points, message 382 is
		// shown in red and nothing is sent.
		if (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(382), Color.red);
			return;
		}

		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		// Each amount is the staged value minus the saved value. Example: a saved mVitality of 20
		// staged up to 23 sends 3.
		int vitality = tempInfo.mVitality - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality;
		int mana = tempInfo.mKi - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi;
		int strength = tempInfo.mStrength - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength;
		int dex = tempInfo.mWisdom - S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom;

		// Returns quietly when no stat was raised. A request goes out as soon as any one of the
		// four differences is positive.
		if (vitality <= 0 && mana <= 0 && strength <= 0 && dex <= 0)
			return;

		// The collider is turned off before the request. UpDataStatData and Reset are the only
		// calls in this class that turn it back on.
		SetActivateSaveBtnCollider(false);
		S02_NETWORK_OBJECT.Instance.T_USE_STAT_POINT(vitality, mana, strength, dex);
	}

	/// <summary>
	/// Rebuilds the panel from the global record, for example after saved stats change. It clears
	/// staging, reloads the point pool, redraws the four stats and every derived value, and then
	/// recomputes the previews. Finally it re-enables the save button.
	/// </summary>
	public void UpDataStatData() // 스탯 재정비..
	{
		// Runs first so tempInfo matches the global record before any value is redrawn. This also
		// sets the step back to 1 for the label below.
		reset();
		// 현재 투자 수치..
		setPlusStatPointLabel(defaultPlusStatPoint);

		// 스탯 포인트 수치..
		currStatPoint = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint;
		// currStatPoint has just been reloaded from the global record, so the label shows the
		// saved pool.
		setCurrStatPointLabel();

		setStatVitalityPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality);
		setStatManaPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi);
		setStatStrengthPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength);
		setStatDexPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom);

		// 러프 값.
		setLifeValueLabel(S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
											  InGameManager.Instance.Players[0].AvatarInfo));
		// 이펙트 값.
		setEffortValueLabel(S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												InGameManager.Instance.Players[0].AvatarInfo));

		// 물리 공격력.
		setATKValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												 InGameManager.Instance.Players[0].AvatarInfo));
		// 물리 방어력.
		setDEFValueLabel(S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												 InGameManager.Instance.Players[0].AvatarInfo));

		// 물리 명중률.
		setATKSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													InGameManager.Instance.Players[0].AvatarInfo));
		// 마법 공격력.
		setElementATKPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													  InGameManager.Instance.Players[0].AvatarInfo));
		// 물리 회피율.
		setATKDodgeSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													 InGameManager.Instance.Players[0].AvatarInfo));
		// 마법 방어력.
		setElementDEFPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													 InGameManager.Instance.Players[0].AvatarInfo));
		// 공격 적중시 치명타 적중률.
		setCriticalPowerValueLabel(S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												  InGameManager.Instance.Players[0].AvatarInfo));
		// 악마 수치
		setCowPointValueLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint);

		// Recomputes the previews, which are all zero right after reset(). It also lets
		// isBuffState overwrite the plain value labels just drawn with buff text.
		updateAvatarAbilibyInfo(); // 스텟 연산 반영..

		// Re-enables the save button that OnClickSaveStatPoint disabled.
		SetActivateSaveBtnCollider(true);
	}

	// 스텟 초기화..
	public override void InitializeContents()
	{
		// Sets the step before initialize() so its plus-step label shows 1. initialize() fills
		// every caption and value, and reset() then prepares the staging state, all before the
		// base class runs its own setup.
		defaultPlusStatPoint = 1;
		initialize();
		reset();
		base.InitializeContents();
	}

	// 스텟 초기화..
	public override void Reset(int type = 0)
	{
		// reset() runs here and again inside OnClickResetPoint, which also reloads currStatPoint
		// and plays the click sound. The type argument is not used, and the base always receives
		// 0.
		reset();
		OnClickResetPoint();
		setPlusStatPointLabel(defaultPlusStatPoint);
		updateAvatarAbilibyInfo();
		SetActivateSaveBtnCollider(true);
		// The step label, preview refresh and collider enable above run before the base class
		// reset.
		base.Reset(0);
	}

	/// <summary>
	/// Toggles the whole GameObject of the collider rather than the collider component. It does
	/// nothing when no collider is assigned.
	/// </summary>
	private void SetActivateSaveBtnCollider(bool isActive)
	{
		if (null != SaveBtnCollider)
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, SaveBtnCollider.gameObject);
	}

	/// <summary>
	/// For each of the nine derived values, takes the value computed with tempInfo minus the value
	/// computed with the global record, both using the first in-game player's AvatarInfo. Example:
	/// a life of 540 staged against 500 saved gives a preview of 40, while 0 hides that preview.
	/// </summary>
	private void updateAvatarAbilibyInfo()
	{
		// 러프량
		int totalPrevVitality = S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(tempInfo,
											 InGameManager.Instance.Players[0].AvatarInfo)
											 - S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												InGameManager.Instance.Players[0].AvatarInfo);
		// Only the previews are updated here. The current-value labels keep showing the saved
		// values.
		setPREV_VITALITY_VALUE(totalPrevVitality);

		// 이펙트 량
		int totalPrevMana = S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(tempInfo,
										InGameManager.Instance.Players[0].AvatarInfo)
										- S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
											   InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_MANA_VALUE(totalPrevMana);

		// 물리 공격력 량
		int totalPrevAttack = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(tempInfo,
										   InGameManager.Instance.Players[0].AvatarInfo)
										   - S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												  InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ATTACK_VALUE(totalPrevAttack);

		// 물리 방어력 량
		int totalPrevDefence = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(tempInfo,
										   InGameManager.Instance.Players[0].AvatarInfo)
										   - S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												  InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_DEFENCE_VALUE(totalPrevDefence);

		// 물리 명중률 량
		int totalPrevAttackSucessRate = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(tempInfo,
												  InGameManager.Instance.Players[0].AvatarInfo)
												  - S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
														  InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ATTACKSUCCESS_VALUE(totalPrevAttackSucessRate);

		// 물리 회피율 량
		int totalPrevBlockAttack = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(tempInfo,
													InGameManager.Instance.Players[0].AvatarInfo)
													- S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
															InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ATTACKBLOCK_VALUE(totalPrevBlockAttack);

		// 마법 공격력 량
		int totalPrevElementAtk = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(tempInfo,
										   InGameManager.Instance.Players[0].AvatarInfo)
										   - S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												  InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ELEMENTATTACK_VALUE(totalPrevElementAtk);

		// 마법 방어력 량
		int totalPrevElementDef = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(tempInfo,
											InGameManager.Instance.Players[0].AvatarInfo)
											- S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_ELEMENTDEFFENCE_VALUE(totalPrevElementDef);

		// 물리 공격 치명타 명중률 량
		int totalPrevCritical = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(tempInfo,
										  InGameManager.Instance.Players[0].AvatarInfo)
										  - S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												 InGameManager.Instance.Players[0].AvatarInfo);
		setPREV_CRITICAL_VALUE(totalPrevCritical);

		// Runs last so buff text can replace the plain current-value labels after every preview
		// update.
		isBuffState();
	}

	// 버프상태 확인.
	private void isBuffState()
	{
		// Buff text is only drawn when a UIInGame instance exists. Otherwise the labels keep their
		// plain values.
		if (null == UIInGame.Instance)
			return;

		// mSkillBuffInfo is read as a two-column table, so Length / 2 is the row count. Column 0
		// is passed as the buff value and column 1 as deltaT, and the row index is passed as the
		// buff type.
		for (int i = 0; i < InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo.Length / 2; i++)
		{
			// Rows with a zero value or a negative column 1 get a deltaT of 0, which makes
			// addBuffValue redraw the plain label. Other rows pass column 1 through unchanged.
			if (0 != InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 0]
				&& 0 <= InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 1])
				addBuffValue(i,
							 InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 0],
							 InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 1]);
			else
				addBuffValue(i,
							 InGameManager.Instance.Players[0].AvatarInfo.mSkillBuffInfo[i, 0],
							 0);
		}
	}

	// 버프 추가량 보기..
	private void addBuffValue(int type, int value, int deltaT)
	{
		// For types 1 to 7, a positive deltaT shows the saved derived value in yellow followed by
		// the value percent of it in brackets. Otherwise the label is redrawn plain in white.
		// Example: an attack of 500 with a value of 20 gives 500 * 0.20 = 100, shown as "500
		// +(100)". The bonus is a float, and n0 rounds it, so 333 * 0.10 shows as 33.
		switch (type)
		{
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE.eSET_HP(=0)
			case 0: // HP 버프는 스텟에 영향을 주지 않는다.
				// Type 0 leaves the labels as they are.
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE.ePOWER_OFFENSE(=1)
			case 1: // 공격력 ▲
				if (deltaT > 0)
				{
					// The bonus is based on the global record, not tempInfo, so staged points do
					// not change the bracketed amount.
					float tempValue = S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
								   InGameManager.Instance.Players[0].AvatarInfo) * (value * 0.01f);
					if (null != LBAttackValue)
						UtilitySetting.SET_LABEL(LBAttackValue,
												 string.Format("{0:n0} +({1:n0})",
															   S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
																	   InGameManager.Instance.Players[0].AvatarInfo), tempValue),
												 Color.yellow);
				}
				else
				{
					// With no active buff, the plain white value is restored so yellow text from
					// an earlier call does not stay.
					setATKValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
									 InGameManager.Instance.Players[0].AvatarInfo));
				}
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. ePOWER_DEFENSE
			case 2: // 방어력 ▲
				// Same pattern as type 1, applied to the defence label.
				if (deltaT > 0)
				{
					float tempValue = S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
								   InGameManager.Instance.Players[0].AvatarInfo) * (value * 0.01f);
					if (null != LBDefenceValue)
						UtilitySetting.SET_LABEL(LBDefenceValue,
												 string.Format("{0:n0} +({1:n0})",
															   S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
																	   InGameManager.Instance.Players[0].AvatarInfo), tempValue),
												 Color.yellow);
				}
				else
				{
					setDEFValueLabel(S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
									 InGameManager.Instance.Players[0].AvatarInfo));
				}
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. ePOWER_ATTACK_SUCCESS
			case 3: // 명중률 ▲
				// Same pattern, applied to the label driven by
				// GET_ATTACK_SUCCESS_WITH_MY_CHARACTER.
				if (deltaT > 0)
				{
					float tempValue = S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
								   InGameManager.Instance.Players[0].AvatarInfo) * (value * 0.01f);
					if (null != LBAttackSuccessValue)
						UtilitySetting.SET_LABEL(LBAttackSuccessValue,
												 string.Format("{0:n0} +({1:n0})",
															   S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
																	   InGameManager.Instance.Players[0].AvatarInfo), tempValue),
												 Color.yellow);
				}
				else
				{
					setATKSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
											InGameManager.Instance.Players[0].AvatarInfo));
				}
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. ePOWER_ATTACK_BLOCK
			case 4: // 회피율 ▲
				// Same pattern, applied to the dodge label driven by
				// GET_ATTACK_BLOCK_WITH_MY_CHARACTER.
				if (deltaT > 0)
				{
					float tempValue = S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
								   InGameManager.Instance.Players[0].AvatarInfo) * (value * 0.01f);
					if (null != LBAttackDodgeValue)
						UtilitySetting.SET_LABEL(LBAttackDodgeValue,
												 string.Format("{0:n0} +({1:n0})",
															   S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
																	   InGameManager.Instance.Players[0].AvatarInfo), tempValue),
												 Color.yellow);
				}
				else
				{
					setATKDodgeSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
										InGameManager.Instance.Players[0].AvatarInfo));
				}
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. ePOWER_ELEMENT_ATTACK
			case 5: // 마법 공격력 ▲
				// Same pattern, applied to the element attack label.
				if (deltaT > 0)
				{
					float tempValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
								   InGameManager.Instance.Players[0].AvatarInfo) * (value * 0.01f);
					if (null != LBElementAtkPowerValue)
						UtilitySetting.SET_LABEL(LBElementAtkPowerValue,
												 string.Format("{0:n0} +({1:n0})",
															   S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
																	   InGameManager.Instance.Players[0].AvatarInfo), tempValue),
												 Color.yellow);
				}
				else
				{
					setElementATKPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												 InGameManager.Instance.Players[0].AvatarInfo));
				}
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. ePOWER_ELEMENT_DEFENSE
			case 6: // 마법방어력 ▲
				// Same pattern, applied to the element defence label.
				if (deltaT > 0)
				{
					float tempValue = S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
								   InGameManager.Instance.Players[0].AvatarInfo) * (value * 0.01f);
					if (null != LBElementDefenceValue)
						UtilitySetting.SET_LABEL(LBElementDefenceValue,
												 string.Format("{0:n0} +({1:n0})",
															   S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
																	   InGameManager.Instance.Players[0].AvatarInfo), tempValue),
												 Color.yellow);
				}
				else
				{
					setElementDEFPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												 InGameManager.Instance.Players[0].AvatarInfo));
				}
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. ePOWER_CRITICAL
			case 7: // 치명타 적중률 ▲
				// Same pattern, applied to the critical label.
				if (deltaT > 0)
				{
					float tempValue = S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
								   InGameManager.Instance.Players[0].AvatarInfo) * (value * 0.01f);
					if (null != LBCriticalValue)
						UtilitySetting.SET_LABEL(LBCriticalValue,
												 string.Format("{0:n0} +({1:n0})",
															   S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
																	   InGameManager.Instance.Players[0].AvatarInfo), tempValue),
												 Color.yellow);
				}
				else
				{
					setCriticalPowerValueLabel(S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
											   InGameManager.Instance.Players[0].AvatarInfo));
				}
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. ePOWER_COW
			case 8: // 악마수치 증가 ※ 이미 처리됨.
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. eRESET_COW
			case 9: // 악마수치 초기화 ※ 이미 처리됨.
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. eLEVEL_ATTACK
			case 10: // 버프 스킬 레벨 업 ※ 이미 처리됨.
				break;
			// 버프 타입을 지정.  SKILL_ELEMENT_TYPE. eANI
			default: // 에니메이션 ※ 이미 처리됨.
				break;
		}
	}

	// 캐릭터 체력
	private void setPREV_VITALITY_VALUE(int power)
	{
		// Every preview setter below follows the same pattern. It does nothing when the label is
		// not assigned, hides the label for a zero difference and shows it otherwise. The text is
		// written in previewColor in both cases.
		if (null != PreviewNext_VITALITY_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_VITALITY_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_VITALITY_Value.gameObject);
			}
			// The text is written even while the label is hidden, so it is already current when
			// the label is shown again.
			UtilitySetting.SET_LABEL(PreviewNext_VITALITY_Value,
									 string.Format("▲ {0:n0}", power),
									 previewColor);
		}
	}

	// 캐릭터 기력
	private void setPREV_MANA_VALUE(int power)
	{
		if (null != PreviewNext_MANA_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_MANA_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_MANA_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_MANA_Value,
									 string.Format("▲ {0:n0}", power),
									 previewColor);
		}
	}

	// 물리 공격력 
	private void setPREV_ATTACK_VALUE(int power)
	{
		if (null != PreviewNext_ATTACK_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ATTACK_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ATTACK_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ATTACK_Value,
									 string.Format("▲ {0:n0}", power),
									 previewColor);
		}
	}

	// 물리 방어력
	private void setPREV_DEFENCE_VALUE(int power)
	{
		if (null != PreviewNext_DEFENCE_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_DEFENCE_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_DEFENCE_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_DEFENCE_Value,
									 string.Format("▲ {0:n0}", power),
									 previewColor);
		}
	}

	// 물리 명중률
	private void setPREV_ATTACKSUCCESS_VALUE(int power)
	{
		if (null != PreviewNext_ATTACKSUCCESS_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ATTACKSUCCESS_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ATTACKSUCCESS_Value.gameObject);
			}
			// Unlike the four setters above, this one and the ones after it format the number
			// without the ▲ prefix.
			UtilitySetting.SET_LABEL(PreviewNext_ATTACKSUCCESS_Value,
									 string.Format("{0:n0}", power),
									 previewColor);
		}
	}

	// 물리 회피율
	private void setPREV_ATTACKBLOCK_VALUE(int power)
	{
		if (null != PreviewNext_ATTACKBLOCK_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ATTACKBLOCK_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ATTACKBLOCK_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ATTACKBLOCK_Value,
									 string.Format("{0:n0}", power),
									 previewColor);
		}
	}

	// 마법 공격력
	private void setPREV_ELEMENTATTACK_VALUE(int power)
	{
		if (null != PreviewNext_ELEMENTATTACK_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ELEMENTATTACK_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ELEMENTATTACK_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ELEMENTATTACK_Value,
									 string.Format("{0:n0}", power),
									 previewColor);
		}
	}

	// 마법 방어력
	private void setPREV_ELEMENTDEFFENCE_VALUE(int power)
	{
		if (null != PreviewNext_ELEMENTDEFFENCE_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_ELEMENTDEFFENCE_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_ELEMENTDEFFENCE_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_ELEMENTDEFFENCE_Value,
									 string.Format("{0:n0}", power),
									 previewColor);
		}
	}

	// 공격 적중시 크리티컬 발동 명중률
	private void setPREV_CRITICAL_VALUE(int power)
	{
		if (null != PreviewNext_CRITICAL_Value)
		{
			if (power == 0)
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, PreviewNext_CRITICAL_Value.gameObject);
			}
			else
			{
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, PreviewNext_CRITICAL_Value.gameObject);
			}
			UtilitySetting.SET_LABEL(PreviewNext_CRITICAL_Value,
									 string.Format("{0:n0}", power),
									 previewColor);
		}
	}

	/// <summary>
	/// Fills the whole panel once from the global record and the first player's AvatarInfo. This
	/// covers captions from the message table, the four stats, the step and point labels, tribe and
	/// guild info, every derived value and hidden zero previews.
	/// </summary>
	private void initialize()
	{
		tempInfo = new();

		// currStatPoint and tempInfo both come from the record at CURR_AVATAR_INDEX, so staging
		// starts from the saved state.
		currStatPoint = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStatPoint;
		tempInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

		setStatTitleLabel();
		setStatVitalityLabel();
		setStatManaLabel();
		setStatStrengthLabel();
		setStatDexLabel();
		setStatPointLabel();

		setStatVitalityPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality);
		setStatManaPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi);
		setStatStrengthPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength);
		setStatDexPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom);

		// Shows defaultPlusStatPoint as it stands. When called from InitializeContents, that is 1.
		setPlusStatPointLabel(defaultPlusStatPoint);
		setCurrStatPointLabel();
		setBtnSaveLabel();

		// The tribe, guild and title captions are drawn here. The values beside them come from the
		// calls that follow.
		setCharTribeLabel();
		setCharGuildLabel();
		setCharGuildRoleLabel();

		// The level comes from UtilitySetting.GetCharLv for the same avatar index rather than from
		// the avatar record.
		setCharLvLabel(UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX));
		setCharNameLabel();
		setCharTribeNameLabel();
		setCharGuildData();

		setVitalityLabel();
		setEffortLabel();
		setATKLabel();
		setDefenceLabel();

		// 러프 값.
		setLifeValueLabel(S03_DATA_OBJECT.Instance.GET_LIFE_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
											  InGameManager.Instance.Players[0].AvatarInfo));
		// 이펙트 값.
		setEffortValueLabel(S03_DATA_OBJECT.Instance.GET_MANA_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												InGameManager.Instance.Players[0].AvatarInfo));

		// 물리 공격력.
		setATKValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												 InGameManager.Instance.Players[0].AvatarInfo));
		// 물리 방어력.
		setDEFValueLabel(S03_DATA_OBJECT.Instance.GET_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												 InGameManager.Instance.Players[0].AvatarInfo));

		setATKSuccessLabel();
		setATKDodgeLabel();
		setElementATKPowerLabel();
		setElementDEFPowerLabel();
		setCRTPowerLabel();
		setCowPointLabel();

		// 물리 명중률.
		setATKSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_SUCCESS_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													InGameManager.Instance.Players[0].AvatarInfo));
		// 마법 공격력.
		setElementATKPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_ATTACK_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													  InGameManager.Instance.Players[0].AvatarInfo));
		// 물리 회피율.
		setATKDodgeSuccessValueLabel(S03_DATA_OBJECT.Instance.GET_ATTACK_BLOCK_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													 InGameManager.Instance.Players[0].AvatarInfo));
		// 마법 방어력.
		setElementDEFPowerValueLabel(S03_DATA_OBJECT.Instance.GET_ELEMENT_DEFENSE_POWER_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
													 InGameManager.Instance.Players[0].AvatarInfo));
		// 공격 적중시 치명타 적중률.
		setCriticalPowerValueLabel(S03_DATA_OBJECT.Instance.GET_CRITICAL_WITH_MY_CHARACTER(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX],
												  InGameManager.Instance.Players[0].AvatarInfo));
		// 악마 수치
		setCowPointValueLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mOutlawPoint);

		// All nine previews start at zero, which hides them until a stat is staged.
		setPREV_VITALITY_VALUE(0);
		setPREV_MANA_VALUE(0);
		setPREV_ATTACK_VALUE(0);
		setPREV_DEFENCE_VALUE(0);
		setPREV_ATTACKSUCCESS_VALUE(0);
		setPREV_ATTACKBLOCK_VALUE(0);
		setPREV_ELEMENTATTACK_VALUE(0);
		setPREV_ELEMENTDEFFENCE_VALUE(0);
		setPREV_CRITICAL_VALUE(0);
		
		// Enables the save button's collider object so a first save is possible.
		SetActivateSaveBtnCollider(true);
	}

	// 치명타
	private void setCriticalPowerValueLabel(int power)
	{
		// Every value setter below formats its number with n0 in white and does nothing when its
		// label is not assigned. addBuffValue may later overwrite these labels with yellow buff
		// text.
		if (null != LBCriticalValue)
		{
			UtilitySetting.SET_LABEL(LBCriticalValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 마법 방어력
	private void setElementDEFPowerValueLabel(int power)
	{
		if (null != LBElementDefenceValue)
		{
			UtilitySetting.SET_LABEL(LBElementDefenceValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 마법 공격력
	private void setElementATKPowerValueLabel(int power)
	{
		if (null != LBElementAtkPowerValue)
		{
			UtilitySetting.SET_LABEL(LBElementAtkPowerValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 물리 회피율
	private void setATKDodgeSuccessValueLabel(int power)
	{
		if (null != LBAttackDodgeValue)
		{
			UtilitySetting.SET_LABEL(LBAttackDodgeValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 물리 명중률
	private void setATKSuccessValueLabel(int power)
	{
		if (null != LBAttackSuccessValue)
		{
			UtilitySetting.SET_LABEL(LBAttackSuccessValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 악마 수치
	private void setCowPointValueLabel(int power)
	{
		if (null != LBCowValue)
		{
			UtilitySetting.SET_LABEL(LBCowValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 악마 수치 라벨
	private void setCowPointLabel()
	{
		// The caption setters below take their text from the message table by id and draw it in
		// white. Each skips a label that is not assigned.
		if (null != LBCowText) // 악마 수치.
		{
			UtilitySetting.SET_LABEL(LBCowText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(357),
									 Color.white);
		}
	}

	// 치명타 라벨
	private void setCRTPowerLabel()
	{
		if (null != LBCriticalText) // 치명타.
		{
			UtilitySetting.SET_LABEL(LBCriticalText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(155),
									 Color.white);
		}
	}

	// 마법 방어력
	private void setElementDEFPowerLabel()
	{
		if (null != LBElementDefenceText) // 마법 방어력.
		{
			UtilitySetting.SET_LABEL(LBElementDefenceText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(154),
									 Color.white);
		}
	}

	// 마법 공격력
	private void setElementATKPowerLabel()
	{
		if (null != LBElementAtkPowerText) // 마법 공격력.
		{
			UtilitySetting.SET_LABEL(LBElementAtkPowerText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(153),
									 Color.white);
		}
	}

	// 물리 회피율
	private void setATKDodgeLabel()
	{
		if (null != LBAttackDodgeText) // 물리 회피율.
		{
			UtilitySetting.SET_LABEL(LBAttackDodgeText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(152),
									 Color.white);
		}
	}

	// 물리 명중률
	private void setATKSuccessLabel()
	{
		if (null != LBAttackSuccessText) // 물리 명중률.
		{
			UtilitySetting.SET_LABEL(LBAttackSuccessText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(124),
									 Color.white);
		}
	}

	// 물리 방어력
	private void setDEFValueLabel(int power)
	{
		if (null != LBDefenceValue)
		{
			UtilitySetting.SET_LABEL(LBDefenceValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 물리 공격력
	private void setATKValueLabel(int power)
	{
		if (null != LBAttackValue)
		{
			UtilitySetting.SET_LABEL(LBAttackValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 기력
	private void setEffortValueLabel(int power)
	{
		if (null != LBEffortValue)
		{
			UtilitySetting.SET_LABEL(LBEffortValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 러프
	private void setLifeValueLabel(int power)
	{
		if (null != LBStaminaValue)
		{
			UtilitySetting.SET_LABEL(LBStaminaValue,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 물리 방어력
	private void setDefenceLabel()
	{
		if (null != LBDefenceText) // 물리 방어력.
		{
			UtilitySetting.SET_LABEL(LBDefenceText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(151), 
									 Color.white);
		}
	}

	// 물리 공격력
	private void setATKLabel()
	{
		if (null != LBAttackText) // 물리 공격력.
		{
			UtilitySetting.SET_LABEL(LBAttackText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(150), 
									 Color.white);
		}
	}

	// 기력
	private void setEffortLabel()
	{
		if (null != LBEffortText) // 기력.
		{
			UtilitySetting.SET_LABEL(LBEffortText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(103),
									 Color.white);
		}
	}

	// 러프
	private void setVitalityLabel()
	{
		if (null != LBStaminaText) // 러프.
		{
			UtilitySetting.SET_LABEL(LBStaminaText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(102),
									 Color.white);
		}
	}

	// 길드 심볼 출력
	private void setCharGuildSymbolSpr()
	{
		// A guild mark sort of 0 selects a tribe sprite. Any other value only activates the symbol
		// without choosing a sprite here.
		int nGuildMarkSort = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildMarkSort;
		if (0 == nGuildMarkSort)
		{
			// mTribe[0] is treated as 1-based, so 1 to 3 map to cases 0 to 2. Any other tribe
			// value leaves the sprite name empty.
			int tribeCode = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0] - 1;
			string symbolSprName = string.Empty;
			switch (tribeCode)
			{
				case 0:
					symbolSprName = "UI_MARK_JUNGPA_204X242";
					break; // 중립 TRIBE_TYPE.TRIBE_JUNGPA
				case 1:
					symbolSprName = "UI_MARK_SAPA_204X242";
					break; // 사파 TRIBE_TYPE.TRIBE_SAPA
				case 2:
					symbolSprName = "UI_MARK_MAGYO_204X242";
					break; // 마교 TRIBE_TYPE.TRIBE_MAGYO
			}

			// This branch assigns the sprite but does not activate the symbol GameObject.
			if (null != Symbol)
				Symbol.spriteName = symbolSprName;
			return;
		}

		if (null != Symbol)
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, Symbol.gameObject);
	}

	// 길드 이름 출력
	private void setCharGuildNameLabel()
	{
		if (null != LBGuildName)
		{
			// A null or empty guild name hides the guild name label. Otherwise the name is drawn
			// in white and the label is shown.
			if (string.IsNullOrEmpty(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName))
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, LBGuildName.gameObject);
			else
			{
				UtilitySetting.SET_LABEL(LBGuildName,
										 S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mGuildName,
										 Color.white);
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, LBGuildName.gameObject);
			}
		}
	}

	// 길드 역활 세팅
	private void setCharGuildRole()
	{
		int nRole = 0;
		if (0 == nRole)
		{
			if (null != LBTitle)
				UtilitySetting.SET_ACTIVE_GAMEOBJECT(false, LBTitle.gameObject);
			return;
		}

		if (null != LBTitle)
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(true, LBTitle.gameObject);
	}

	// 길드 세팅
	private void setCharGuildData()
	{
		// Order does not matter here, as the three calls touch separate widgets.
		setCharGuildSymbolSpr();
		setCharGuildNameLabel();
		setCharGuildRole();
	}

	// 캐릭터 종족 이름 출력
	private void setCharTribeNameLabel()
	{
		// 캐릭터 Tribe(종족) 표시
		string strTribeTag = string.Empty;
		// Maps the first tribe code to a message id. Codes 1 to 3 each have their own message, and
		// any other code falls back to the same message as code 1.
		switch (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mTribe[0])
		{
			case 1: // TRIBE_TYPE.TRIBE_JUNGPA
				strTribeTag = S03_DATA_OBJECT.Instance.GET_MESSAGE(53); // 중립
				break;
			case 2: // TRIBE_TYPE.TRIBE_SAPA
				strTribeTag = S03_DATA_OBJECT.Instance.GET_MESSAGE(55); // 사파
				break;
			case 3: // TRIBE_TYPE.TRIBE_MAGYO
				strTribeTag = S03_DATA_OBJECT.Instance.GET_MESSAGE(57); // 마교
				break;
			default: // 기본.. TRIBE_TYPE.TRIBE_JUNGPA
				strTribeTag = S03_DATA_OBJECT.Instance.GET_MESSAGE(53); // 중립
				break;
		}

		if (null != LBTribeName)
		{
			UtilitySetting.SET_LABEL(LBTribeName,
									strTribeTag,
									Color.white);
		}
	}

	// 캐랙터 이름 출력
	private void setCharNameLabel()
	{
		if (null != LBCharNickName)
		{
			UtilitySetting.SET_LABEL(LBCharNickName,
									S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mAvatarName,
									Color.white);
		}
	}

	// 캐릭터 레벨
	private void setCharLvLabel(int lv)
	{
		if (null != LBLevel)
		{
			// The level number is followed directly by the text GetAvatarLevelDesc returns for it,
			// with no separator, drawn in yellow.
			UtilitySetting.SET_LABEL(LBLevel,
									 lv.ToString() + UtilitySetting.GetAvatarLevelDesc(lv),
									 Color.yellow);
		}
	}

	// 타이틀,역활
	private void setCharGuildRoleLabel()
	{
		if (null != LBTitleText)
		{
			UtilitySetting.SET_LABEL(LBTitleText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(149),
									 Color.white);
		}
	}

	// 문파
	private void setCharGuildLabel()
	{
		if (null != LBGuildText) // 문파.
		{
			UtilitySetting.SET_LABEL(LBGuildText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(104),
									 Color.white);
		}
	}

	// 종족 라벨
	private void setCharTribeLabel()
	{
		if (null != LBTribeText) // 종족.
		{
			UtilitySetting.SET_LABEL(LBTribeText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(148),
									 Color.white);
		}
	}

	// 저장 버튼..
	private void setBtnSaveLabel()
	{
		if (null != LBStatSaveText) // 스탯 저장.
		{
			UtilitySetting.SET_LABEL(LBStatSaveText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(147), 
									 Color.white);
		}
	}

	// 현재 스탯 포인트...
	private void setCurrStatPointLabel()
	{
		if (null != LBStatPoint)
		{
			// Shows the live unspent count with group separators, so it reflects staging rather
			// than the saved pool.
			UtilitySetting.SET_LABEL(LBStatPoint,
									 string.Format("{0:n0}", currStatPoint),
									 Color.white);
		}
	}

	// 증가시키려는 스탯 포인트 값 설정라벨..
	private void setPlusStatPointLabel(int plusStatPoint)
	{
		if (null != LBStatAddPoint)
		{
			// Formatted with a leading space and plus sign and no group separators. Example: a
			// step of 3 shows " +3".
			UtilitySetting.SET_LABEL(LBStatAddPoint,
									 string.Format(" +{0}", plusStatPoint),
									 Color.white);
		}
	}

	// 캐릭터 솜씨..
	private void setStatDexPowerLabel(int power)
	{
		// The four stat setters below draw a raw stat value in white with n0 formatting. The plus
		// and minus handlers pass tempInfo values, while reset() and UpDataStatData pass the saved
		// values.
		if (null != LBDex)
		{
			UtilitySetting.SET_LABEL(LBDex,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 캐릭터 힘..
	private void setStatStrengthPowerLabel(int power)
	{
		if (null != LBStregh)
		{
			UtilitySetting.SET_LABEL(LBStregh,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 캐릭터 기력..
	private void setStatManaPowerLabel(int power)
	{
		if (null != LBMana)
		{
			UtilitySetting.SET_LABEL(LBMana,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 캐릭터 체력..
	private void setStatVitalityPowerLabel(int power)
	{
		if (null != LBVitality)
		{
			UtilitySetting.SET_LABEL(LBVitality,
									 string.Format("{0:n0}", power),
									 Color.white);
		}
	}

	// 스탯...
	private void setSaveStatPointLabel()
	{
		if (null != LBStatSaveText)
		{
			UtilitySetting.SET_LABEL(LBStatSaveText, 
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(147),
									 Color.white);
		}
	}

	// 스탯 포인트...
	private void setStatPointLabel()
	{
		if (null != LBStatPointText)
		{
			UtilitySetting.SET_LABEL(LBStatPointText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(146),
									 Color.white);
		}
	}

	// 캐릭터 솜씨...
	private void setStatDexLabel()
	{
		if (null != LBDexText)
		{
			UtilitySetting.SET_LABEL(LBDexText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(145),
									 Color.white);
		}
	}

	// 캐릭터 기력...
	private void setStatManaLabel()
	{
		if (null != LBManaText)
		{
			UtilitySetting.SET_LABEL(LBManaText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(143), 
									 Color.white);
		}
	}

	// 캐릭터 힘...
	private void setStatStrengthLabel()
	{
		if (null != LBStreghText)
		{
			UtilitySetting.SET_LABEL(LBStreghText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(144),
									 Color.white);
		}
	}

	// 캐릭터 체력...
	private void setStatVitalityLabel()
	{
		if (null != LBVitalityText)
		{
			UtilitySetting.SET_LABEL(LBVitalityText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(142), 
									 Color.white);
		}
	}

	// 캐릭터 스탯 타이틀
	private void setStatTitleLabel()
	{
		if (null != LBStatDivisionText)
		{
			UtilitySetting.SET_LABEL(LBStatDivisionText,
									 S03_DATA_OBJECT.Instance.GET_MESSAGE(141), 
									 Color.white);
		}
	}

	// 초기화..
	private void reset()
	{
		// Discards staging by pointing tempInfo back at the global record. After this, every
		// preview difference computes to zero.
		tempInfo = S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX];

		// Restores the step that plus clicks may have raised or lowered.
		defaultPlusStatPoint = 1;

		// Zeroes the staged counters, which hides all four minus buttons when the toggles run
		// below.
		tempUp_Vitiality_Stat = 0;
		tempUp_Mana_Stat = 0;
		tempUp_Strength_Stat = 0;
		tempUp_Dex_Stat = 0;

		// Redraws the level, since the global record may have changed since the panel was built.
		setCharLvLabel(UtilitySetting.GetCharLv(UtilitySetting.CURR_AVATAR_INDEX)); // 캐릭터 레벨.

		// 스탯..
		setStatVitalityPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mVitality);
		setStatManaPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mKi);
		setStatStrengthPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mStrength);
		setStatDexPowerLabel(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mWisdom);

		// The step label is redrawn before the previews are recomputed. updateAvatarAbilibyInfo
		// then hides all previews and lets buff text refresh.
		setPlusStatPointLabel(defaultPlusStatPoint);
		updateAvatarAbilibyInfo();

		// 증감 버튼 초기화.
		SetTempVitaialityBtn();
		// The button toggles run last so they read the counters that were just zeroed.
		SetTempManaBtn();
		SetTempStrengthBtn();
		SetTempDexBtn();
	}
}
