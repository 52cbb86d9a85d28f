/*
 * Wraps the iOS on-screen keyboard for iGUI. refresh, run from Awake, turns off all four keyboard
 * autorotation flags and then turns on those matching iGUIRoot's allowed screen orientations. Each
 * open call replaces the stored keyboard handle. The properties read or write through that handle
 * and return an empty string or false while there is none.
 */
using UnityEngine;

namespace iGUI
{
	public class iGUIiOSHelper: MonoBehaviour
	{
		/// <summary>
		/// Stored as object and cast to iPhoneKeyboard at each use; null until the first open.
		/// </summary>
		private object keyboard;

		public iGUIiOSHelper()
		{
		}
		
		private void Awake()
		{
			refresh();
		}
		
		public void refresh()
		{
			UnityEngine.iPhoneKeyboard.autorotateToLandscapeLeft = false;
			UnityEngine.iPhoneKeyboard.autorotateToLandscapeRight = false;
			UnityEngine.iPhoneKeyboard.autorotateToPortrait = false;
			UnityEngine.iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			
			foreach (var so in iGUIRoot.instance.allowedScreenOrientations)
			{
				// Landscape is treated as landscape-left.
				if (so == ScreenOrientation.Landscape || so == ScreenOrientation.LandscapeLeft)
				{
					UnityEngine.iPhoneKeyboard.autorotateToLandscapeLeft = true;
				}
				else if (so == ScreenOrientation.LandscapeRight)
				{
					UnityEngine.iPhoneKeyboard.autorotateToLandscapeRight = true;
				}
				else if (so == ScreenOrientation.Portrait)
				{
					UnityEngine.iPhoneKeyboard.autorotateToPortrait = true;
				}
				else if (so == ScreenOrientation.PortraitUpsideDown)
				{
					UnityEngine.iPhoneKeyboard.autorotateToPortraitUpsideDown = true;
				}
			}
		}
		
		public void openNumberKeyboard(string text)
		{
			// Any active keyboard is closed before a numbers-and-punctuation keyboard opens with
			// the given text.
			if (keyboard != null && ((UnityEngine.iPhoneKeyboard)keyboard).active)
			{
				((UnityEngine.iPhoneKeyboard)keyboard).active = false;
			}
			
			keyboard = UnityEngine.iPhoneKeyboard.Open(text, iPhoneKeyboardType.NumbersAndPunctuation);
		}

		public void openKeyboard(string text, bool autocorrection, bool multiline, bool secure)
		{
			// Closes any active keyboard through isActive, then opens a default keyboard with the
			// given autocorrection, multiline and secure options.
			if (isActive)
			{
				isActive = false;
			}
			
			keyboard = UnityEngine.iPhoneKeyboard.Open(text, iPhoneKeyboardType.Default, autocorrection, multiline, secure);
		}

		public bool isActive
		{
			get
			{
				return (keyboard != null && ((UnityEngine.iPhoneKeyboard)keyboard).active);
			}
			
			set
			{
				if (keyboard != null)
				{
					((UnityEngine.iPhoneKeyboard)keyboard).active = value;
				}
			}
		}
		
		public string text
		{
			get
			{
				return keyboard == null ? "" : ((UnityEngine.iPhoneKeyboard)keyboard).text;
			}
			
			set
			{
				// Writes are dropped unless a keyboard exists and is active.
				if (keyboard != null && ((UnityEngine.iPhoneKeyboard)keyboard).active)
				{
					((UnityEngine.iPhoneKeyboard)keyboard).text = value;
				}
			}
		}

		public bool isDone
		{
			get
			{
				// True once the stored keyboard reports done; false while there is none.
				return (keyboard != null && ((UnityEngine.iPhoneKeyboard)keyboard).done);
			}
		}
	}
}
