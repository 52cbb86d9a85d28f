/*
 * Horizontally paged container: child panels sit side by side in a scroll area one panel width per
 * item, and the view snaps to one page at a time. Update reads touch drags and swipe gestures and
 * eases the scroll position toward a target page. Once settled, it enables only the active child
 * and fires the PanelChange event, callback and actions. refreshRect lays out the page area, the
 * page-button row and the page width, and initItems places the children and separators. Draw
 * renders the scroll view and buttons and claims or releases the shared dragged-element slot as
 * touches begin and end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUISlidePanel: iGUIElement
	{
		public iGUIAction[] onPanelChange = new iGUIAction[0];
		[NonSerialized]
		[HideInInspector]
		public iGUIEventCallback panelChangeCallback = null;
		
		public GUIStyle seperatorStyle;
		public GUIStyle selectedStyle;
		public GUIStyle nonSelectedStyle;
		
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
		public RectOffset itemsMargin = new RectOffset();
		
		public bool useSeperators = true;
		public bool ignoreDisabledElements = false;
		
		public float controlPanelHeight = 15;
		public iGUITabPosition controlPanelPosition = iGUITabPosition.Down;
		
		/// <summary>
		/// Page the view heads for; draw clamps it to 0..itemCount-1, and Update overwrites it from
		/// the scroll position unless setActivePanel requested a page.
		/// </summary>
		public int activePanel = 0;
		
		/// <summary>
		/// Easing rates passed to iGUIRoot.Vector2Update: brakeSpeed decays the fling velocity and
		/// snapSpeed pulls the scroll toward the target; slideSpeed scales finger movement.
		/// </summary>
		public float brakeSpeed = 10;
		public float snapSpeed = 5;
		public float slideSpeed = 1;
		
		/// <summary>
		/// Blocks finger dragging and page-button presses.
		/// </summary>
		public bool isLocked = false;

		/// <summary>
		/// Page whose center is nearest the scroll position, and the neighbor that is also partly
		/// on screen; Update recomputes both.
		/// </summary>
		private int currentActivePanel = 0;
		private int currentVisiblePanel = 0;
		
		private Rect scrollArea = new Rect(0, 0, 0, 0);
		private Rect[] seperatorRects;
		private bool drawSeperators = true;
		private int seperatorCount;
		private int lastActivePanel = 0;
		
		/// <summary>
		/// Set by setActivePanel; while true the requested page is the target and Update leaves
		/// activePanel alone.
		/// </summary>
		private bool isActivePanelSetted = false;
		
		private Vector2 scrollPosition;
		private Vector2 velocity;
		/// <summary>
		/// Lets the first refreshRect place the view directly on activePanel, with no slide.
		/// </summary>
		private bool isFirstRun = true;
		private Vector2 diff;
		
		
		private Rect panelRect;
		private Rect controlRect;
		private Rect[] controls;
		
		private bool hasControl;
		
		private float panelWidth;
		private float panelWidthSemi;
		
		/// <summary>
		/// Set when a touch begins here while an iGUIScrollView holds the drag, so a swipe can
		/// still change pages.
		/// </summary>
		private bool isPicked = false;
		
		public iGUISlidePanel()
		{
		}

		public override List<String> getEventNames()
		{
			base.getEventNames();
			eventNames.Add("PanelChange");
			return eventNames;
		}
		
		/// <summary>
		/// Requests a page with no range check; Update and getTargetPosition then ease the scroll
		/// toward it.
		/// </summary>
		public void setActivePanel(int activePanel)
		{
			this.activePanel = activePanel;
			isActivePanelSetted = true;
		}
		
		public override void onCreate()
		{
			base.onCreate();
			seperatorStyle = iGUIRoot.getCopyStyle("SlidePanelSeperator");
			selectedStyle = iGUIRoot.getCopyStyle("SlidePanelSelected", "button");
			nonSelectedStyle = iGUIRoot.getCopyStyle("SlidePanelNonSelected", "button");
			
			if (selectedStyle != null && nonSelectedStyle != null)
			{
				// The button band is twice the taller button style's fixed height, or 30 when that
				// is zero.
				controlPanelHeight = Mathf.Max(selectedStyle.fixedHeight, nonSelectedStyle.fixedHeight) * 2;
			}
			if (Mathf.Approximately(controlPanelHeight, 0))
			{
				controlPanelHeight = 30;
			}
			
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}
			
			// A slide panel with no children gets two child iGUIPanels, so it has pages to show.
			if (transform.childCount == 0)
			{
				GameObject newObject1 = new GameObject("1-Panel");
				iGUIPanel newPanel1 = newObject1.AddComponent<iGUIPanel>();
				newPanel1.label.text = "Panel 1";
				newObject1.transform.parent = transform;
				
				
				GameObject newObject2 = new GameObject("2-Panel");
				newPanel1 = newObject2.AddComponent<iGUIPanel>();
				newPanel1.label.text = "Panel 2";
				newObject2.transform.parent = transform;
			}
		}
		
		private void Update()
		{
			// A requested page stays in force until the nearest page reaches it.
			if (isActivePanelSetted)
			{
				if (activePanel == currentActivePanel)
				{
					isActivePanelSetted = false;
				}
			}
			// With 300 px pages, scroll 420 gives (420 + 150) / 300 = 1 as active and 420 / 300 =
			// 1 as visible, so visible becomes 2; scroll 500 gives active 2 and visible 1.
			currentActivePanel = (int)((scrollPosition.x + panelWidthSemi) / panelWidth);
			currentVisiblePanel = (int)(scrollPosition.x / panelWidth);
			if (currentVisiblePanel == currentActivePanel)
			{
				currentVisiblePanel = currentActivePanel + 1;
			}
			
			
			if (!isActivePanelSetted)
			{
				activePanel = currentActivePanel;
			}
			
			// While this panel holds the drag with one finger, the scroll moves opposite to the
			// finger, and the gesture velocity is kept for the fling after release.
			if (iGUIRoot._draggedElement == this && Input.touchCount == 1 && !isLocked)
			{
				// A failing GetTouch counts as no movement.
				try
				{
					diff = Input.GetTouch(0).deltaPosition;
				}
				catch
				{
					diff = Vector2.zero;
				}
				scrollPosition -= diff * slideSpeed;
				velocity = GestureManager.velocityVector;
			}
			else
			{
				// When a nested scroll view owns the drag, a left or right swipe moves one page
				// and releases the drag, unless the panel is already on the last or first page.
				if (isPicked)
				{
					if (GestureManager.gestureId == GestureManager.SwipeLeft)
					{
						if (activePanel + 1 != itemCount)
						{
							setActivePanel(activePanel + 1);
							isPicked = false;
							iGUIRoot._draggedElement = null;
						}
					}
					else if (GestureManager.gestureId == GestureManager.SwipeRight)
					{
						if (activePanel != 0)
						{
							setActivePanel(activePanel - 1);
							isPicked = false;
							iGUIRoot._draggedElement = null;
						}
					}
				}
				// With no drag, the fling velocity decays toward zero and carries the scroll;
				// easing toward the target page runs in every non-drag case.
				if (iGUIRoot._draggedElement == null)
				{
					velocity = iGUIRoot.Vector2Update(velocity, Vector2.zero, brakeSpeed);
					scrollPosition += velocity * root.deltaTime;
				}
				scrollPosition = iGUIRoot.Vector2Update(scrollPosition, getTargetPosition(), snapSpeed);
			}
			
			
			// Settled when speed is under 10 and the scroll is within 4 px of the active page: it
			// snaps exactly and only that child is enabled. Change notifications fire once per new
			// page, in the order event, callback, actions.
			if (Mathf.Abs(velocity.x) < 10f && Mathf.Abs(activePanel * panelWidth - scrollPosition.x) < 4f)
			{
				scrollPosition.x = activePanel * panelWidth;
				
				for (var i = 0; i < itemCount; i++)
				{
					if (activePanel == i)
					{
						items[i].enabled = true;
					}
					else
					{
						items[i].enabled = false;
					}
				}
				if (lastActivePanel != activePanel)
				{
					executeEvent("PanelChange");
					if (panelChangeCallback != null)
					{
						panelChangeCallback(this);
					}
					executeActions(onPanelChange);
					lastActivePanel = activePanel;
				}
				drawSeperators = false;
			}
			else
			{
				// While moving, the nearest page and its visible neighbor stay enabled, separators
				// are drawn, and every other page is disabled.
				for (var i = 0; i < itemCount; i++)
				{
					if (currentActivePanel == i || currentVisiblePanel == i)
					{
						items[i].enabled = true;
					}
					else
					{
						items[i].enabled = false;
					}
				}
				drawSeperators = true;
			}
		}
		
		/// <summary>
		/// A requested page targets its left edge. Otherwise the target is the nearest page plus
		/// 1.5 times the fling velocity: page 1 of 300 px with velocity -100 targets 150. The y
		/// position keeps the current scroll.
		/// </summary>
		private Vector2 getTargetPosition()
		{
			var target = scrollPosition;
			if (isActivePanelSetted)
			{
				target.x = activePanel * panelWidth;
			}
			else
			{
				target.x = currentActivePanel * panelWidth + velocity.x * 1.5f;
			}
			return target;
		}
		
		public override void refreshRect ()
		{
			base.refreshRect ();
			
			if (controlPanelHeight > 0)
			{
				hasControl = true;
				
				this.controlRect = this.rect;
				this.panelRect = this.rect;
				
				// The button band takes controlPanelHeight from the bottom, or from the top for
				// any other position, and panelRect keeps the rest.
				if (this.controlPanelPosition == iGUITabPosition.Down)
				{
					this.panelRect.height -= controlPanelHeight;
					this.controlRect.height = controlPanelHeight;
					this.controlRect.y += this.panelRect.height;
				}
				else
				{
					this.controlRect.height = controlPanelHeight;
					this.panelRect.height -= controlPanelHeight;
					this.panelRect.y += controlPanelHeight;
				}
				
				// The row is one square cell per page, centered horizontally; seperatorCount + 1
				// is the page count from the last initItems, at least 1.
				this.controlRect.width = controlPanelHeight * (seperatorCount + 1);
				this.controlRect.x += (this.panelRect.width - this.controlRect.width) * 0.5f;
				
				// The row then shrinks to the taller button height, centered in its band: a 30 px
				// band with 15 px buttons moves it down 7.5.
				this.controlRect.y += (this.controlPanelHeight - Mathf.Max(this.selectedStyle.fixedHeight, this.nonSelectedStyle.fixedHeight)) * 0.5f;
				this.controlRect.height = Mathf.Max(this.selectedStyle.fixedHeight, this.nonSelectedStyle.fixedHeight);
			}
			else
			{
				hasControl = false;
				this.panelRect = this.rect;
			}
			
			// Equal slices: a 90 px row for three pages gives 30 px buttons at x, x + 30 and x +
			// 60.
			controls = new Rect[seperatorCount + 1];
			
			for (int i = 0; i < seperatorCount + 1; i++)
			{
				controls[i] = this.controlRect;
				controls[i].width = this.controlRect.width / (seperatorCount + 1);
				controls[i].x = this.controlRect.x + this.controls[i].width * i;
			}

			// Scroll content is one panel width per item, and panelWidth and its half drive the
			// page rounding in Update.
			m_itemCount = items.Length;
			scrollArea.width = itemCount * panelRect.width;
			scrollArea.height = panelRect.height;
			
			panelWidth = panelRect.width;
			panelWidthSemi = panelWidth * 0.5f;
			
			// Outside play mode the view jumps to activePanel and only that child is enabled, so
			// one page shows in the editor.
			if (!UnityEngine.Application.isPlaying)
			{
				currentActivePanel = activePanel;
				scrollPosition.x = currentActivePanel * panelWidth;
				for (int i = 0; i < itemCount; i++)
				{
					if (items[i] == null)
					{
						continue;
					}
					if (i == currentActivePanel)
					{
						items[i].enabled = true;
					}
					else
					{
						items[i].enabled = false;
					}
				}
			}

			if (isFirstRun)
			{
				currentActivePanel = activePanel;
				lastActivePanel = currentActivePanel;
				scrollPosition.x = currentActivePanel * panelWidth;
				isFirstRun = false;
			}
		}

		/// <summary>
		/// Children are offset by the negated scroll position. self leaves out this element's own
		/// rect origin, and a static rect skips the container's offset.
		/// </summary>
		public override Vector2 getXYDiff(bool self)
		{
			if (self)
			{
				if (isRectStatic)
				{
					return -scrollPosition;
				}
				return container.getXYDiff(false) - scrollPosition;
			}
			else
			{
				if (isRectStatic)
				{
					return new Vector2(rect.x, rect.y) - scrollPosition;
				}
				return container.getXYDiff(false) + new Vector2(rect.x, rect.y) - scrollPosition;
			}
		}

		/// <summary>
		/// rect is swapped for scrollArea while children are fetched and initialized, so they are
		/// laid out across the full content width, then restored.
		/// </summary>
		protected override void afterInit()
		{
			var rectBefore = rect;
			this.rect = scrollArea;
			fetchItems(ignoreDisabledElements);
			initItems();
			rect = rectBefore;			
			
			initActions(onPanelChange);
		}

		public override void refreshStyle()
		{
		}

		public override void updatePosition (Vector2 newPosition)
		{
			base.updatePosition (newPosition);
			updatePositionDiff(animPositionDiff);
		}

		public override void updatePositionDiff (Vector2 animPositionDiff)
		{
			base.updatePositionDiff (animPositionDiff);
			
			panelRect.x += animPositionDiff.x;
			panelRect.y += animPositionDiff.y;
			for (int i = 0; i < seperatorCount + 1; i++)
			{
				controls[i].x += animPositionDiff.x;
				controls[i].y += animPositionDiff.y;
			}
		}

		internal override void draw()
		{
			// Clamps activePanel; with no items it ends at -1.
			if (activePanel > itemCount - 1)
			{
				activePanel = itemCount - 1;
			}
			else if (activePanel < 0)
			{
				activePanel = 0;
			}
			
			beforeDraw();
			
			// The scroll view begins under root.emptySkin, and the shared skin is restored before
			// the children draw.
			GUI.skin = root.emptySkin;
			scrollPosition = GUI.BeginScrollView(panelRect, scrollPosition, scrollArea);
			GUI.skin = iGUIRoot.skin;

				drawItems();
				if (useSeperators && drawSeperators)
				{
					for (int i = 0; i < seperatorCount; i++)
					{
						GUI.Box(seperatorRects[i], "", seperatorStyle);
					}
				}
				// Items queued for late drawing are drawn inside the scroll view, so they scroll
				// with the pages, and the shared queue is then emptied.
				foreach (var item in iGUIRoot._itemsToDrawLater)
				{
					item.lateDraw();
				}
				iGUIRoot._itemsToDrawLater.Clear();

			GUI.EndScrollView();
			
			if (hasControl)
			{
				for (int i = 0; i < seperatorCount + 1; i++)
				{
					// The nearest page's button uses the selected style; pressing any button
					// requests its page unless the panel is locked.
					if (i == currentActivePanel)
					{
						if (GUI.Button(controls[i], "", selectedStyle) && !isLocked)
						{
							setActivePanel(i);
						}
					}
					else
					{
						if (GUI.Button(controls[i], "", nonSelectedStyle) && !isLocked)
						{
							setActivePanel(i);
						}
					}
				}

			}
			
			// A touch starting inside claims the drag if no element holds it; if an iGUIScrollView
			// holds it, the panel is only marked picked. In both cases the fling stops.
			if (iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began)
			{
				if (getAbsoluteRect().Contains(iGUIRoot.mousePositionGUI2D))
				{
					if (iGUIRoot._draggedElement == null)
					{
						iGUIRoot._draggedElement = this;
					}
					else
					{
						if (iGUIRoot._draggedElement.GetType() == typeof(iGUIScrollView))
						{
							isPicked = true;						
						}
					}
					velocity = Vector2.zero;
				}
			}
			
			if (iGUIRoot.hasTouch)
			{
				// When the touch ends or is canceled, the drag slot is released if this panel held
				// it; otherwise the picked flag clears.
				if (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled)
				{
					if (iGUIRoot._draggedElement == this)
					{
						iGUIRoot._draggedElement = null;
					}
					else
					{
						isPicked = false;						
					}
				}
			}
			
			base.draw();
		}

		protected internal override void initItems()
		{
			// Runs while rect is scrollArea, so width / itemCount is one page: 900 / 3 = 300,
			// minus the side margins.
			Rect panelItemRect = rect;

			panelItemRect.x = padding.left;
			panelItemRect.y = padding.top + itemsMargin.top;
			
			panelItemRect.width -= padding.left + padding.right;
			panelItemRect.height -= padding.top + padding.bottom;
				
			if (itemCount > 1)
			{
				panelItemRect.width = panelItemRect.width / itemCount - (itemsMargin.left + itemsMargin.right);
			}
			else
			{
				panelItemRect.width -= itemsMargin.left + itemsMargin.right;
			}
			panelItemRect.height -= itemsMargin.top + itemsMargin.bottom;
			
			
			// One separator between each pair of neighboring pages.
			if (itemCount > 1)
			{
				seperatorCount = itemCount - 1;
				seperatorRects = new Rect[itemCount - 1];
			}
			else
			{
				seperatorCount = 0;
			}

			float seperatorWidth = seperatorStyle.fixedWidth;
			
			
			if (UnityEngine.Application.isPlaying)
			{
				injectVariables();
			}

			for (int i = 0; i < itemCount; i++)
			{
				// Null items are skipped without advancing the x cursor.
				if (items[i] != null)
				{
					// Separator i - 1 is centered on the left boundary of page i and spans the
					// vertical margins.
					if (i != 0)
					{
						seperatorRects[i - 1] = panelItemRect;
						seperatorRects[i - 1].y -= itemsMargin.top;
						seperatorRects[i - 1].x -= (seperatorWidth) * 0.5f;
						seperatorRects[i - 1].width = seperatorWidth;
						seperatorRects[i - 1].height += itemsMargin.top + itemsMargin.bottom;
					}
					panelItemRect.x += itemsMargin.left;
					items[i].baseRect = rect;
					items[i].isRectStatic = false;
					items[i].init(this, panelItemRect);
					panelItemRect.x += panelItemRect.width;
					panelItemRect.x += itemsMargin.right;
				}
			}
		}

		/// <summary>
		/// Creates a full-page child panel named after the new child count, then reruns refreshRect
		/// and afterInit so it is laid out.
		/// </summary>
		public iGUIPanel newPanel()
		{
			GameObject newObject = new GameObject();
			var newPanel = newObject.AddComponent<iGUIPanel>();
			newPanel.positionAndSize = new Rect(0.5f, 0.5f, 1, 1);
			newPanel.onCreate();
			newPanel.transform.parent = transform;
			newPanel.name = transform.GetChildCount().ToString() + "-Panel";
			refreshRect();
			afterInit();
			return newPanel;
		}
		
		/// <summary>
		/// Uses the last index that matches element and returns false when none does. Removing
		/// active page 2 of 4 makes page 1 active, while removing page 0 while on it keeps 0.
		/// </summary>
		public bool removePanel(iGUIElement element)
		{
			bool removeState = false;
			int index = 0;
			int tempIndex = 0;
			foreach (var item in items)
			{
				if (item == element)
				{
					removeState = true;
					index = tempIndex;
				}
				tempIndex++;
			}
			if (removeState)
			{
				GameObject.DestroyImmediate(element.gameObject);	
				if (activePanel == index)
				{
					if (index > 0)
					{
						activePanel--;
					}
				}
				else if (activePanel > index)
				{
					activePanel--;
				}
				// Syncing lastActivePanel keeps the index shift from firing PanelChange.
				lastActivePanel = activePanel;
				refreshRect();
				afterInit();
				return true;
			}
			return false;
		}
		
		protected override bool needsRefresh()
		{
			return ignoreDisabledElements;
		}
	}
}
