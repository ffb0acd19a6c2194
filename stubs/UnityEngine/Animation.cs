// Stand-in of the Unity engine: Animation, AnimationClip, AnimationState. Nothing moves: the
// component keeps its clips by name and which one plays since when. A clip name it has not been
// given (one a real model would carry) gets a blank placeholder clip on first use.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal string name;
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		AnimationState m_playing;
		float m_startTime;

		public AnimationState this[string name] { get { return State(name); } }

		AnimationState State(string name)
		{
			AnimationState s;
			if (!m_states.TryGetValue(name, out s))
			{
				s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
				m_states[name] = s;
			}
			return s;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			m_states[newName] = new AnimationState { name = newName, clip = clip };
		}

		public AnimationClip GetClip(string name) { return State(name).clip; }

		public bool Play(string animation)
		{
			m_playing = State(animation);
			m_startTime = Time.time;
			return true;
		}

		public void CrossFade(string animation) { Play(animation); }

		public void Stop() { m_playing = null; }
	}
}
