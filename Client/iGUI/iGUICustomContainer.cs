using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// Base of containers that draw or lay out something around their items: subclasses hook in
	/// before and after the items are initialized and drawn.
	/// </summary>
	public class iGUICustomContainer : iGUIContainer
	{
		public iGUICustomContainer()
		{
		}

		protected internal override void initItems()
		{
			beforeInitItems();
			base.initItems();
			afterInitItems();
		}

		internal override void drawContainerItems()
		{
			beforeDrawItems();
			drawItems();
			afterDrawItems();
		}

		/// <summary>
		/// Called before the items are initialized.
		/// </summary>
		protected virtual void beforeInitItems()
		{
		}

		/// <summary>
		/// Called after the items are initialized.
		/// </summary>
		protected virtual void afterInitItems()
		{
		}

		/// <summary>
		/// Called before the items are drawn.
		/// </summary>
		protected virtual void beforeDrawItems()
		{
		}

		/// <summary>
		/// Called after the items are drawn.
		/// </summary>
		protected virtual void afterDrawItems()
		{
		}
	}
}
