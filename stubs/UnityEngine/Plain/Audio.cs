// Stand-ins for the engine's audio (UnityEngine): clips, sources and the listener keep their state
// and play nothing; a source that starts a clip prints "Audio: <clip name>", so what would be heard
// can be seen. A clip that is not here lasts no time.
using System;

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
			// A clip that lasts no time is over at once unless it loops.
			isPlaying = clip != null && loop;
			if (clip != null)
			{
				Console.WriteLine("Audio: " + clip.name);
			}
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
