/*
 * Plays a clip through the caller's AudioSource. init adds a non-autoplaying source when there is
 * none. act assigns the clip again before each play, so a changed clip takes effect.
 */
using UnityEngine;
	
namespace iGUI
{
	public class iGUIPlaySoundAction: iGUIAction
	{
		public AudioClip clip;
		
		public iGUIPlaySoundAction()
		{
		}

		public override void init (iGUIElement caller)
		{
			base.init (caller);
			if (caller.gameObject.audio == null)
			{
				caller.gameObject.AddComponent<AudioSource>();
				
				caller.gameObject.audio.playOnAwake = false;
				caller.gameObject.audio.clip = clip;
			}
		}
		
		public override void act (iGUIElement caller)
		{
			caller.gameObject.audio.clip = clip;
			caller.gameObject.audio.Play();
		}

	}
}
