// Stand-ins for the engine's audio (UnityEngine): clips, sources and the listener keep their state
// and play nothing. A clip that is not here lasts no time.

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length;
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool isPlaying;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public float time;
		public float minDistance = 1f;
		public float maxDistance = 500f;

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
