// Stand-in for the engine's GUIUtility (UnityEngine): control ids, the control holding the mouse
// (hotControl), the one with the keyboard focus, and rotating/scaling the GUI.

namespace UnityEngine
{
	public class GUIUtility
	{
		public static int hotControl;
		public static int keyboardControl;

		public static int GetControlID(FocusType focus)
		{
			return GUI.NextControlID();
		}

		public static int GetControlID(int hint, FocusType focus)
		{
			return GUI.NextControlID();
		}

		public static int GetControlID(int hint, FocusType focus, Rect position)
		{
			return GUI.NextControlID();
		}

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = GUIClip.Unclip(pivotPoint);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}

		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Vector3 pivot = GUIClip.Unclip(pivotPoint);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
