using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// A scroll view that stacks its items from top to bottom (reverseOrder turns the order round);
	/// its scroll area grows to hold them all. An item's relative height is relative to the list
	/// box's visible height.
	/// </summary>
	public class iGUIListBox : iGUIScrollView
	{
		public iGUIListBox()
		{
			layout = iGUILayout.Vertical;
		}

		protected internal override void initItems()
		{
			base.initItems();
			float bottom = 0;
			foreach (iGUIElement item in items)
			{
				if (item != null)
				{
					bottom = Mathf.Max(bottom, item.rect.yMax + item.margin.bottom + itemsMargin.bottom);
				}
			}
			scrollArea.height = Mathf.Max(scrollArea.height, bottom + padding.bottom);
		}

		/// <summary>
		/// Scrolls to the end of the list.
		/// </summary>
		public void scrollToBottom()
		{
			scrollPosition.y = Mathf.Max(0, scrollArea.height - rect.height);
		}
	}
}
