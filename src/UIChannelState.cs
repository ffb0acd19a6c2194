/*
 * Drives one entry in a channel list. SetChannelData stores the index, then fills the name label
 * and colors the state label, and the same active flag enables the click collider and shows the
 * selection sprite. Clicking resets the in-game minimap and chat, hides the selection sprite and
 * posts a notice through the network chat call using the stored index. Every widget reference is
 * null-checked, so missing ones are skipped.
 */
using UnityEngine;

public class UIChannelState : MonoBehaviour
{
	public UILabel ChannelNameLabel; 
	public UILabel ChannelStateLabel;
	public UISprite ChannelSelectSpr;
	public BoxCollider ChannelActiveCollider;

	/// <summary>
	/// Only SetChannelData sets this, and the click notice reads it, so a click before any
	/// SetChannelData reports channel 0.
	/// </summary>
	private int currChannelIndex;

	/// <summary>
	/// Sets the channel data.
	/// </summary>
	public void SetChannelData(int _index, int _state, bool _isActive)
	{
		this.currChannelIndex = _index;

		this.setChannelName(_index);

		this.setChannelState(_isActive, _state);

		this.setBoxCollider(_isActive);

		this.setActiveSelectSpr(_isActive);
	}

	/// <summary>
	/// 채널을 변경을 진행합니다.
	/// </summary>
	public void OnClickCurrChannel()
	{
		// 미니맵 초기화
		if (null != UIInGame.Instance)
		{
			UIInGame.Instance.UIMiniMap.Reset();
		}

		if (null != UIInGame.Instance)
		{
			UIInGame.Instance.UIIngameChat.Reset();
		}

		this.setActiveSelectSpr(false);

		// 채널 이동 알림
		S02_NETWORK_OBJECT.Instance.T_CHAT(
			1, 
			string.Format("채널 {0}로 이동 되었습니다.", this.currChannelIndex), 
			"알림");
	}

	private void setActiveSelectSpr(bool _isActive)
	{
		if (null != this.ChannelSelectSpr)
		{
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(_isActive, this.ChannelSelectSpr.gameObject);
		}
	}

	/// <summary>
	/// 채널 상태를 변경
	/// </summary>
	private void setChannelState(bool _isActive, int _state)
	{
		if(null != this.ChannelStateLabel)
		{
			// The inactive state wins: an inactive channel is gray whatever _state is. An active
			// channel with a state of 0 or below is green, and above 0 it is red.
			if (!_isActive)
			{
				UtilitySetting.SET_LABEL(this.ChannelStateLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(311), Color.gray);
			}
			else if (_state <= 0)
			{
				UtilitySetting.SET_LABEL(this.ChannelStateLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(23), Color.green);
			}
			else
			{
				UtilitySetting.SET_LABEL(this.ChannelStateLabel, S03_DATA_OBJECT.Instance.GET_MESSAGE(25), Color.red);
			}
		}
	}

	/// <summary>
	/// 채널 활성화 여부에 따라 콜라이더를 설정합니다.
	/// </summary>
	private void setBoxCollider(bool _isActive)
	{
		if (null != this.ChannelActiveCollider)
		{
			this.ChannelActiveCollider.enabled = _isActive;
		}
	}

	/// <summary>
	/// 채널 인덱스에 맞는 명칭을 출력합니다.
	/// </summary>
	private void setChannelName(int _index)
	{
		string channelString = S03_DATA_OBJECT.Instance.GET_MESSAGE(293);

		if (null != this.ChannelNameLabel)
		{
			// The index is zero-padded to two digits, so 3 gives the prefix plus "03" and 12 gives
			// the prefix plus "12".
			UtilitySetting.SET_LABEL(this.ChannelNameLabel, (channelString + string.Format("{0:D2}", _index)), Color.white);
		}
	}
};
