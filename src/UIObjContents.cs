/*
 * Base for one content panel inside a UIObj. Initialize records the panel's index and object, and
 * then InitializeContents hides it by default. Each SetActiveContents(true) first calls the
 * virtual Reset, so subclasses can refresh their data before the panel appears.
 */
using UnityEngine;

public class UIObjContents : MonoBehaviour
{
	public int CurrContentsIndex { get; private set; }
	public GameObject CurrContentsObj { get; private set; }

	public void Initialize(int index, GameObject go)
	{
		CurrContentsIndex = index;
		
		if(null != go)
		{
			CurrContentsObj = go;
		}
		
		InitializeContents();
	}

	public void SetActiveContents(bool isActive)
	{
		if(isActive)
		{
			Reset();
		}
		
		setActive(isActive);
	}

	public bool IsActiveContents()
	{
		// activeSelf reflects this object's own flag, not whether its parents are active.
		return this.gameObject.activeSelf;
	}

	public void ResetData()
	{

	}

	public virtual void InitializeContents()
	{
		reset();
	}
	
	public virtual void DeInitializeContents()
	{
		reset();
	}

	public virtual void Reset(int type = 0)
	{

	}

	/// <summary>
	/// 사용자 /////////////////////////////
	/// </summary>
	private void reset()
	{
		setActive(false);
	}

	private void setActive(bool isActive)
	{
		UtilitySetting.SET_ACTIVE_GAMEOBJECT(isActive, gameObject);
	}
	
}
