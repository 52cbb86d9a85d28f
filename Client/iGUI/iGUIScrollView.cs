using System.Collections;
using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A container whose items lie in a scroll area that can be larger than the view. The items'
	/// rects are in the scroll area's own space.
	/// </summary>
	public class iGUIScrollView : iGUIContainer
	{
		/// <summary>
		/// Size of the scroll area; relative to the view's size while isArea*Relative is set.
		/// </summary>
		public float areaWidth = 1;
		public float areaHeight = 1;
		public bool isAreaWidthRelative = true;
		public bool isAreaHeightRelative = true;

		public bool alwaysShowHorizontalScrollbar = false;
		public bool alwaysShowVerticalScrollbar = false;

		public Vector2 scrollPosition = Vector2.zero;

		protected Rect scrollArea = new Rect(0, 0, 0, 0);

		public iGUIScrollView()
		{
		}

		public override void refreshRect()
		{
			rect = generateRect(containerRect, positionAndSize);
			m_center = getRectCenter(rect);
			scrollArea.width = isAreaWidthRelative ? rect.width * areaWidth : areaWidth;
			scrollArea.height = isAreaHeightRelative ? rect.height * areaHeight : areaHeight;
			fetchItems();
			initItems();
			afterInit();
		}

		protected internal override void initItems()
		{
			bool wasStatic = isRectStatic;
			isRectStatic = false;
			base.initItems();
			isRectStatic = wasStatic;
		}

		protected override Rect getItemsRect()
		{
			return padding.Remove(scrollArea);
		}

		public override Vector2 getXYDiff(bool self)
		{
			Vector2 diff = (self ? Vector2.zero : new Vector2(rect.x, rect.y)) - scrollPosition;
			return isRectStatic ? diff : container.getXYDiff(false) + diff;
		}

		/// <summary>
		/// Scrolls to a position over the given time (in seconds).
		/// </summary>
		public void scrollTo(Vector2 position, float time)
		{
			StartCoroutine(scrollRoutine(position, time));
		}

		/// <summary>
		/// Scrolls to a vertical position over the given time (in seconds).
		/// </summary>
		public void scrollToVertical(float y, float time)
		{
			scrollTo(new Vector2(scrollPosition.x, y), time);
		}

		private IEnumerator scrollRoutine(Vector2 target, float time)
		{
			Vector2 start = scrollPosition;
			float startTime = Time.realtimeSinceStartup;
			float t = 0;
			while (t < 1)
			{
				t = time > 0 ? Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / time) : 1;
				scrollPosition = Vector2.Lerp(start, target, t);
				yield return null;
			}
		}

		internal override void drawContainerItems()
		{
			scrollPosition = GUI.BeginScrollView(rect, scrollPosition, scrollArea, alwaysShowHorizontalScrollbar, alwaysShowVerticalScrollbar);
			drawItems();
			foreach (iGUIElement item in iGUIRoot._itemsToDrawLater.ToArray())
			{
				item.lateDraw();
			}
			iGUIRoot._itemsToDrawLater.Clear();
			GUI.EndScrollView();
		}
	}
}
