/*
 * Collects action callbacks into one shared list and dispatches them when an action is triggered.
 * Each RESERVE_* method appends a callback to OnACT through EventDelegate.Add. Most ACT_* methods
 * pass that same list, with a fixed string tag, to EventDelegate.ExecuteOneShot. ACT_SKILL instead
 * walks the list itself and calls each entry's integer callback with the skill index. The
 * constructor publishes itself through the static Instance so callers can reach it without a
 * reference, and a callback must be registered before the matching ACT_* call for it to be
 * reached.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Input key 매핑을 관리한다.
/// </summary>
public class InputManager 
{
	/// <summary>
	/// Assigned by the constructor, so each new InputManager replaces the previous value and this
	/// always refers to the most recently constructed instance.
	/// </summary>
	public static InputManager Instance;
	public bool IsPressAuto=false;
	/// <summary>
	/// The only list in the class: every RESERVE_* method adds to it and every ACT_* method reads
	/// it, so callbacks for all actions sit together here in registration order.
	/// </summary>
	List<EventDelegate> OnACT=new List<EventDelegate>();

	public InputManager()
	{
		Instance = this;
	}

	/// <summary>
	/// Walks every entry in registration order and calls its mCachedIntCallback with skillIndex;
	/// entries whose mCachedIntCallback is null are skipped rather than stopping the loop.
	/// </summary>
	public void ACT_SKILL(int skillIndex)
	{
		if (null != OnACT)
		{
			for (int i = 0; i < OnACT.Count; ++i)
			{
				if (null != OnACT[i].mCachedIntCallback)
				{
					OnACT[i].mCachedIntCallback(skillIndex);
				}
			}
		}
	}
    /// <summary>
    /// Hands the whole shared list to EventDelegate.ExecuteOneShot with the tag "NORMAL"; the ACT_*
    /// methods below repeat this pattern, each with its own tag string.
    /// </summary>
    public void ACT_NORMAL_ATK()
    {
		if (null != OnACT)
		{
			EventDelegate.ExecuteOneShot(OnACT, "NORMAL");
		}
    }
    public void ACT_LJUMP()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "LJUMP");
        }
    }
    public void ACT_SJUMP()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "SJUMP");
        }
    }
    public void ACT_PICKUP()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "PICKUP");
        }
    }
    public void ACT_GREET()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "GREET");
        }
    }
    public void ACT_CHARGE_SIGN()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "CHARGESIGN");
        }
    }
    public void ACT_CHEER()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "CHEER");
        }
    }
    public void ACT_SITDOWN()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "SITDOWN");
        }
    }
    public void ACT_GETUP()
    {
    }
    public void ACT_DRINK()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "DRINK");
        }
    }
    public void ACT_AUTOCOMBAT()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "AUTOCOMBAT");
        }
    }
    public void ACT_BUFFSKILL()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "BUFFSKILL");
        }
    }
    public void ACT_CHARGINGSKILL()
    {
        if (null != OnACT)
        {
			EventDelegate.ExecuteOneShot(OnACT, "CHARGINGSKILL");
        }
    }

	/// <summary>
	/// Registers an int callback, which ACT_SKILL later calls with the skill index; like every
	/// registration here, it passes false as the third argument to EventDelegate.Add.
	/// </summary>
	public void RESERVE_SKILL_SLOT(Action<int> onSKill_ACT)
	{
		EventDelegate.Add(OnACT, onSKill_ACT, false); 
    }
    /// <summary>
    /// Every RESERVE_* method has the same body and appends to the same OnACT list, so the method
    /// name adds nothing to the registration; which callback an ACT_* call reaches is decided
    /// inside EventDelegate.
    /// </summary>
    public void RESERVE_NORMAL_ATK(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_LJUMP(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_SJUMP(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_PICKUP(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_AIRJUMP(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_GREET(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_CHARGESIGN(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_CHEER(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_SITDOWN(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }

    public void RESERVE_DRINK(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }

    public void RESERVE_AUTOCOMBAT(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }

    public void RESERVE_BUFFSKILL(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
    public void RESERVE_CHARGINGSKILL(EventDelegate.Callback del)
    {
		EventDelegate.Add(OnACT, del, false);
    }
}
