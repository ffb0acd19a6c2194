/*
 * Base class for a UI screen that owns a list of content panels and shows one at a time.
 * Initialize creates the history list and initializes each panel with its list position.
 * ActiveUIObjContentsOnlyOne shows one panel, hides the rest and records the shown index.
 * BackActiveUIObjContents drops the current index from that history and shows again the last index
 * left. Subclasses call setData before base.Initialize so the UIPanel depth can be applied to the
 * registered object.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIObj : MonoBehaviour
{
	public List<UIObjContents> uiObjContents;
	public int CurrentActiveContentsIndex;
	/// <summary>
	/// Holds indexes in first-shown order with no duplicates; showing a listed panel again does not
	/// move it to the end.
	/// </summary>
	protected List<int> activeContents;
	
	protected bool active;
	protected int panelDepth;

	public UtilitySetting.E_SCENE_TYPE CurrSceneType { get; private set; }
	public GameObject CurrSceneUIObj { get; private set; }

	public void Setactivate(bool isActive)
	{
		this.setactivate(isActive);
	}
	public UIObjContents FindCurrentActiveUIContents(int index)
	{
		if(!isValidUIContents())
			return null;

		if(!this.isValidUIContentsIndex(index))
			return null;
		
		return uiObjContents[index];
	}
	
	/// <summary>
	/// Matches the first panel whose object name contains name as a substring, so a short name can
	/// match a longer one; no match gives -1 and thus null.
	/// </summary>
	public UIObjContents FindCurrentActiveUIContents(string name)
	{ 
		if(!this.isValidUIContents())
			return null;
		
		if(!this.isValidUIContentsName(name))
			return null;
		
		int findIndex = -1;
		
		for(int i=0; i<uiObjContents.Count; i++)
		{
			if(uiObjContents[i].CurrContentsObj.name.Contains(name))
			{
				findIndex = i;
				break;
			}
		}

		return this.FindCurrentActiveUIContents(findIndex);
	}
	public int FindCurrentActiveUIContentsIndexByName(string name)
	{ 
		if(!this.isValidUIContents())
			return -1;
		
		if(!this.isValidUIContentsName(name))
			return -1;
		
		int findIndex = -1;
		
		for(int i=0; i<uiObjContents.Count; i++)
		{
			if(uiObjContents[i].CurrContentsObj.name.Contains(name))
			{
				findIndex = i;
				break;
			}
		}

		return findIndex;
	}
	public void ResetDataAllActiveUIContents()
	{
		if(!this.isValidUIContents()) 
			return;

		for(int i=0; i<this.uiObjContents.Count; i++)
		{
			this.uiObjContents[i].ResetData();
		}
	}
	/// <summary>
	/// Every slot in the list must be non-null, since each index other than the target is hidden
	/// through deActivateUIWithContents.
	/// </summary>
	public void ActiveUIObjContentsOnlyOne(int index)
	{
		if(!this.isValidUIContents())
			return;
		
		if(!this.isValidUIContentsIndex(index))
			return;

		for(int i=0; i<this.uiObjContents.Count; i++)
		{
			if(i == index) 
			{
				this.CurrentActiveContentsIndex = i;
				this.activateUIWithContents(i);
			}
			else 
			{
				this.deActivateUIWithContents(i);
			}
		}
	}
	public void BackActiveUIObjContents()
	{
		if(!this.isValidUIContents())
			return;
		
		if(!this.isValidUIContentsIndex(this.CurrentActiveContentsIndex))
			return;

		// Example: showing 0, then 2, then 0 leaves the history as [0, 2] with 0 current; Back
		// removes 0 and shows 2. With an empty history the current panel is only hidden, and
		// CurrentActiveContentsIndex keeps its value.
		this.activeContents.Remove(this.CurrentActiveContentsIndex);

		if(activeContents.Count <= 0)
		{
			deActivateUIWithContents(this.CurrentActiveContentsIndex);
		}
		else
		{
			this.CurrentActiveContentsIndex = activeContents[activeContents.Count - 1];
			this.ActiveUIObjContentsOnlyOne(this.CurrentActiveContentsIndex);
		}
	}

	public virtual void Initialize(int depth)
	{
		if(null != uiObjContents)
		{
			if(null == this.activeContents)
			{
				activeContents = new List<int>();
			}

			for(int i=0; i<uiObjContents.Count; i++)
			{
				uiObjContents[i].Initialize(i, uiObjContents[i].gameObject);
			}
		}

		if(null != CurrSceneUIObj)
		{
			// The registered object must carry a UIPanel; GetComponent returns null otherwise and
			// the depth assignment throws.
			UIPanel uiPane = CurrSceneUIObj.GetComponent<UIPanel>();
			uiPane.depth = depth;
		}
	}

	public virtual void DeInitialize()
	{
		if(null != uiObjContents)
		{
			for(int i=0; i<uiObjContents.Count; i++)
			{
				uiObjContents[i].DeInitializeContents();
			}
		}
	}
	
	public virtual void ActivateUI()
	{
	}

	public virtual void DeActivateUI()
	{
	}

	protected void activateUIWithContents(int index)
	{
		CurrentActiveContentsIndex = index;
		UIObjContents ui = null;

		// Before Initialize has created activeContents, ui stays null and the call shows nothing.
		if(activeContents != null)
		{
			ui = this.FindCurrentActiveUIContents(index);
			if(!activeContents.Contains(ui.CurrContentsIndex))
			{
				activeContents.Add(ui.CurrContentsIndex);
			}
		}
		
		if(null != ui)
		{
			ui.SetActiveContents(true);
		}
	}
	protected void deActivateUIWithContents(int index)
	{
		this.FindCurrentActiveUIContents(index).SetActiveContents(false);
	}

	private bool isValidUIContentsName(string name)
	{
		if(string.IsNullOrEmpty(name))
		{
			return false;
		}
		
		return true;
	}
	private bool isValidUIContentsIndex(int findIndex)
	{
		if(!isValidUIContents())
			return false;
		
		if(findIndex < 0 || findIndex >= uiObjContents.Count)
		{
			return false;
		}
		
		if(null == uiObjContents[findIndex])
		{
			return false;
		}
		
		return true;
	}
	private bool isValidUIContents()
	{
		if(null == uiObjContents)
			return false;
		
		return true;
	}
	
	protected void setactivate(bool isActivate)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActivate, this.gameObject);
	}
	protected void	setData(UtilitySetting.E_SCENE_TYPE type, GameObject UIObj)
	{
		CurrSceneType = type;
		
		if(null != UIObj)
		{
			CurrSceneUIObj = UIObj;
		}
	}
}
