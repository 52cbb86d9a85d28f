// Stand-in for the engine's RectOffset (UnityEngine): left/right/top/bottom offsets of a rectangle.

namespace UnityEngine
{
	[System.Serializable]
	public class RectOffset
	{
		public int left;
		public int right;
		public int top;
		public int bottom;

		public RectOffset()
		{
		}

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		public int horizontal { get { return left + right; } }
		public int vertical { get { return top + bottom; } }

		public Rect Add(Rect rect)
		{
			return new Rect(rect.x - left, rect.y - top, rect.width + horizontal, rect.height + vertical);
		}

		public Rect Remove(Rect rect)
		{
			return new Rect(rect.x + left, rect.y + top, rect.width - horizontal, rect.height - vertical);
		}
	}
}
