// Stand-ins for the engine's phone keyboard (UnityEngine): there is no on-screen keyboard on this
// desktop player, so Open returns a keyboard that is never shown.

namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, Landscape = LandscapeLeft
	}

	public enum iPhoneKeyboardType
	{
		Default, NumbersAndPunctuation
	}

	public sealed class iPhoneKeyboard
	{
		public static bool autorotateToPortrait;
		public static bool autorotateToPortraitUpsideDown;
		public static bool autorotateToLandscapeLeft;
		public static bool autorotateToLandscapeRight;

		public string text = "";
		public bool active;
		public bool done;

		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType keyboardType)
		{
			return Open(text, keyboardType, false, false, false);
		}

		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
		{
			iPhoneKeyboard keyboard = new iPhoneKeyboard();
			keyboard.text = text;
			return keyboard;
		}
	}
}
