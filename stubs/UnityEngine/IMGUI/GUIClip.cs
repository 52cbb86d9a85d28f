// Stand-in for the engine's GUI clipping (UnityEngine): the stack of groups, scroll views and
// windows that offset and clip GUI coordinates.
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class GUIClip
	{
		private struct Clip
		{
			public Rect rect;
			public Vector2 offset;
		}

		private static List<Clip> stack = new List<Clip>();

		internal static void Reset()
		{
			stack.Clear();
			Clip screen = new Clip();
			screen.rect = new Rect(0f, 0f, Screen.width, Screen.height);
			stack.Add(screen);
		}

		private static Clip top { get { return stack[stack.Count - 1]; } }

		internal static void Push(Rect position, Vector2 scrollOffset)
		{
			Clip parent = top;
			Rect abs = new Rect(position.x + parent.offset.x, position.y + parent.offset.y, position.width, position.height);
			Clip clip = new Clip();
			clip.rect = Intersect(parent.rect, abs);
			clip.offset = new Vector2(abs.x, abs.y) + scrollOffset;
			stack.Add(clip);
		}

		internal static void Pop()
		{
			if (stack.Count > 1)
			{
				stack.RemoveAt(stack.Count - 1);
			}
		}

		internal static Vector2 Unclip(Vector2 local)
		{
			return local + top.offset;
		}

		// A press outside the visible area of the current clip reaches no control inside it.
		internal static Vector2 ToLocal(Vector2 screen, bool clipped)
		{
			Vector2 p = GUI.matrix.inverse.MultiplyPoint3x4(screen);
			if (clipped && !top.rect.Contains(p))
			{
				return new Vector2(-100000f, -100000f);
			}
			return p - top.offset;
		}

		internal static bool ToScreen(Rect local, out Rect screen)
		{
			Rect r = new Rect(local.x + top.offset.x, local.y + top.offset.y, local.width, local.height);
			screen = r;
			if (r.width > 0f && r.height > 0f && !r.Overlaps(top.rect))
			{
				return false;
			}
			r = Intersect(top.rect, r);
			Vector3 a = GUI.matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMin, 0f));
			Vector3 b = GUI.matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMax, 0f));
			Vector3 c = GUI.matrix.MultiplyPoint3x4(new Vector3(r.xMin, r.yMax, 0f));
			Vector3 d = GUI.matrix.MultiplyPoint3x4(new Vector3(r.xMax, r.yMin, 0f));
			float xMin = Mathf.Min(Mathf.Min(a.x, b.x), Mathf.Min(c.x, d.x)), yMin = Mathf.Min(Mathf.Min(a.y, b.y), Mathf.Min(c.y, d.y));
			float xMax = Mathf.Max(Mathf.Max(a.x, b.x), Mathf.Max(c.x, d.x)), yMax = Mathf.Max(Mathf.Max(a.y, b.y), Mathf.Max(c.y, d.y));
			screen = new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
			return true;
		}

		private static Rect Intersect(Rect a, Rect b)
		{
			float x = Mathf.Max(a.x, b.x), y = Mathf.Max(a.y, b.y);
			return new Rect(x, y, Mathf.Max(0f, Mathf.Min(a.xMax, b.xMax) - x), Mathf.Max(0f, Mathf.Min(a.yMax, b.yMax) - y));
		}
	}
}
