// Stand-in of the Unity engine: AudioSource, AudioListener, AudioClip. Nothing sounds: a source
// is playing from its last Play until its clip's length has passed (always, if it loops).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool m_playing;
		float m_startTime;

		public bool isPlaying
		{
			get { return m_playing && clip != null && (loop || Time.time - m_startTime < clip.length); }
		}

		public void Play()
		{
			m_playing = true;
			m_startTime = Time.time;
		}

		public void Stop() { m_playing = false; }
	}
}
