/*
 * Integer-keyed event bus: every messenger class, whatever its argument count, adds and removes
 * delegates through BroadCastMessengerInternal and reads the same static dictionary, so one id
 * names one listener list across all arities. Broadcast looks up the id, casts each stored
 * delegate to its own callback type, invokes matches in registration order and logs entries of
 * another signature. The zero- to three-argument broadcasters step their index back when a
 * callback changes the list under them; the four- to six-argument ones do not. Every arity except
 * zero also logs an id that has no listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class BroadCastMessenger
{
    // Event ids. UIChar_Upward shares the close and reset ids of UIChar_Melt (18, 20); its result is
    // U03_MSG_ORDER.Broad_UI_UpdateItemLevelUpInfo.
    public const int SERVER_ENHANCE_RESULT = 15;
    public const int TOP_INFO_UPWARD_EXIT = 18;
    public const int UIENHANCE_CLOSERESET = 20;

    // GOTO_NORMAL follows an auto-combat or PvP change and is heard by UIAutoCombat (BroadCastType);
    // CHANGE_RUN_STATE by ButtonBlink (eMsgType.MSG_DIR_SKILL).
    public static class PlayerState
    {
        /// <summary>
        /// GOTO_NORMAL has the same value as BroadcastEventType.UPDATE_IN_GAME_UI_AUTO_BTN, and all
        /// messengers share one dictionary, so listeners under either name share one list; an entry
        /// of another signature is logged and skipped rather than called.
        /// </summary>
        public const int GOTO_NORMAL = 27;
        public const int CHANGE_RUN_STATE = 28;
    }

    public static class BroadcastEventType
    {
        public const int UPDATE_IN_GAME_UI_AUTO_BTN = 27;
    }

    /// <summary>
    /// Holds the same dictionary instance as BroadCastMessengerInternal, not a copy, so ids
    /// registered through any arity appear here.
    /// </summary>
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;

    public static void AddListener(int eventType, PCallback handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }

    public static void RemoveListener(int eventType, PCallback handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }

    public static void Broadcast(int eventType)
    {
        List<Delegate> list;

        // The list fetched here is the one stored at call time; if callbacks empty it,
        // RemoveListener drops the key, and a listener added afterwards goes into a new list this
        // pass never visits.
        if (EventDic.TryGetValue(eventType, out list))
        {
            // The list is read live, so a callback that adds listeners for the same id changes
            // which entries this loop visits; one that removes itself does not make the loop skip
            // the next listener.
            for (int i = 0; i < list.Count; i++)
            {
                // The as cast yields null for a delegate of another type, which takes the logging
                // branch instead of throwing.
                PCallback callback = list[i] as PCallback;

                if (callback != null)
                {
                    callback();
                    // With listeners [A, B, C], if A removes itself, list[0] is now B, so i drops
                    // to -1 and the loop's increment returns to 0, calling B next; the same holds
                    // when a callback removes an earlier entry.
                    if (i < list.Count && list[i] != callback)
                        i--;
                }
                else
                {
                    Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
    }
}

public static class BroadCastMessenger<T>
{
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;

    public static void AddListener(int eventType, PCallback<T> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }

    public static void RemoveListener(int eventType, PCallback<T> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }

    public static void Broadcast(int eventType, T arg1)
    {
        List<Delegate> list;

        if (EventDic.TryGetValue(eventType, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                PCallback<T> callback = list[i] as PCallback<T>;

                if (callback != null)
                {
                    callback(arg1);
                    if (i < list.Count && list[i] != callback)
                        i--;
                }
                else
                {
                    Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
        else
        {
            // The zero-argument broadcaster returns silently for an unknown id; this and the
            // higher arities log it.
            Debug.Log(string.Format("Broadcasting message {0} but no listener found.", eventType));
        }
    }
}

public static class BroadCastMessenger<T, U>
{
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;

    public static void AddListener(int eventType, PCallback<T, U> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }

    public static void RemoveListener(int eventType, PCallback<T, U> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }

    public static void Broadcast(int eventType, T arg1, U arg2)
    {
        List<Delegate> list;

        if (EventDic.TryGetValue(eventType, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                PCallback<T, U> callback = list[i] as PCallback<T, U>;

                if (callback != null)
                {
                    callback(arg1, arg2);
                    if (i < list.Count && list[i] != callback)
                        i--;
                }
                else
                {
                    Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
        else
        {
            Debug.Log(string.Format("Broadcasting message {0} but no listener found.", eventType));
        }
    }
}

public static class BroadCastMessenger<T, U, V>
{
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;

    public static void AddListener(int eventType, PCallback<T, U, V> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }

    public static void RemoveListener(int eventType, PCallback<T, U, V> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }

    public static void Broadcast(int eventType, T arg1, U arg2, V arg3)
    {
        List<Delegate> list;

        if (EventDic.TryGetValue(eventType, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                PCallback<T, U, V> callback = list[i] as PCallback<T, U, V>;

                if (callback != null)
                {
                    callback(arg1, arg2, arg3);
                    if (i < list.Count && list[i] != callback)
                        i--;
                }
                else
                {
                    Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
        else
        {
            Debug.Log(string.Format("Broadcasting message {0} but no listener found.", eventType));
        }
    }
}

public static class PMessenger<T, U, V, W>
{
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;

    public static void AddListener(int eventType, PCallback<T, U, V, W> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }

    public static void RemoveListener(int eventType, PCallback<T, U, V, W> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }

    public static void Broadcast(int eventType, T arg1, U arg2, V arg3, W arg4)
    {
        List<Delegate> list;

        if (EventDic.TryGetValue(eventType, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                PCallback<T, U, V, W> callback = list[i] as PCallback<T, U, V, W>;

                if (callback != null)
                {
                    // No step-back follows the call: with [A, B, C], if A removes itself the list
                    // becomes [B, C] and the next index reaches C, so B is not called in this
                    // pass.
                    callback(arg1, arg2, arg3, arg4);
                }
                else
                {
                    Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
        else
        {
            Debug.Log(string.Format("Broadcasting message {0} but no listener found.", eventType));
        }
    }
}

public static class BroadCastMessenger<T, U, V, W, X>
{
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;

    public static void AddListener(int eventType, PCallback<T, U, V, W, X> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }

    public static void RemoveListener(int eventType, PCallback<T, U, V, W, X> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }

    public static void Broadcast(int eventType, T arg1, U arg2, V arg3, W arg4, X arg5)
    {
        List<Delegate> list;

        if (EventDic.TryGetValue(eventType, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                PCallback<T, U, V, W, X> callback = list[i] as PCallback<T, U, V, W, X>;

                if (callback != null)
                {
                    // Same iteration as the four-argument form, with no step-back after the call.
                    callback(arg1, arg2, arg3, arg4, arg5);
                }
                else
                {
                    Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
        else
        {
            Debug.Log(string.Format("Broadcasting message {0} but no listener found.", eventType));
        }
    }
}

public static class BroadCastMessenger<T, U, V, W, X, Y>
{
    static Dictionary<int, List<Delegate>> EventDic = BroadCastMessengerInternal.EventDic;

    public static void AddListener(int eventType, PCallback<T, U, V, W, X, Y> handler)
    {
        BroadCastMessengerInternal.AddListener(eventType, handler);
    }

    public static void RemoveListener(int eventType, PCallback<T, U, V, W, X, Y> handler)
    {
        BroadCastMessengerInternal.RemoveListener(eventType, handler);
    }

    public static void Broadcast(int eventType, T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6)
    {
        List<Delegate> list;

        if (EventDic.TryGetValue(eventType, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                PCallback<T, U, V, W, X, Y> callback = list[i] as PCallback<T, U, V, W, X, Y>;

                if (callback != null)
                {
                    // Same iteration as the four-argument form, with no step-back after the call.
                    callback(arg1, arg2, arg3, arg4, arg5, arg6);
                }
                else
                {
                    Debug.Log(string.Format("Broadcasting message {0} but listeners have a different signature than the broadcaster.", eventType));
                }
            }
        }
        else
        {
            Debug.Log(string.Format("Broadcasting message {0} but no listener found.", eventType));
        }
    }
}

static class BroadCastMessengerInternal
{
    /// <summary>
    /// Shared registry keyed by event id; each list keeps registration order, and these methods
    /// never leave a key mapped to an empty list.
    /// </summary>
    public static Dictionary<int, List<Delegate>> EventDic = new Dictionary<int, List<Delegate>>();

    public static void AddListener(int eventType, Delegate listener)
    {
        if (listener == null) 
            return;

        List<Delegate> list;
        if (EventDic.TryGetValue(eventType, out list))
        {
            // Delegate equality compares target and method, so adding the same handler twice for
            // one id is ignored.
            if (list.Contains(listener))
            {
                return;
            }

            if (list.Count > 0)
            {
                Delegate firstDelegate = list[0];
                // Only the first entry's type is compared; a mismatch is logged but the listener
                // is still added, and broadcasters of the other arity later log and skip it.
                if (firstDelegate != null && firstDelegate.GetType() != listener.GetType())
                {
                    Debug.Log(string.Format("Attempting to add listener with inconsistent signature for event type {0}. Current listeners have type {1} and listener being added has type {2}", eventType, firstDelegate.GetType().Name, listener.GetType().Name));
                }
            }

            list.Add(listener);
        }
        else
        {
            list = new List<Delegate>();

            list.Add(listener);

            EventDic.Add(eventType, list);
        }
    }

    public static void RemoveListener(int eventType, Delegate listener)
    {
        if (listener == null)
            return;

        List<Delegate> list;

        if (EventDic.TryGetValue(eventType, out list))
        {
            // With duplicates refused on add, at most one equal entry exists to remove; an unknown
            // id or absent listener does nothing.
            list.Remove(listener);

            if (list.Count <= 0)
            {
                EventDic.Remove(eventType);
            }
        }
    }
}
