using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI 아이템 버리기 처리 하기 위한 Class
/// </summary>
public class UIInven_ItemThrowAway : MonoBehaviour 
{
	/// <summary>
	/// The serialized UILabel fields below may be left unassigned in the scene, so each setter
	/// null-checks its label before writing.
	/// </summary>
	public UILabel			UpperDescLabel;				/// 상단 설명 Lebel
	public UILabel			LowerDescLabel;				/// 하단 설명 Lebel
	public UILabel			ItemThrowAwayBtnLabel;		/// 아이템 버리기 Btn Label
	public UILabel			SilverThrowAwayBtnLabel;	/// 실버 버리기 Btn Label
	public UILabel			ItemSellTotalSilverLabel;	/// 아이템 판매 합계 실버 Label
	public UILabel			TotalSilverLabel;			/// 총 실버 Label
	public UILabel			SellBtnLabel;				/// 판매하기 Btn Label

	/// <summary>
	/// Set to -1 by reset() when nothing is selected. RemoveData updates it before calling
	/// reSetData(1), because that call uses it to find the entry to subtract.
	/// </summary>
	private int currSelectedInvenInfoSlotIndex;			/// 현재 선택된 인벤 정보 슬롯 Index
	private int currSelectedItemAmount; 				/// 현재 선택된 아이템 양
	/// <summary>
	/// The queue of slots waiting to be discarded or sold. Only the head entry is ever sent; each
	/// server reply removes that entry and sends the next one.
	/// </summary>
	private List<tempThrowAwayItemData> throwAwayItemList; 	/// 실제 버리기 위한 아이템 리스트

	/// <summary>
	/// 초기화 처리를 하는 함수
	/// </summary>
	public void Initialize()
	{
		initialize();
	}

	/// <summary>
	/// 활성화 유무를 체크하는 함수
	/// </summary>
	/// <param name="isActive">활성화 유무 값</param>
	public void SetActivate(bool isActive)
	{
		setActivate(isActive);
	}

	/// <summary>
	/// 버리기 데이터 추가
	/// </summary>
	public void AddData(int amount, int itemIndex, int invenInfoSlotIndex)
	{
		// The latest selection is recorded first, even if the item turns out to be in the list
		// already.
		currSelectedInvenInfoSlotIndex	= invenInfoSlotIndex;
		currSelectedItemAmount			= amount;

		tempThrowAwayItemData tempThrowAwayItem = new tempThrowAwayItemData();
		tempThrowAwayItem.itemInventoryInfoSlotIndex	= currSelectedInvenInfoSlotIndex;
		tempThrowAwayItem.itemInventoryInfoSlotItemIndex= itemIndex;
		tempThrowAwayItem.itemInventoryInfoSlotAmount 	= amount;

		// Whether an entry counts as already present depends on how tempThrowAwayItemData defines
		// equality, because a new instance is compared here.
		if(false == throwAwayItemList.Contains(tempThrowAwayItem))
		{
			throwAwayItemList.Add(tempThrowAwayItem);
		}

		// Recomputes the total over the whole list, including the entry just added.
		reSetData(0);
	}

	/// <summary>
	/// 버리기 데이터 삭제
	/// </summary>
	public void RemoveData(int amount, int itemIndex, int invenInfoSlotIndex)
	{
		currSelectedInvenInfoSlotIndex = invenInfoSlotIndex;
		// This must run while the entry is still in the list. reSetData(1) sums every entry and
		// then subtracts the entry for this slot. For example, with slot A at 10 x 2 and slot B at
		// 5 x 1, removing B shows 25 - 5 = 20.
		reSetData(1); 	//- 금액 변경

		tempThrowAwayItemData tempThrowAwayItem = new tempThrowAwayItemData();
		tempThrowAwayItem.itemInventoryInfoSlotIndex	= currSelectedInvenInfoSlotIndex; 
		tempThrowAwayItem.itemInventoryInfoSlotItemIndex= itemIndex;
		tempThrowAwayItem.itemInventoryInfoSlotAmount 	= amount;

		// Removal matches on the slot index alone and removes only the first match.
		for(int i = 0 ; i < throwAwayItemList.Count ; ++i)
		{
			if(throwAwayItemList[i].itemInventoryInfoSlotIndex == invenInfoSlotIndex)
			{
				throwAwayItemList.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// 버리기 슬롯 index에 해당하는 데이터를 리스트에서 찾아내는 함수
	/// </summary>
	public tempThrowAwayItemData FindTempThrowAwayItemData(int inventoryInfoSlotIndex)
	{
		for(int i = 0 ; i < throwAwayItemList.Count ; ++i)
		{
			if(throwAwayItemList[i].itemInventoryInfoSlotIndex == inventoryInfoSlotIndex)
			{
				return throwAwayItemList[i];
			}
		}
		// Returns null when the slot was never added, so callers that dereference the result
		// depend on the slot being present.
		return null;
	}

	/// <summary>
	/// index번째에 있는 리스트값을 찾아내는 함수
	/// </summary>
	/// <param name="index">Index.</param>
	public tempThrowAwayItemData FindTempThrowAwayItemDataByArrayIndex(int index)
	{
		// Out-of-range indexes on either side give null, not an exception.
		if(0 > index)
		{
			return null;
		}
		
		if(throwAwayItemList.Count <= index)
		{
			return null;
		}
		
		return throwAwayItemList[index];
	}

	/// <summary>
	/// 버리기 리스트 슬롯의 다음번째의 데이터를 리스트에서 찾아내는 함수
	/// </summary>
	public int GetNextTempThrowWayItemData(int inventoryInfoSlotIndex)
	{
		return -1;
	}

	/// <summary>
	/// 아직 보내지 않은 리스트가 남아있는지 체크하는 함수
	/// </summary>
	public bool isCheckRemainSellItem()
	{
		// Treats an empty list as having nothing left to send.
		return throwAwayItemList.Count > 0 ? true : false;
	}

	/// <summary>
	/// 초기화 하는 함수
	/// </summary>
	public void Reset()
	{
		reset();
	}

	/// <summary>
	/// 버리기 실행 버튼 클릭시 호출 이벤트 함수
	/// </summary>
	public void OnClickThrowAwayItem()
	{
		// This is null only if Initialize has not run yet.
		if(null == this.throwAwayItemList)
		{
			return;
		}

		if(0 >= this.throwAwayItemList.Count)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(368) ,  Color.red);
			return;
		}
		bool isMyung	= false;
		bool isShin		= false;
		// Grades 3 and 4 are checked on every queued item before anything is sent, so a single
		// top-grade item blocks the whole batch. Item data is looked up by inventory slot index on
		// the current avatar.
		for(int i = 0 ; i < this.throwAwayItemList.Count ; i++)
		{
			if(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) == 3)
			{				
				isMyung	= true;
			}
			if(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) == 4)
			{				
				isShin	= true;
			}
		}

		if(isMyung && isShin)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 명, 신 급 템이 포함되어 있어요~ 판매는 안되요~ " , Color.red);
			return;
		}

		if(isMyung && (!isShin))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 명급 템이 포함되어 있어요~ 판매는 안되요~" , Color.red);
			return;
		}

		if((!isMyung) && isShin)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 신급 템이 포함되어 있어요~ 판매는 안되요~ " , Color.red);
			return;
		}


		// Only the head of the queue is sent here. UpdateThrowAwayItem sends the rest, one at a
		// time, as each server confirmation arrives.
		this.sendNetworkThrowAwayItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
	}

	/// <summary>
	/// 실버 버리기 실행 버튼 클릭시 호출 이벤트 함수
	/// </summary>
	public void OnClickThrowAwaySilver()
	{
		// Zero or negative silver shows a message, and the amount calculator is not opened.
		if(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventorySilverMoney <= 0)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(369) ,  Color.red);
			return;
		}

		// On the character page the page's own calculator takes the amount.
		UIEquiment_new equipment = transform.parent.GetComponent<UIEquiment_new>();
		if(null != equipment)
		{
			equipment.SetThrowAwaySilver();
			return;
		}

		// The parent inventory is looked up by its scene object name. If there is no UIInven
		// component on it, nothing happens.
		UIInven uiInven = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();
		
		if(null != uiInven)
		{
			uiInven.UIPackUp.SetThrowAwaySilver();
		}
	}

	
	/// <summary>
	/// 판매하기 버튼 클릭시 호출 이벤트 함수
	/// </summary>
	public void OnClickSellItem()
	{
		if(null == this.throwAwayItemList)
		{
			return;
		}

		if(0 >= this.throwAwayItemList.Count)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(S03_DATA_OBJECT.Instance.GET_MESSAGE(368) , Color.red);
			return;
		}
		bool isMyung	= false;
		bool isShin		= false;
		// The same grade 3 and 4 block as for discarding, applied to selling.
		for(int i = 0 ; i < this.throwAwayItemList.Count ; i++)
		{
			if(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) == 3)
			{				
				isMyung	= true;
			}
			if(UtilitySetting.GetItemGrade(S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[this.throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) == 4)
			{				
				isShin	= true;
			}
		}

		if(isMyung && isShin)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 명, 신 급 템이 포함되어 있어요~ 판매는 안되요~ " , Color.red);
			return;
		}

		if(isMyung && (!isShin))
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 명급 템이 포함되어 있어요~ 판매는 안되요~ " , Color.red);
			return;
		}

		if((!isMyung) && isShin)
		{
			S01_GLOBAL_OBJECT.Instance.SHOW_MESSAGE_2(" 신급 템이 포함되어 있어요~ 판매는 안되요~ " , Color.red);
			return;
		}

		// Sales are also sent one slot at a time, and UpdateSellItem continues with the next slot.
		this.sendNetworkSellItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
	}

	/// <summary>
	/// 아이템 버리기 ui창 닫기 버튼 클릭시 호출되는 이벤트 함수
	/// </summary>
	public void OnClickClose()
	{
		// Clears the inventory's selection state as well, so check marks do not outlive the panel.
		UIInven uiInven = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();
		if(null != uiInven)
		{
			uiInven.UIPackUp.Reset();
		}

		// Hiding the panel is what makes UIInven_PackUp switch item clicks back to showing item
		// info.
		this.setTotalSilverMoenyLabel(0);
		this.setActivate(false);
	}

	/// <summary>
	/// 현재 활성화 되어있는지 체크
	/// </summary>
	public bool GetIsActiveObj()
	{
		return base.gameObject.activeSelf;
	}

	/// <summary>
	/// 서버로부터 버리기 성공 받았을 경우 갱신시키는 함수
	/// </summary>
	public void UpdateThrowAwayItem()
	{
		// When the list still has entries, this removes the confirmed head and sends the next one.
		// The close-and-refresh branch runs once the list is empty.
		if(isCheckRemainSellItem())
		{
			// 버리기 리스트에 하나씩 지운다.
			throwAwayItemList.RemoveAt(0);
			if(throwAwayItemList.Count > 0)
			{
				sendNetworkThrowAwayItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
			}
		}
		if(false == isCheckRemainSellItem()){
			// 버리기 리스트는 모두지웠다. Ui 갱신
			UIInven uiInven = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();
			if(null != uiInven)
			{
				uiInven.UpdateItem();
			}
			this.OnClickClose();
		}
	}

	/// <summary>
	/// 서버로부터 판매하기 성공 받았을 경우 갱신시키는 함수
	/// </summary>
	public void UpdateSellItem()
	{
		// Same one-at-a-time flow as UpdateThrowAwayItem, but it sends sell requests.
		if(isCheckRemainSellItem())
		{
			// 판매하기 리스트에 하나씩 지운다.
			throwAwayItemList.RemoveAt(0);
			if(throwAwayItemList.Count > 0)
			{
				sendNetworkSellItem(throwAwayItemList[0].itemInventoryInfoSlotIndex, throwAwayItemList[0].itemInventoryInfoSlotAmount);
			}
		}
		if(false == isCheckRemainSellItem()){
			// 판매하기 리스트는 모두 지웠으므로 Ui 갱신
			UIInven uiInven = UIController.Instance.FindCurrentSceneActivatUIObjByName(UtilitySetting.E_SCENE_TYPE.PLAY, "UIInven").CurrSceneUIObj.GetComponent<UIInven>();
			if(null != uiInven)
			{
				uiInven.UpdateItem();
			}
			this.OnClickClose();
		}
	}

	/// <summary>
	/// 서버와 버리기 패킷 통신 하는 함수
	/// </summary>
	private void sendNetworkThrowAwayItem(int inventorySlotIndex, int itemAmount)
	{
		// The panel is hidden before the request, so the player cannot change the queue while a
		// reply is pending.
		this.setActivate(false);

		// An amount of -1 means nothing is sent. The slot index is not checked here, because
		// silver discards use slot -1 on the same world packet.
		if(-1 != itemAmount)
		{
			S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_WORLD(inventorySlotIndex, itemAmount);
		}
	}

	/// <summary>
	/// 서버와 판매하기 패킷 통신하는 함수
	/// </summary>
	private void sendNetworkSellItem(int inventorySlotIndex, int itemAmount)
	{
		this.setActivate(false);

		// For sales, both the slot and the amount must be other than -1.
		if(-1 != inventorySlotIndex && -1 != itemAmount)
		{
			S02_NETWORK_OBJECT.Instance.T_INVENTORY_TO_SHOP(inventorySlotIndex, itemAmount);
		}
	}

	/// <summary>
	/// type == 0 : 총합 추가, type == 1 : 총합 삭제
	/// </summary>
	private void reSetData(int type)
	{
		// Type 0 gives the full sum. Type 1 gives the full sum minus the entry for
		// currSelectedInvenInfoSlotIndex. Any other type leaves 0 on the label.
		int totalItemSellCost = 0;

		if(0 == type)
		{
			for(int i = 0 ; i < throwAwayItemList.Count ; ++i)
			{
				// Each entry adds sell cost per item times its amount. The cost comes from the
				// item that is in the slot now.
				totalItemSellCost += (S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) * throwAwayItemList[i].itemInventoryInfoSlotAmount); 
			}
		}

		if(1 == type)
		{
			for(int i = 0 ; i < throwAwayItemList.Count ; ++i)
			{
				totalItemSellCost += (S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA (S01_GLOBAL_OBJECT.Instance.mG_AVATAR_INFO[UtilitySetting.CURR_AVATAR_INDEX].mInventoryInfo[throwAwayItemList[i].itemInventoryInfoSlotIndex].mIndex) * throwAwayItemList[i].itemInventoryInfoSlotAmount); 
			}

			for(int i = 0 ; i < throwAwayItemList.Count ; ++i)
			{
				if(throwAwayItemList[i].itemInventoryInfoSlotIndex == currSelectedInvenInfoSlotIndex)
				{
					// The subtraction uses the item index stored in the entry, not the live slot
					// contents, so the two match only while the slot is unchanged.
					totalItemSellCost = totalItemSellCost - (S03_DATA_OBJECT.Instance.GET_SELL_COST_WITH_ITEM_DATA(throwAwayItemList[i].itemInventoryInfoSlotItemIndex) * throwAwayItemList[i].itemInventoryInfoSlotAmount);
					break;
				}
			}
		}

		this.setTotalSilverMoenyLabel(totalItemSellCost);
	}

	/// <summary>
	/// 판매하기 Btn Label 컨트롤
	/// </summary>
	private void setSellBtnLabel()
	{
		if(null != SellBtnLabel)
		{
			UtilitySetting.SET_LABEL(SellBtnLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(364) ,  Color.white);
		}
	}

	/// <summary>
	/// 총 실버 Label 컨트롤
	/// </summary>
	private void setTotalSilverMoenyLabel(int totalSiver)
	{
		if(null != TotalSilverLabel)
		{
			// The "n0" format adds group separators and no decimals. For example, 1234567 is shown
			// as 1,234,567, with the separator depending on the current culture.
			UtilitySetting.SET_LABEL(TotalSilverLabel , string.Format("{0:n0}", totalSiver) ,  new Color(1.0f, 0.7764706f, 0.007843138f));
		}
	}

	/// <summary>
	/// 아이템 판매 합계실버 Label 컨트롤
	/// </summary>
	private void setItemSellTotalSilverLabel()
	{
		if(null != ItemSellTotalSilverLabel)
		{
			UtilitySetting.SET_LABEL(ItemSellTotalSilverLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(365) ,  new Color(0.7725490f, 0.7294118f, 0.6588235f));
		}
	}

	/// <summary>
	/// 실버 버리기 Btn Label 컨트롤
	/// </summary>
	private void setSilverThrowAwayBtnLabel()
	{
		if(null != SilverThrowAwayBtnLabel)
		{
			UtilitySetting.SET_LABEL(SilverThrowAwayBtnLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(366) ,  Color.red);
		}
	}

	/// <summary>
	/// 아이템 버리기 Btn Label 컨트롤
	/// </summary>
	private void setItemThrowAwayBtnLabel()
	{
		if(null != ItemThrowAwayBtnLabel)
		{
			UtilitySetting.SET_LABEL(ItemThrowAwayBtnLabel , S03_DATA_OBJECT.Instance.GET_MESSAGE(367) ,  Color.red);
		}
	}

	/// <summary>
	/// 하단 설명 label 컨트롤
	/// </summary>
	private void setLowerDescLabel()
	{
	}

	/// <summary>
	/// 상단 설명 Label 컨트롤
	/// </summary>
	private void setUpperDescLabel()
	{
	}

	/// <summary>
	/// 초기화
	/// </summary>
	private void initialize()
	{
		// The list is created only once. Later calls reuse it, and reset() empties it.
		if(null == this.throwAwayItemList)
		{
			this.throwAwayItemList = new List<tempThrowAwayItemData>();
		}

		setUpperDescLabel();
		setLowerDescLabel();
		setItemThrowAwayBtnLabel();
		setSilverThrowAwayBtnLabel();
		setItemSellTotalSilverLabel();
		setTotalSilverMoenyLabel(0);
		setSellBtnLabel();

		// Clears the selection and the list after the labels are set, then starts hidden.
		reset();

		setActivate(false);
	}

	/// <summary>
	/// 활성화 유무를 체크하는 함수
	/// </summary>
	/// <param name="isActive">활성화 유무 값</param>
	private void setActivate(bool isActivate)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate , this.gameObject);
	}

	/// <summary>
	/// 초기화하는 함수
	/// </summary>
	private void reset()
	{
		// -1 marks "no selection".
		currSelectedInvenInfoSlotIndex	= -1;
		currSelectedItemAmount 			= -1;

		setTotalSilverMoenyLabel(0);

		if(null != throwAwayItemList)
		{
			throwAwayItemList.Clear();
		}
	}
}
