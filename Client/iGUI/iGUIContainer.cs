using UnityEngine;

namespace iGUI
{
	/// <summary>
	/// An element that holds other elements. Its items are laid out inside its rect less its padding,
	/// in the same screen space as the container itself.
	/// </summary>
	public class iGUIContainer : iGUIElement
	{
		/// <summary>
		/// Space kept free inside the container's rect for its items.
		/// </summary>
		public RectOffset padding = new RectOffset(0, 0, 0, 0);

		/// <summary>
		/// How the items are placed: Free places each by its own position; Vertical and Horizontal
		/// stack them one after another in order (reverseOrder turns the order round), each item
		/// keeping the space given by itemsMargin around it; the Dense ones give disabled items no place.
		/// </summary>
		public iGUILayout layout = iGUILayout.Free;

		public bool reverseOrder = false;

		/// <summary>
		/// With a stacking layout, the items share the room evenly, each sized in shares of its part.
		/// </summary>
		public bool shareRoomEvenly = false;

		public RectOffset itemsMargin = new RectOffset(0, 0, 0, 0);

		/// <summary>
		/// Disabled items are left out of the items, so they take no place in the layout.
		/// </summary>
		public bool ignoreDisabledElements = false;

		private bool isBeforeDrawCalled = false;

		public iGUIContainer()
		{
		}

		public override void refreshRect()
		{
			rect = generateRect(containerRect, positionAndSize);
			m_center = getRectCenter(rect);
			fetchItems(ignoreDisabledElements);
			initItems();
			afterInit();
		}

		/// <summary>
		/// The rect the items are laid out in.
		/// </summary>
		protected virtual Rect getItemsRect()
		{
			return padding.Remove(rect);
		}

		protected internal override void initItems()
		{
			m_itemCount = items.Length;

			if (Application.isPlaying)
			{
				injectVariables();
			}

			Rect itemsRect = getItemsRect();
			Rect slot = itemsRect;
			bool isVertical = layout == iGUILayout.Vertical || layout == iGUILayout.VerticalDense || layout == iGUILayout.VerticalDenseFromBottom;
			if (shareRoomEvenly && itemCount > 0)
			{
				if (isVertical)
				{
					slot.height /= itemCount;
				}
				else
				{
					slot.width /= itemCount;
				}
			}
			for (int n = 0; n < itemCount; n++)
			{
				iGUIElement item = items[reverseOrder ? itemCount - 1 - n : n];
				if (item == null)
				{
					continue;
				}
				item.baseRect = baseRect;
				item.isRectStatic = isRectStatic;
				if (layout == iGUILayout.Free)
				{
					item.init(this, itemsRect);
					continue;
				}

				item.init(this, new Rect(slot.x + itemsMargin.left, slot.y + itemsMargin.top, slot.width - itemsMargin.horizontal, slot.height - itemsMargin.vertical));
				if (item.enabled || !needsRefresh())
				{
					if (isVertical)
					{
						slot.y = item.rect.yMax + item.margin.bottom + itemsMargin.bottom;
					}
					else
					{
						slot.x = item.rect.xMax + item.margin.right + itemsMargin.right;
					}
				}
			}
		}

		/// <summary>
		/// With a dense layout, disabled items take no place, so enabling or disabling one lays the items out again.
		/// </summary>
		protected override bool needsRefresh()
		{
			return layout != iGUILayout.Free && layout != iGUILayout.Vertical && layout != iGUILayout.Horizontal;
		}

		protected override void beforeDraw()
		{
			base.beforeDraw();
			isBeforeDrawCalled = true;
		}

		internal override void draw()
		{
			// Containers that draw something themselves (panels) call beforeDraw before this.
			if (!isBeforeDrawCalled)
			{
				beforeDraw();
			}
			isBeforeDrawCalled = false;

			drawContainerItems();
			base.draw();
		}

		/// <summary>
		/// Draws the items of the container.
		/// </summary>
		internal virtual void drawContainerItems()
		{
			drawItems();
		}

		#region Items

		/// <summary>
		/// Adds a new element of type T at the end of the container's items.
		/// </summary>
		/// <param name="positionAndSize">Position and size of the new element. For relative values, 0 is top/left and 1 is bottom/right.</param>
		/// <returns>The new element.</returns>
		public T addElement<T>(Rect positionAndSize) where T : iGUIElement
		{
			return addElement<T>(transform.childCount + 1, positionAndSize);
		}

		/// <summary>
		/// Adds a new element of type T; order is the number its name starts with, which sorts it among the items.
		/// </summary>
		public T addElement<T>(int order, Rect positionAndSize) where T : iGUIElement
		{
			GameObject newObject = new GameObject();
			T element = newObject.AddComponent<T>();
			element.positionAndSize = positionAndSize;
			element.onCreate();
			newObject.transform.parent = transform;
			newObject.name = order.ToString() + "-" + typeof(T).Name;
			refreshAfterChange();
			return element;
		}

		/// <summary>
		/// Adds a new element of type T with the default position and size.
		/// </summary>
		public T addElement<T>() where T : iGUIElement
		{
			return addElement<T>(new Rect(0.5f, 0.5f, 0.5f, 0.5f));
		}

		/// <summary>
		/// Adds a copy of the smart object registered under the name (see iGUIRoot.registerSmartObject).
		/// </summary>
		/// <returns>The top element of the new smart object; its code component is on the same GameObject.</returns>
		public iGUIElement addSmartObject(string smartObjectName)
		{
			iGUIElement prefab = iGUIRoot.getSmartObjectPrefab(smartObjectName);
			if (prefab == null)
			{
				Debug.LogError("iGUI Error : No smart object named " + smartObjectName + " is registered.");
				return null;
			}

			GameObject newObject = (GameObject)Instantiate(prefab.gameObject);
			newObject.transform.parent = transform;
			newObject.name = transform.childCount.ToString() + "-" + smartObjectName;
			newObject.SetActive(true);
			refreshAfterChange();
			return newObject.GetComponent<iGUIElement>();
		}

		/// <summary>
		/// Removes an element from the container and destroys it.
		/// </summary>
		public void removeElement(iGUIElement element)
		{
			if (element == null || element.transform.parent != transform)
			{
				return;
			}
			element.transform.parent = null;
			Destroy(element.gameObject);
			refreshAfterChange();
		}

		/// <summary>
		/// Removes and destroys all items of the container.
		/// </summary>
		public void removeAll()
		{
			foreach (iGUIElement item in allItems)
			{
				if (item != null && item.transform.parent == transform)
				{
					item.transform.parent = null;
					Destroy(item.gameObject);
				}
			}
			refreshAfterChange();
		}

		private void refreshAfterChange()
		{
			if (gameObject.activeInHierarchy && root != null && !root.isFirstRun)
			{
				refreshRect();
			}
			else
			{
				fetchItems();
			}
		}

		#endregion
	}
}
