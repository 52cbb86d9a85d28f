/*
 * A clickable element that turns immediate-mode GUI mouse and touch events into ClickDown, Click,
 * DoubleClick and ClickUp notifications. Each notification goes, in that order, to the named
 * event, the optional code callback and the inspector action list. draw takes the hot control on
 * press and decides between click and double click on release. With isRepeat set, it fires Click
 * on every repaint while the button is held. The style is copied from a skin entry named after
 * type, and its font size can follow the rect height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIButton : iGUIElement
	{
		[HideInInspector, SerializeField]
		private iGUIButtonType lastType;

		public GUIStyle style;

		public iGUIAction[] onClickDown = new iGUIAction[0];

		public iGUIAction[] onClickUp = new iGUIAction[0];

		public iGUIAction[] onClick = new iGUIAction[0];

		public iGUIAction[] onDoubleClick = new iGUIAction[0];

		public bool fireClickEventOnDoubleClick = true;

		public bool isRepeat = false;

		public iGUIButtonType type = iGUIButtonType.Button;

		public float dynamicFontSize = 0f;

		[NonSerialized, HideInInspector]
		public iGUIEventCallback clickDownCallback = null;

		[NonSerialized, HideInInspector]
		public iGUIEventCallback clickUpCallback = null;

		[NonSerialized, HideInInspector]
		public iGUIEventCallback clickCallback = null;

		[NonSerialized, HideInInspector]
		public iGUIEventCallback doubleClickCallback = null;

		private bool m_isPressed;

		private bool m_isButtonDown;

		private float lastClickTime = -10f;

		/// <summary>
		/// On non-touch devices, two releases closer together than this many seconds count as a
		/// double click.
		/// </summary>
		private float clickBetweenTime = 0.3f;

		private static int buttonHash = "iGUIButton".GetHashCode();

		private int id;

		/// <summary>
		/// This is a squared pixel distance: 100 lets a touch move just under 10 pixels between
		/// press and release and still count as a tap.
		/// </summary>
		public static float maxPositionDiffSqr = 100f;

		private Vector2 clickStartPosition;

		public bool isPressed
		{
			get
			{
				return this.m_isPressed;
			}
		}

		public void setDynamicFontSize(float fontSize)
		{
			this.dynamicFontSize = fontSize;
			if (this.root.dynamicFontResizing)
			{
				// The font size is a fraction of the rect height, e.g. height 40 with fontSize 0.5
				// gives 20. A size of 0 makes the style use its default font size.
				this.style.fontSize = Mathf.RoundToInt(this.rect.height * fontSize);
			}
			else if (iGUIRoot.isTouchDevice)
			{
				this.style.fontSize = 0;
			}
		}

		private void Awake()
		{
			this.lastType = this.type;
		}

		public override List<string> getEventNames()
		{
			base.getEventNames();
			this.eventNames.Add("ClickDown");
			this.eventNames.Add("ClickUp");
			this.eventNames.Add("DoubleClick");
			this.eventNames.Add("Click");
			return this.eventNames;
		}

		protected override void afterInit()
		{
			base.initActions(this.onClick);
			base.initActions(this.onDoubleClick);
			base.initActions(this.onClickDown);
			base.initActions(this.onClickUp);
		}

		public override void onCreate()
		{
			base.onCreate();
			this.style = iGUIElement.getCopyStyle(this.type.ToString(), "button");
		}

		public override void refreshStyle()
		{
			// The style is copied again only when type has changed since Awake or the last
			// refresh, so edits made to the current style copy otherwise persist.
			if (this.lastType != this.type)
			{
				this.style = iGUIElement.getCopyStyle(this.type.ToString(), "button");
				this.lastType = this.type;
			}
			if (this.style != null && this.style.fixedHeight > 0f)
			{
				this.positionAndSize.height = this.style.fixedHeight;
			}
			this.setDynamicFontSize(this.dynamicFontSize);
		}

		public override void refreshRect()
		{
			base.refreshRect();
			this.setDynamicFontSize(this.dynamicFontSize);
		}

		public void setType(iGUIButtonType type)
		{
			this.type = type;
			this.refreshStyle();
			this.refreshRect();
		}

		internal override void draw()
		{
			base.beforeDraw();
			this.id = GUIUtility.GetControlID(iGUIButton.buttonHash, FocusType.Native);
			switch (iGUIElement.e.GetTypeForControl(this.id))
			{
			case EventType.MouseDown:
				if (this.rect.Contains(iGUIElement.e.mousePosition))
				{
					this.m_isButtonDown = true;
					// Taking hotControl routes the later MouseUp and MouseDrag events to this
					// control even after the pointer leaves the rect.
					GUIUtility.hotControl = this.id;
					base.executeEvent("ClickDown");
					if (this.clickDownCallback != null)
					{
						this.clickDownCallback(this);
					}
					base.executeActions(this.onClickDown);
					this.clickStartPosition = iGUIRoot.mainEventMousePosition;
				}
				break;
			case EventType.MouseUp:
				if (GUIUtility.hotControl == this.id)
				{
					GUIUtility.hotControl = 0;
					if (this.rect.Contains(iGUIElement.e.mousePosition))
					{
						this.m_isPressed = true;
						if (iGUIRoot.hasTouch)
						{
							// A touch release counts only if the finger moved less than the
							// allowed distance since the press. A tap count of 2 reports
							// DoubleClick, preceded by Click when fireClickEventOnDoubleClick is
							// set.
							if ((this.clickStartPosition - iGUIRoot.mainEventMousePosition).SqrMagnitude() < iGUIButton.maxPositionDiffSqr)
							{
								if (iGUIRoot.touch.tapCount == 2)
								{
									if (this.fireClickEventOnDoubleClick)
									{
										base.executeEvent("Click");
										if (this.clickCallback != null)
										{
											this.clickCallback(this);
										}
										base.executeActions(this.onClick);
									}
									base.executeEvent("DoubleClick");
									if (this.doubleClickCallback != null)
									{
										this.doubleClickCallback(this);
									}
									base.executeActions(this.onDoubleClick);
								}
								else if (iGUIRoot.isTapped)
								{
									base.executeEvent("Click");
									if (this.clickCallback != null)
									{
										this.clickCallback(this);
									}
									base.executeActions(this.onClick);
								}
							}
						}
						else if (Time.realtimeSinceStartup - this.lastClickTime > this.clickBetweenTime)
						{
							base.executeEvent("Click");
							if (this.clickCallback != null)
							{
								this.clickCallback(this);
							}
							base.executeActions(this.onClick);
							// Recording the release time lets a second release within
							// clickBetweenTime be treated as a double click.
							this.lastClickTime = Time.realtimeSinceStartup;
						}
						else
						{
							// Resetting to -10 makes the release after a double click a plain
							// click again, rather than another double click.
							this.lastClickTime = -10f;
							if (this.fireClickEventOnDoubleClick)
							{
								base.executeEvent("Click");
								if (this.clickCallback != null)
								{
									this.clickCallback(this);
								}
								base.executeActions(this.onClick);
							}
							base.executeEvent("DoubleClick");
							if (this.doubleClickCallback != null)
							{
								this.doubleClickCallback(this);
							}
							base.executeActions(this.onDoubleClick);
						}
						base.executeEvent("ClickUp");
						if (this.clickUpCallback != null)
						{
							this.clickUpCallback(this);
						}
						base.executeActions(this.onClickUp);
					}
				}
				// This flag is cleared on every mouse-up, whichever control owns it, which stops
				// repeat firing.
				this.m_isButtonDown = false;
				break;
			case EventType.Repaint:
				// isPressed is true only from a release until the next repaint, so callers see it
				// for one frame.
				this.m_isPressed = false;
				this.style.Draw(this.rect, this.label, this.id);
				// Repeat buttons fire Click once per repaint while held with the pointer inside;
				// MouseDrag keeps that inside state up to date.
				if (this.isRepeat && this.m_isButtonDown)
				{
					base.executeEvent("Click");
					if (this.clickCallback != null)
					{
						this.clickCallback(this);
					}
					base.executeActions(this.onClick);
				}
				break;
			case EventType.MouseDrag:
				if (this.isRepeat && GUIUtility.hotControl == this.id)
				{
					if (this.rect.Contains(iGUIElement.e.mousePosition))
					{
						this.m_isButtonDown = true;
					}
					else
					{
						this.m_isButtonDown = false;
					}
				}
				break;
			}
			base.draw();
		}
	}
}
