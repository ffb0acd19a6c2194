/*
 * Draws one menu tab as either selected or unselected. Selected shows the background and select
 * sprites with a white label and icon; unselected hides both sprites and greys the label and icon.
 * Clicks are forwarded, with the tab's index, to the in-game left top menu. The flag passed to
 * Initialze fixes the state, and Reset re-applies that same state.
 */
using UnityEngine;

public class UIMenuTab : MonoBehaviour {

	public UISprite tabBGSpr;
	public UISprite selectBgSpr;
	public UILabel tabLabel;
	public UISprite tabIconSpr;
	
	private bool isDefaultActive = false;
	private int currTabMenuIndex = 0;

	public void Initialze(bool isDefaultActiveTabMeu, int index)
	{
		isDefaultActive = isDefaultActiveTabMeu;
		currTabMenuIndex = index;
		this.initialize();
	}
	public void Reset()
	{
		this.reset();
	}
	public void OnClickMenuTab()
	{
		// Clicks are ignored while no UIInGame instance exists.
		if(null != UIInGame.Instance)
		{
			UIInGame.Instance.LeftTopMenu.SetActiveTab(this.currTabMenuIndex);
		}
	}

	private void initialize()
	{
		this.reset();
	}

	private void	setBgSpr(bool isActive)
	{
		if(null != tabBGSpr)
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, tabBGSpr.gameObject);
	}
	private void	setSelectBgSpr(bool isActive)
	{
		if(null != selectBgSpr)
			UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, selectBgSpr.gameObject);
	}
	private void setMenuTabLabel(bool isActive)
	{
		if(null != tabLabel)
		{
			if(isActive == true)
			{
				tabLabel.color = Color.white;
			}
			else
			{
				tabLabel.color = Color.gray;
			}
		}
	}
	private void setMenuIconSpr(bool isActive)
	{
		if(null != tabIconSpr)
		{
			if(isActive == true)
			{
				tabIconSpr.color = Color.white;
			}
			else
			{
				tabIconSpr.color = Color.gray;
			}
		}
	}

	private void reset()
	{
		if(isDefaultActive)
		{
			setBgSpr(true);
			setSelectBgSpr(true);
			setMenuTabLabel(true);
			setMenuIconSpr(true);
		}
		else
		{
			setBgSpr(false);
			setSelectBgSpr(false);
			setMenuTabLabel(false);
			setMenuIconSpr(false);
		}
	}

}
