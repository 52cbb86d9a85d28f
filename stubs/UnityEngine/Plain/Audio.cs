// Stand-ins for the engine's audio (UnityEngine): clips and sources keep their state and play
// nothing.

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool isPlaying;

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
