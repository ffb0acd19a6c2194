using UnityEngine;

public class UIInven_Registration : UIObjContents 
{
	public UILabel					registrationPotionLabel;	/// Potion 등록하기 Label
	public UILabel					registrationItemLabel;		/// 아이템 등록하기 Label
	public UIEquipmentInfo			EquipInfo;					/// 아이템 등록시키기 위해 선택되어진 아이템 정보
	public UIPotionScrollView		ScrollView;					/// 누르기 범위 Scrollview
	public UIInvenHotItemPotionSet	HotInvenItemSet;			/// 단축키별 등록 시킨 아이템 셋 정보

	/// <summary>
	/// 인벤토리 아이템 선택 이벤트 함수
	/// </summary>
	public void OnSelectInvenItem(int currSelectItemIndex, int currSelectItemSlotIndex, int currSelectItemInfoSlotIndex, int currSelectedRegisterSlotIndex, UIAtlas atlas)
	{
		if(null != this.ScrollView)
		{
			this.ScrollView.OnCurrSelectItem(currSelectItemSlotIndex);
		}

		// While the hotkey slot picker is active, a click assigns the item to that slot and does
		// not open its info panel.
		if(HotInvenItemSet.IsBlockObjActivate())
		{
			sendNetworkChangeUseItem(currSelectedRegisterSlotIndex, currSelectItemIndex);
		}else{
			// 현재 선택된 아이템의 정보를 컨트롤한다.
			if (null != this.EquipInfo)
			{
				this.EquipInfo.SetActivate(true, 2, -1, currSelectItemInfoSlotIndex, atlas);
			}
		}
	}

	/// <summary>
	/// 아이템 포션 핫키 등록시 선택된 아이템 리셋 처리
	/// </summary>
	public void ResetSelectedInvenItem()
	{
		//- 인벤토리의 현재 선택된 아이템을 비워준다.
		if(null != this.ScrollView)
		{
			this.ScrollView.Reset();
		}
		
		//- 인벤토리의 현재 선택된 아이템의 정보를 비워준다.
		if(null != this.EquipInfo)
		{
			this.EquipInfo.Reset();
		}
	}

	/// <summary>
	/// 아이템 포션 핫키 등록시 인벤토리 정보 리셋 처리
	/// </summary>
	public void UpdateItemHotKeyData()
	{
		S01_GLOBAL_OBJECT.Instance.PLAY_UI_EFFECT_SOUND(287);
		Reset();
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
	/// 리셋 함수
	/// </summary>
	public override void Reset(int type = 0)
	{
		//- 인벤토리의 현재 선택된 아이템을 비워준다.
		if(null != this.ScrollView)
		{
			this.ScrollView.Reset();
		}
		
		//- 인벤토리에 현재 선택된 아이템의 정보를 비워준다.
		if(null != this.EquipInfo)
		{
			this.EquipInfo.Reset();
		}

		//- 인벤슬롯에 바인드 해둔 아이템셋 정보를 비워준다.
		if(null != this.HotInvenItemSet)
		{
			this.HotInvenItemSet.Reset();
		}
		
		base.Reset(0);
	}

	/// <summary>
	/// 초기화 처리를 하는 함수
	/// </summary>
	private void initialize()
	{
		setRegistrationLabel();
		setNeedRegistrationLabel();

		if(null != EquipInfo)
		{
			EquipInfo.Initialize();
		}

		//- 스크롤뷰 초기화
		if(null != ScrollView)
		{
			ScrollView.Initialize();
		}

		//- 슬롯에 바인딩한 아이템셋을 초기화 해준다.
		if(null != HotInvenItemSet)
		{
			HotInvenItemSet.Initialize(); 
		}
	}

	/// <summary>
	/// 아이템 등록시키기 Label 설정 처리를 하는 함수
	/// </summary>
	private void setNeedRegistrationLabel() 
	{
		if(null != registrationItemLabel)
		{
			UtilitySetting.SET_LABEL(registrationItemLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(371) ,  Color.white);
		}
	}

	/// <summary>
	/// 포션 등록시키기 Label 설정 처리를 하는 함수
	/// </summary>
	private void setRegistrationLabel()
	{
		if(null != registrationPotionLabel)
		{
			UtilitySetting.SET_LABEL(registrationPotionLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(303) ,  Color.white);
		}
	}

	/// <summary>
	/// 새로 교체되는 아이템이 기존꺼랑 같으면 교체 불가능하므로 이를 Check해야 할 때 사용
	/// </summary>
	private bool isCheckAlreadyUseItemExist(int itemIndex)
	{
		bool isSame = false;

		// Zero or negative entries are empty hotkey slots and are skipped.
		for(int i = 0 ; i < S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo.Length ; ++i)
		{
			if(0 >= S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i])
			{
				continue;
			}

			// The item is rejected if it is already in any hotkey slot, including the slot it is
			// about to replace.
			if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mItemHotkeyInfo[i] == itemIndex)
			{
				isSame = true;
				break;
			}
		}

		return isSame;
	}

	/// <summary>
	/// 아이템 핫키 등록 시키는 부분 Packet
	/// </summary>
	private void sendNetworkChangeUseItem(int slotIndex, int slotItemIndex)
	{
		//서버는 핫키슬롯 인덱스+1값을 사용중임 클라는 기존 인덱스 그래서 여기서 클라인덱스+1을 해서넘겨줌~
		slotIndex = slotIndex + 1;

		// A duplicate shows a message and sends no packet.
		if(isCheckAlreadyUseItemExist(slotItemIndex))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(341) ,  Color.red);
		}else{
			S02_NETWORK_OBJECT.Instance.T_SET_ITEM_HOTKEY(slotIndex , slotItemIndex);
		}
	}


}
