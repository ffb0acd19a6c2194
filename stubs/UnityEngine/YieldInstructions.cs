// Stand-in of the Unity engine: YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame,
// CustomYieldInstruction and AsyncOperation (what a coroutine may wait on).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Types a coroutine may yield; unlike Unity's, CustomYieldInstruction here does not implement
	/// IEnumerator, so it has no MoveNext or Current.
	/// </summary>
	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_root;
		internal string m_method;
		internal readonly List<IEnumerator> m_stack = new List<IEnumerator>();
		internal object m_wait;
		internal float m_until;
		internal int m_frame;
		internal bool m_done;

		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public class AsyncOperation : YieldInstruction
	{
		protected internal bool m_isDone;
		protected internal float m_progress;

		public virtual bool isDone { get { return m_isDone; } }
		public virtual float progress { get { return m_progress; } }
		public bool allowSceneActivation { get; set; } = true;

		protected internal void Complete()
		{
			m_isDone = true;
			m_progress = 1f;
		}
	}
}
