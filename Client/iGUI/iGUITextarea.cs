/*
 * Draws an optional caption beside a multi-line text area and reports edits and focus changes
 * through named events, delegate callbacks and action arrays, fired in that order each time.
 * refreshRect splits the element's rect into a label rect and a text-box rect, updatePositionDiff
 * keeps both in step when the element moves, and draw uses them on every GUI pass. On touch builds
 * outside the editor and Android, draw shows a button that opens iGUIRoot's on-screen keyboard and
 * then copies that keyboard's text into value. focus and unFocus only set flags, which a later
 * draw call carries out.
 */
using System.Collections.Generic;

using UnityEngine;

namespace iGUI
{
	public class iGUITextarea : iGUIElement
	{
		/// <exclude/>
		public GUIStyle style;

		/// <exclude/>
		public GUIStyle labelStyle;

		/// <exclude/>
		public iGUIAction[] onFocus = new iGUIAction[0];

		/// <exclude/>
		public iGUIAction[] onBlur = new iGUIAction[0];

		/// <exclude/>
		public iGUIAction[] onValueChange = new iGUIAction[0];

		/// <exclude/>
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback focusCallback = null;

		/// <exclude/>
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback blurCallback = null;

		/// <exclude/>
		[System.NonSerialized, HideInInspector]
		public iGUIEventCallback valueChangeCallback = null;

		/// <exclude/>
		public float labelWidth = 0.4f;

		/// <exclude/>
		public bool readOnly = false;

		/// <exclude/>
		public string value = "";

		/// <exclude/>
		public int maxLength = -1;

		/// <exclude/>
		public float labelDynamicFontSize = 0;

		/// <exclude/>
		public float dynamicFontSize = 0;

		/// <exclude/>
		private bool hasLabel = false;

		/// <exclude/>
		private bool lastHasFocus = false;

		/// <exclude/>
		private string newValue;

		/// <exclude/>
		private Rect labelRect, textboxRect;

		/// <exclude/>
		private bool isEditMode = false;

		/// <exclude/>
		private bool willActivate = false;

		/// <exclude/>
		private float focusTime = 0;

		/// <exclude/>
		private bool willFocus = false, willUnFocus = false;

		/// <summary>
		/// Lets base.getEventNames fill the shared eventNames list, then adds this control's three
		/// event names and returns that same list.
		/// </summary>
		public override List<string> getEventNames()
		{
			base.getEventNames();
			eventNames.Add("Focus");
			eventNames.Add("Blur");
			eventNames.Add("ValueChange");
			return eventNames;
		}

		public void setLabelWidth(float labelWidth)
		{
			this.labelWidth = labelWidth;
			refreshRect();
		}

		/// <summary>
		/// A positive fixedHeight in the style overrides the element's height; font sizes are then
		/// recomputed from the current rect.
		/// </summary>
		public override void refreshStyle()
		{
			if (style != null)
			{
				if (style.fixedHeight > 0)
					positionAndSize.height = style.fixedHeight;
			}
			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}

		public override void onCreate()
		{
			base.onCreate();
			style = getCopyStyle("textArea");
			labelStyle = getCopyStyle("label");
			// When all four position-and-size components are approximately 0.5, only width and
			// height become 1; x and y stay at 0.5.
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) &&
				Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}
		}

		public override void refreshRect()
		{
			base.refreshRect();
			// A labelWidth of 1 or less is a fraction of the rect width, and a value above 1 is a
			// pixel count; zero or negative hides the caption. For example, a width of 300 with
			// 0.4 gives 120, so the text box starts 120 px to the right and is 180 px wide, while
			// 150 gives 150 px. The label takes iGUIRoot.labelHeight and stays top-aligned.
			if (labelWidth > 0)
			{
				hasLabel = true;
				labelRect = rect;
				textboxRect = rect;
				float labelW = labelWidth;
				if (labelWidth <= 1)
					labelW = rect.width * labelWidth;
				int labelWi = Mathf.RoundToInt(labelW);
				labelRect.width = labelWi;
				textboxRect.width -= labelWi;
				textboxRect.x += labelWi;
				labelRect.height = iGUIRoot.labelHeight;
			}
			else
			{
				hasLabel = false;
				textboxRect = rect;
			}
			setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
		}

		protected override void afterInit()
		{
			initActions(onFocus);
			initActions(onBlur);
			initActions(onValueChange);
		}

		/// <summary>
		/// Focus is deferred: draw applies it on the first pass after 0.2 seconds of real time,
		/// then calls iGUIRoot.moveCursorRight.
		/// </summary>
		public void focus()
		{
			focusTime = Time.realtimeSinceStartup + 0.2f;
			willFocus = true;
		}

		/// <summary>
		/// Moves focus to the control named "__root__". If focus did not land there, or the call
		/// threw, willUnFocus stays set and draw calls this again at the end of each pass until it
		/// works.
		/// </summary>
		public void unFocus()
		{
			try
			{
				GUI.FocusControl("__root__");
				if (GUI.GetNameOfFocusedControl() == "__root__")
					willUnFocus = false;
				else
					willUnFocus = true;
			}
			catch (System.Exception)
			{
				willUnFocus = true;
			}
		}

		/// <summary>
		/// This works only because draw names its text area with variableName through
		/// GUI.SetNextControlName.
		/// </summary>
		public bool hasFocus()
		{
			return GUI.GetNameOfFocusedControl().Equals(variableName);
		}

		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			updatePositionDiff(animPositionDiff);
		}

		/// <summary>
		/// labelRect and textboxRect are copies of rect made in refreshRect, so they must be
		/// shifted by the same delta to move with the element.
		/// </summary>
		public override void updatePositionDiff(Vector2 animPositionDiff)
		{
			base.updatePositionDiff(animPositionDiff);

			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;
			textboxRect.x += animPositionDiff.x;
			textboxRect.y += animPositionDiff.y;
		}

		internal override void draw()
		{
			beforeDraw();

			if (hasLabel)
				GUI.Label(labelRect, label, labelStyle);

			// For read-only controls, touch devices get a plain label. Elsewhere the control is a
			// named TextArea whose return value is thrown away, so edits are dropped. lastHasFocus
			// is cleared without firing Blur.
			if (iGUIRoot.isTouchDevice)
			{
				if (readOnly)
				{
					GUI.Label(textboxRect, value, style);
					base.draw();
					lastHasFocus = false;
					return;
				}
			}
			else
			{
				if (readOnly)
				{
					iGUIRoot.useLayout = true;
					GUI.SetNextControlName(variableName);
					GUI.TextArea(textboxRect, value, style);
					base.draw();
					lastHasFocus = false;
					return;
				}
			}

			bool focused = false;
			if (iGUIRoot.isTouchDevice && Application.isEditor == false && Application.platform != RuntimePlatform.Android)
			{
				if (isEditMode == false)
				{
					// A tap while the keyboard is already active clears
					// iGUIRoot.isiPhoneKeyboardActive and sets willActivate. The keyboard then
					// reopens for this control on a later pass, once that flag reads false.
					if (willActivate && iGUIRoot.isiPhoneKeyboardActive == false)
					{
						iGUIRoot.openiPhoneKeyboard(value, false, true, false);
						willActivate = false;
						isEditMode = true;
					}

					// Until editing starts, a button stands in for the text area. This branch
					// returns early, so no text area is drawn and focus is reset without events.
					if (GUI.Button(textboxRect, value, style))
					{
						if (iGUIRoot.isTapped)
						{
							if (iGUIRoot.isiPhoneKeyboardActive)
							{
								iGUIRoot.isiPhoneKeyboardActive = false;
								willActivate = true;
							}
							else
							{
								iGUIRoot.openiPhoneKeyboard(value, false, true, false);
								isEditMode = true;
							}
						}
					}
					base.draw();
					focused = false;
					lastHasFocus = false;
					return;
				}
				else
				{
					// When the keyboard reports done, edit mode ends and focused stays false, so
					// the check below fires Blur if the control had focus. Otherwise the keyboard
					// text becomes the value.
					if (iGUIRoot.isiPhoneKeyboardDone)
					{
						isEditMode = false;
					}
					else
					{
						newValue = iGUIRoot.iPhoneKeyboardText;
						focused = true;
						if (newValue.Equals(value) == false)
						{
							value = newValue;
							executeEvent("ValueChange");
							if (valueChangeCallback != null) valueChangeCallback(this);
							executeActions(onValueChange);
						}
					}
				}
			}

			// Drawn on every editable pass, including native editing. A maxLength above zero caps
			// the length; -1 or 0 means no cap.
			GUI.SetNextControlName(variableName);
			iGUIRoot.useLayout = true;
			if (maxLength > 0)
				newValue = GUI.TextArea(textboxRect, value, maxLength, style);
			else
				newValue = GUI.TextArea(textboxRect, value, style);

			if (willFocus && focusTime < Time.realtimeSinceStartup)
			{
				GUI.FocusControl(variableName);

				iGUIRoot.moveCursorRight();

				willFocus = false;
			}

			// GUI focus decides focused only off the native-keyboard path; on that path the
			// keyboard state set above stands.
			if (iGUIRoot.isTouchDevice == false || Application.isEditor || Application.platform == RuntimePlatform.Android)
				focused = hasFocus();

			// While editing natively, typed text is written back to iPhoneKeyboardText. Without
			// this, the next pass would read the stale keyboard text and undo the edit.
			if (newValue.Equals(value) == false)
			{
				value = newValue;
				if (isEditMode)
					iGUIRoot.iPhoneKeyboardText = value;
				executeEvent("ValueChange");
				if (valueChangeCallback != null) valueChangeCallback(this);
				executeActions(onValueChange);
			}

			// Focus and Blur fire only on a change from the previous pass. For example, focused on
			// one pass and not on the next gives exactly one Blur.
			if (lastHasFocus && focused == false)
			{
				executeEvent("Blur");
				if (blurCallback != null) blurCallback(this);
				executeActions(onBlur);
			}
			else if (focused && lastHasFocus == false)
			{
				executeEvent("Focus");
				if (focusCallback != null) focusCallback(this);
				executeActions(onFocus);
			}
			lastHasFocus = focused;

			if (isEditMode && focused == false)
				focus();

			if (willUnFocus)
				unFocus();

			base.draw();
		}

		/// <summary>
		/// Both factors are stored even when not applied, so refreshRect and refreshStyle can
		/// reapply them. With resizing on, a rect height of 40 and a factor of 0.5 give size 20.
		/// With resizing off, touch devices reset both sizes to 0, the style default; otherwise
		/// sizes are left alone.
		/// </summary>
		public void setDynamicFontSize(float labelFontSize, float fontSize)
		{
			labelDynamicFontSize = labelFontSize;
			dynamicFontSize = fontSize;
			if (root.dynamicFontResizing)
			{
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
				style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
			}
			else if (iGUIRoot.isTouchDevice)
			{
				style.fontSize = 0;
				labelStyle.fontSize = 0;
			}
		}

		/// <summary>
		/// Fires ValueChange even when the text is unchanged, and leaves the keyboard text
		/// untouched.
		/// </summary>
		public void setValue(string value)
		{
			this.value = value;
			executeEvent("ValueChange");
			if (valueChangeCallback != null) valueChangeCallback(this);
			executeActions(onValueChange);
		}

		/// <summary>
		/// Returns "" unless this control currently holds GUI focus.
		/// </summary>
		public string getHighlightedText()
		{
			if (hasFocus())
				return iGUIRoot.getHighlightedText();
			return "";
		}
	}
}
