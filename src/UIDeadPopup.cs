/*
 * Shows the death popup. Initialize fills the fixed labels and button states, then hides the
 * object. SetActiveDeadCommonPopup fills the countdown and experience loss, and fills lost-item
 * icons when outlawState is nonzero. It then sets the three revive buttons from the countdown and
 * inventory, and shows the popup. The normal button works once cnt is 0 or below, while the expert
 * and perfect buttons also need items 1106 and 1107 in the inventory. Normal and perfect clicks
 * send revive requests 0 and 2, and perfect shows message 513 instead when item 1107 is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDeadPopup : MonoBehaviour
{
	/// <summary>
	/// Indexed directly: slot 7 holds the slot backgrounds and slots 0 to 6 hold the equipment icon
	/// atlases picked by Get_EquipIcon_Atals, so the array needs at least 8 entries.
	/// </summary>
	public UIAtlas[] ItemAtlas;
	public UILabel TitleLabel;
	public UILabel DeadDelayTimerLabel;

	public UILabel ContextExpLabel;
	public UILabel ContextExpValueLabel;
	public UILabel ContextItemLabel;
	public Transform ContextItemRoot;

	/// <summary>
	/// Parallel to the lost-item list: list entry i uses ItemIconSpr[i] and ItemBgIconSpr[i], so
	/// both arrays must be at least as long as that list.
	/// </summary>
	public UISprite[] ItemIconSpr;
	public UISprite[] ItemBgIconSpr;

	public UILabel normalReviveBtnLabel;
	public UILabel expertReviveBtnLabel;
	public UILabel perfectReviveBtnLabel;

	public BoxCollider normalReviveBtnCollider;
	public BoxCollider expertReviveBtnCollider;
	public BoxCollider perfectReviveBtnCollider;

	/// <summary>
	/// Awake 시 UI ScrollView 초기화 합니다.
	/// </summary>
	public void Initialize()
	{
		this.initialize();
	}

	/// <summary>
	/// 초기화를 진행합니다.
	/// </summary>
	public void Reset()
	{
		this.reset();
	}

	/// <summary>
	/// The click itself checks nothing; only the disabled collider blocks it while the countdown is
	/// positive.
	/// </summary>
	public void OnClick_NORMAL_REVIVE()
	{
		S02_NETWORK_OBJECT.Instance.T_REVIVE(0);
	}
	public void OnClick_EXPERT_REVIVE()
	{
		// 인벤에 수호부 1106가 있는지 확인
		var isContain = UtilitySetting.IsContainInventoryInfo(1106);
	}

	public void OnClick_PERFECT_REVIVE()
	{
		var isContain = UtilitySetting.IsContainInventoryInfo(1107);
		if (isContain == false)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(513), Color.red);
			return;
		}

		S02_NETWORK_OBJECT.Instance.T_REVIVE(2);
	}

	/// <summary>
	/// cnt is the remaining revive delay in seconds; it feeds the timer label and gates all three
	/// revive buttons.
	/// </summary>
	public void SetActiveDeadCommonPopup(int mExperiencePenalty, int outlawState, List<ITEM_FACTOR> loseItems, int cnt)
	{
		this.setDeadDelayLabel(cnt);

		this.setContextExpValueLabel(mExperiencePenalty);

		// The lost-item area appears only for a nonzero outlawState; at 0 it is hidden and
		// loseItems is not read.
		if (outlawState == 0)
		{
			this.setContextItemRoot(false);
		}
		else
		{
			this.setLoseItem(loseItems);
			this.setContextItemRoot(true);
		}

		setActiveNormalReviveBtnCollider(cnt);
		setActiveExpertReviveBtnCollider(cnt);
		setActivePerfectReviveBtnCollider(cnt);

		this.setActivate(true);
	}
	
	private void initialize()
	{
		this.setTitleLabel();

		// Zero values blank the timer and experience text and put the normal button in its enabled
		// form before reset hides the popup.
		this.setDeadDelayLabel(0);

		this.setContextExpLabel();

		this.setContextExpValueLabel(0);

		this.setContextItemLabel();

		this.setNormalReviveBtnLabel();

		this.setExpertReviveBtnLabel();

		this.setPerpectReviveBtnLabel();

		this.setActiveNormalReviveBtnCollider(0);

		this.setActiveExpertReviveBtnCollider(0);

		this.setActivePerfectReviveBtnCollider(0);

		this.reset();
	}

	private void setTitleLabel()
	{
		if (null != this.TitleLabel)
		{
			UtilitySetting.SET_LABEL(this.TitleLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(508), Color.yellow);
		}
	}

	private void setDeadDelayLabel(int cnt)
	{
		if (null != this.DeadDelayTimerLabel)
		{
			// The n0 format adds group separators with no decimals, so 1500 shows as "1,500 초"
			// under a comma-grouping culture.
			UtilitySetting.SET_LABEL(this.DeadDelayTimerLabel, string.Format("{0:n0} 초",cnt), Color.yellow);
		}		
	}

	private void setContextExpLabel()
	{
		if (null != this.ContextExpLabel)
		{
			UtilitySetting.SET_LABEL(this.ContextExpLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(509), new Color(255f / 255f, 198f / 255f, 2f / 255f));
		}		
	}

	private void setContextExpValueLabel(int exp)
	{
		if (null != this.ContextExpValueLabel)
		{
			// The two factors of 100 cancel, leaving the raw fraction exp / requirement, and the
			// label multiplies by 100. For example, exp 50 against a 1000 requirement gives 0.05,
			// shown as 5.00%. A zero requirement gives a non-finite float rather than an
			// exception.
			var nEXPPercent = exp * 100f / (S03_DATA_OBJECT.Instance.GET_LEVEL_UP_EXPERIENCE_WITH_LEVEL_DATA(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mLevel) * 100f);	
			UtilitySetting.SET_LABEL(this.ContextExpValueLabel, string.Format("{0:n0} ({1:F2}%)",exp , nEXPPercent * 100), new Color(255f / 255f, 198f / 255f, 2f / 255f));
		}	
	}

	private void setContextItemLabel()
	{
		if (null != this.ContextItemLabel)
		{
			UtilitySetting.SET_LABEL(this.ContextItemLabel, "장비 손실", new Color(255f / 255f, 198f / 255f, 2f / 255f));
		}		
	}

	private void setNormalReviveBtnLabel()
	{
		if (null != this.normalReviveBtnLabel)
		{
			UtilitySetting.SET_LABEL(this.normalReviveBtnLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(511), Color.yellow);
		}
	}

	private void setExpertReviveBtnLabel()
	{
		if (null != this.expertReviveBtnLabel)
		{
			UtilitySetting.SET_LABEL(this.expertReviveBtnLabel, "수호부 (30%)", Color.yellow);
		}
	}

	private void setPerpectReviveBtnLabel()
	{
		if (null != this.perfectReviveBtnLabel)
		{
			UtilitySetting.SET_LABEL(this.perfectReviveBtnLabel, "수호부 (100%)", Color.yellow);
		}
	}

	private void setContextItemRoot(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.ContextItemRoot.gameObject);
	}

	private void setActiveNormalReviveBtnCollider(int cnt)
	{
		if(null != this.normalReviveBtnCollider)
		{
			// Any positive countdown disables the click and grays the sprite; zero or negative
			// re-enables it in white.
			if (cnt > 0)
			{
				this.normalReviveBtnCollider.enabled = false;
				this.normalReviveBtnCollider.GetComponent<UISprite>().color = Color.gray;
			}
			else
			{
				this.normalReviveBtnCollider.enabled = true;
				this.normalReviveBtnCollider.GetComponent<UISprite>().color = Color.white;
			}
		}
	}

	private void setActiveExpertReviveBtnCollider(int cnt)
	{
		if (null == this.expertReviveBtnCollider)
		{
			return;
		}
		// Without item 1106 the button stays disabled and gray whatever cnt is; with it, cnt
		// decides as for the normal button. The tint goes on UIButton.defaultColor, not the
		// sprite.
		var isContain = UtilitySetting.IsContainInventoryInfo(1106);

		if (isContain)
		{
			if (cnt > 0)
			{
				this.expertReviveBtnCollider.enabled = false;
				this.expertReviveBtnCollider.GetComponent<UIButton>().defaultColor = Color.gray;
			}
			else
			{
				this.expertReviveBtnCollider.enabled = true;
				this.expertReviveBtnCollider.GetComponent<UIButton>().defaultColor = Color.white;
			}
		}
		else
		{
			this.expertReviveBtnCollider.enabled = false;
			this.expertReviveBtnCollider.GetComponent<UIButton>().defaultColor = Color.gray;
		}
	}

	private void setActivePerfectReviveBtnCollider(int cnt)
	{
		if (null == this.perfectReviveBtnCollider)
		{
			return;
		}

		var isContain = UtilitySetting.IsContainInventoryInfo(1107);

		if (isContain)
		{
			if (cnt > 0)
			{
				this.perfectReviveBtnCollider.enabled = false;
				this.perfectReviveBtnCollider.GetComponent<UIButton>().defaultColor = Color.gray;
			}
			else
			{
				this.perfectReviveBtnCollider.enabled = true;
				this.perfectReviveBtnCollider.GetComponent<UIButton>().defaultColor = Color.white;
			}
		}
		else
		{
			this.perfectReviveBtnCollider.enabled = false;
			this.perfectReviveBtnCollider.GetComponent<UIButton>().defaultColor = Color.gray;
		}
	}

	/// <summary>
	/// Entries with index 0 or below are skipped but keep their position, so slot i always matches
	/// entry i; slots not written here keep whatever sprites they last had.
	/// </summary>
	private void setLoseItem(List<ITEM_FACTOR> loseItems)
	{
		if (loseItems == null)
		{
			return;
		}

		for (int i = 0; i < loseItems.Count; i++)
		{
			if (loseItems[i].mIndex <= 0)
			{
				continue;
			}

			if (null != ItemBgIconSpr)
			{
				ItemBgIconSpr[i].atlas = ItemAtlas[7];
				// The background name comes from the grade, so grade 3 gives UI_SLOT_ITEM03.
				ItemBgIconSpr[i].spriteName = string.Format("UI_SLOT_ITEM0{0}", UtilitySetting.GetItemGrade(loseItems[i].mIndex));
			}

			if (null != ItemBgIconSpr)
			{
				ItemIconSpr[i].atlas = this.Get_EquipIcon_Atals(loseItems[i].mIndex);
				ItemIconSpr[i].spriteName = UtilitySetting.GET_ITEM_2DSPR_NAME(
					S03_DATA_OBJECT.Instance.GET_2D_DATA_NUMBERE_WITH_ITEM_DATA(loseItems[i].mIndex));
			}
		}

	}

	/// <summary>
	/// Maps the equipment minor type to an atlas slot: 1 and 10 to 14 use slot 6, 2 and 6 use 4, 3
	/// uses 5, 4 uses 1, 5 uses 2, 7 uses 3 and 9 uses 0. Values below 1, 8 and anything else
	/// return null.
	/// </summary>
	public UIAtlas Get_EquipIcon_Atals(int itemIndex)
	{
		var minorType = S03_DATA_OBJECT.Instance.GET_EQUIP_INFO_2_WITH_ITEM_DATA(itemIndex);

		if (minorType < 1)
		{
			return null;
		}

		switch (minorType)
		{
			case 1://모자
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			return ItemAtlas[6];
			case 2://갑옷
			case 6:
			return ItemAtlas[4];
			case 3://발
			return ItemAtlas[5];
			case 4://주무기
			return ItemAtlas[1];
			case 5://보조무기
			return ItemAtlas[2];
			case 7://전용
			return ItemAtlas[3];
			case 9://각오
			return ItemAtlas[0];
			default:
			return null;
		}
	}	

	private void setActivate(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, this.gameObject);
	}

	/// <summary>
	/// Only hides the object; labels, sprites and colliders keep their last state.
	/// </summary>
	private void reset()
	{
		this.setActivate(false);
	}
};
