// Part of the engine stand-in (UnityEngine): one GUI control drawn in a frame, as the host lists
// them (see Engine.DrawnControls): its kind (the GUI call, or the style's name for GUIStyle.Draw),
// its rectangle on screen, its text, its texture's name and its value (toggle state, slider value).

namespace UnityEngine
{
	public sealed class DrawnControl
	{
		public readonly string kind;
		public readonly Rect rect;
		public readonly string text;
		public readonly string image;
		public readonly string value;
		public readonly bool enabled;

		internal DrawnControl(string kind, Rect rect, string text, string image, string value, bool enabled)
		{
			this.kind = kind;
			this.rect = rect;
			this.text = text;
			this.image = image;
			this.value = value;
			this.enabled = enabled;
		}

		public override string ToString()
		{
			return string.Format("{0} [{1:0},{2:0} {3:0}x{4:0}] \"{5}\"{6}{7}{8}", kind, rect.x, rect.y, rect.width, rect.height, text,
				image != null ? " image:" + image : "", value != null ? " = " + value : "", enabled ? "" : " (disabled)");
		}
	}
}
