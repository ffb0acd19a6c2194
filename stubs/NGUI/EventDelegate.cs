// Stand-in of NGUI's EventDelegate, as this project's modified copy has it: besides plain callbacks
// an entry may hold an int callback (mCachedIntCallback, for skill slots), and ExecuteOneShot(list,
// name) runs only the entries whose callback method's name contains name (InputManager's
// "NORMAL" runs On_ACTIVE_NORMAL_ATK). Entries added with oneShot are dropped after they run.
using System;
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCachedCallback;
	public Action<int> mCachedIntCallback;
	public bool oneShot;

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		EventDelegate del = new EventDelegate();
		del.mCachedCallback = callback;
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static EventDelegate Add(List<EventDelegate> list, Action<int> callback, bool oneShot)
	{
		EventDelegate del = new EventDelegate();
		del.mCachedIntCallback = callback;
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	// Runs every plain callback in the list.
	public static void Execute(List<EventDelegate> list)
	{
		Run(list, null);
	}

	public static void ExecuteOneShot(List<EventDelegate> list, string name)
	{
		Run(list, name);
	}

	static void Run(List<EventDelegate> list, string name)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			Callback call = del.mCachedCallback;
			if (call != null && (name == null || call.Method.Name.Contains(name)))
			{
				call();
				if (del.oneShot)
				{
					list.Remove(del);
					continue;
				}
			}
			++i;
		}
	}
}
