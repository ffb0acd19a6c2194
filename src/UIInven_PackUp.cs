using UnityEngine;

/// <summary>
/// Inventory 안에 자질구레한 Ui 컨트롤하기 위한 Class
/// </summary>
public class UIInven_PackUp : UIObjContents 
{
	public UILabel					SortBtnLabel;			/// 정렬 Btn Label
	public UILabel					TotalItemCntLabel;		/// 총 Item Count Label
	public UILabel					ThrowUpLabel;			/// 선택된 인벤토리 아이템 표시 Label
	public GameObject				SortBtnRoot;			/// 소팅 Btn
	public UIInvenScrollView		ScrollView;				/// 인벤토리 Item Scrollview
	/// <summary>
	/// The item info panel is shown only while the discard panel is hidden. The two modes share
	/// item clicks.
	/// </summary>
	public UIEquipmentInfo			CurrSelectItemInfo;		/// 현재 선택된 아이템 정보
	public UIInven_ItemThrowAway 	ItemThrowAwayInfo;		/// 아이템 버리기 Info
	public UIInven_Calculater		CalculaterInfo;			/// 계산기

	/// <summary>
	/// 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>	
	public void OnClickSortBtn()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		if(null != SortBtnRoot)
		{
			SortBtnRoot.SetActive(!SortBtnRoot.activeSelf);
		}
	}

	/// <summary>
	/// 무기 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickSortWeapons()
	{
		getSortItemType(1);
		OnClickSortBtn();
	}

	/// <summary>
	/// 방어구 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickSortArmors()
	{
		getSortItemType(2);
		OnClickSortBtn();
	}	
	
	/// <summary>
	/// 장신구 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickAccessories()
	{
		getSortItemType(3);
		OnClickSortBtn();
	}	
	
	/// <summary>
	/// 코스튬 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickCostumes()
	{
		getSortItemType(4);
		OnClickSortBtn();
	}	
	
	/// <summary>
	/// 망토 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickCloaks()
	{
		getSortItemType(5);
		OnClickSortBtn();
	}	
	
	/// <summary>
	/// 탈것 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickVehicles()
	{
		getSortItemType(6);
		OnClickSortBtn();
	}	
	
	/// <summary>
	/// 정령 소팅 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickMystics()
	{
		getSortItemType(7);
		OnClickSortBtn();
	}

	/// <summary>
	/// 인벤토리 사이즈 늘리기 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickInCreaseInvenSize()
	{
		Debug.Log("!! OnClick InCrease Inven Size !!");
	}

	/// <summary>
	/// 인벤토리 아이템 선택 이벤트 함수
	/// </summary>
	public void OnSelectInvenItem(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInveninfoSlotIndex, UIAtlas atlas)
	{
		if(null == this.ItemThrowAwayInfo)
		{
			return;
		}

		if(ItemThrowAwayInfo.GetIsActiveObj())
		{
			// The flag is the inverse of the item's current check state, so each click toggles it.
			bool isChecker = !this.ScrollView.OnCurrSwitchCheckerItem(currSelectItemIndex);

			if(null != this.ScrollView)
			{
				// 인벤토리안의 아이템의 Checker UI를 Active 시킨다. 
				this.ScrollView.OnCurrCheckerItem(currSelectItemIndex , isChecker);
			}

			if(isChecker)
			{
				// For stacks with more than one item, the calculator opens so the player can
				// choose an amount, and the item is not queued yet. A single item is queued with
				// its whole stack count.
				if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInveninfoSlotIndex].mDuplication > 1)
				{
				    if(null != CalculaterInfo)
				    {
						CalculaterInfo.SetActivate(1, this.ScrollView.OnCurrSwitchCheckerItem(currSelectItemIndex), S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInveninfoSlotIndex].mIndex, currSelectItemInveninfoSlotIndex, 0);
				    }
				}
				else
				{
					this.ItemThrowAwayInfo.AddData(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInveninfoSlotIndex].mDuplication, S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[currSelectItemInveninfoSlotIndex].mIndex, currSelectItemInveninfoSlotIndex);
				}
			}else
			{
				// Unchecking depends on the slot already being in the discard list. It reads the
				// stored amount and item index from that entry.
				this.ItemThrowAwayInfo.RemoveData(
					this.ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInveninfoSlotIndex).itemInventoryInfoSlotAmount, 
					this.ItemThrowAwayInfo.FindTempThrowAwayItemData(currSelectItemInveninfoSlotIndex).itemInventoryInfoSlotItemIndex,
					currSelectItemInveninfoSlotIndex
					);
			}

		}else{
			// Outside discard mode, a click only highlights the item and opens its info panel.
			if(null != this.ScrollView)
			{
				this.ScrollView.OnCurrSelectItem(currSelectItemIndex);
			}
				
			// 현재 선택된 아이템의 정보를 컨트롤한다.
			if(null != this.CurrSelectItemInfo)
			{
				this.CurrSelectItemInfo.SetActivate(true, 1, currSelectItemSlotIndex, currSelectItemInveninfoSlotIndex, atlas);
			}
		}
	}

	/// <summary>
	/// 판매하기 처리 후 재정렬 되는 함수
	/// </summary>
	public void ReOrganizeUpdatePackUpItem()
	{
		//- 비워준다.
		if(null != this.ScrollView && false == this.ItemThrowAwayInfo.gameObject.activeSelf)
		{
			// Each part is refreshed only if it is hidden, so an open discard panel keeps the
			// current check marks.
			this.ScrollView.ReFreshScrollView();
		}

		if(null != this.CurrSelectItemInfo && false == this.CurrSelectItemInfo.gameObject.activeSelf)
		{
			this.CurrSelectItemInfo.Reset();
		}

		if(null != this.CalculaterInfo && false == this.CalculaterInfo.gameObject.activeSelf)
		{
			this.CalculaterInfo.Reset();
		}
	}

	/// <summary>
	/// 아이템 버리기 처리
	/// </summary>
	public void UpdatePackUpItem()
	{
		// Reset ignores its type argument and always passes 0 to the base.
		Reset(1);
	}

	/// <summary>
	/// 아이템 버리기 Btn 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickThrowAway()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(3);

		// UI 보여지기전에 변화를 해준다.
		//- 비워준다.
		if(null != this.ScrollView)
		{
			// Selections and the discard queue are cleared before the panel is toggled, so
			// reopening always starts empty.
			this.ScrollView.Reset();
		}
		
		// UI 보여지기 전에 변화를 해준다.
		//- 비워준다.
		if(null != this.CurrSelectItemInfo)
		{
			this.CurrSelectItemInfo.Reset();
		}
		
		// 버리기 Ui 컨트롤
		if(null != this.ItemThrowAwayInfo)
		{
			this.ItemThrowAwayInfo.Reset();
			// Toggles the panel. The same button both opens and closes discard mode.
			this.ItemThrowAwayInfo.SetActivate(!this.ItemThrowAwayInfo.GetIsActiveObj());
		}
	}

	/// <summary>
	/// 버리기 아이템 리스트 데이터 추가
	/// </summary>
	public void SetItemThrowAwayInfoData(int itemAmount, int itemIndex, int invenInfoSlotIndex)
	{
		// Input from the calculator is ignored unless the discard panel is open.
		if(!this.ItemThrowAwayInfo.GetIsActiveObj())
		{
			return;
		}

		if(null != this.ItemThrowAwayInfo)
		{
			this.ItemThrowAwayInfo.AddData(itemAmount, itemIndex, invenInfoSlotIndex);
		}
	}

	/// <summary>
	/// 실버 버리기 Ui 컨트롤
	/// </summary>
	public void SetThrowAwaySilver()
	{
		if(null != CalculaterInfo)
		{
			// Mode 2 with slot -1 sets the calculator to enter a silver amount, not an item
			// amount.
			CalculaterInfo.SetActivate(2, true, -1 , -1, 0);
		}
	}

	/// <summary>
	/// 실버 버리기 서버 통신 처리
	/// </summary>
	public void SetThrowAwaySilverInfoData(int currItemAmount)
	{
		// Slot -1 tells the world-drop packet to use silver, not an inventory item.
		S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_WORLD(-1, currItemAmount);
	}

	/// <summary>
	/// 초기화 함수
	/// </summary>
	public override void InitializeContents()
	{
		initialize();

		base.InitializeContents();
	}

	/// <summary>
	/// 초기화 함수
	/// </summary>
	public override void Reset(int type = 0)
	{
		//- Scrollview 비우기
		if(null != this.ScrollView)
		{
			ScrollView.Reset();
		}

		//- CurrSelectItemInfo 비우기
		if(null != this.CurrSelectItemInfo)
		{
			this.CurrSelectItemInfo.Reset();
		}

		//- 계산기 비우기
		if(null != this.CalculaterInfo)
		{
			this.CalculaterInfo.Reset();
		}

		base.Reset(0);
	}

	/// <summary>
	/// 소팅할 인벤토리 정보를 받아오는 함수
	/// </summary>
	private void getSortItemType(int type)
	{
		UIInven uiInven = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();

		if(null != uiInven)
		{
			uiInven.ReSortItemListType(type);
		}
	}

	/// <summary>
	/// 선택된 인벤토리 아이템 표시 Label 초기화 함수
	/// </summary>
	private void setThrowUpLabel()
	{
		if(null != ThrowUpLabel)
		{
			UtilitySetting.SET_LABEL(ThrowUpLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(358) ,  Color.white);
		}
	}

	/// <summary>
	/// 소팅 Btn Label 초기화 처리
	/// </summary>
	private void setSortBtnLabel(int sortIndex)
	{
		// Indexes 1 to 7 match the category values passed by the sort buttons above. Any other
		// value shows the "all" label.
		string sortLabel = string.Empty;

		switch(sortIndex)
		{
			case 0	: sortLabel	= S03_DATA_OBJECT.Instance.GET_MESSAGE(128); // 전체보기
			break;
			case 1	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(174); // 무기 
			break;
			case 2	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(121); // 방어구   
			break;
			case 3	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(134); // 장신구 
			break;
			case 4	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(129); // 코스튬 
			break;
			case 5	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(136); // 망토
			break;
			case 6	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(130); // 탈것
			break;
			case 7	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(126); // 정령
			break;
			default	: sortLabel = S03_DATA_OBJECT.Instance.GET_MESSAGE(128); // 전체보기 
			break;
		}

		if(null != SortBtnLabel)
		{
			UtilitySetting.SET_LABEL(SortBtnLabel , sortLabel ,  Color.white);
		}
	}

	/// <summary>
	/// 총 Item Count 초기화 처리
	/// </summary>
	private void setTotalItemLabel()
	{
		if(null != TotalItemCntLabel)
		{
			//- 가방의 사용 현황 표시로 표시해주어야 함
			UtilitySetting.SET_LABEL(TotalItemCntLabel , UtilitySetting.GetOccupiedInventorySize() + "/" + S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfoSize ,  Color.white);
		}
	}

	/// <summary>
	/// 초기화 Function
	/// </summary>
	private void initialize()
	{
		if(null != CalculaterInfo)
		{
			CalculaterInfo.Initialize();
		}

		if(null != CurrSelectItemInfo)
		{
			CurrSelectItemInfo.Initialize();
		}

		if(null != ItemThrowAwayInfo)
		{
			ItemThrowAwayInfo.Initialize();
		}

		setSortBtnLabel(0);
		setTotalItemLabel();
		setThrowUpLabel();

		if(null != SortBtnRoot)
		{
			SortBtnRoot.SetActive(false);
		}

	}
}
