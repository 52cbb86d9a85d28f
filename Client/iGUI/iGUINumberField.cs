/*
 * A labelled number text field drawn with Unity IMGUI. Each draw shows the value as text, lets the
 * user edit it, and parses the text back into a number. Text that fails to parse, has too many
 * decimals or falls outside minValue to maxValue is rejected by restoring the previous text. The
 * field fires ValueChange, EnterKey, Focus and Blur through executeEvent, callbacks and action
 * lists. On non-Android touch devices it draws a button that opens a numeric keyboard through
 * iGUIRoot and mirrors that keyboard's text. afterInit must run before draw so that strValue and
 * decimalPlaces are set.
 */
using UnityEngine;
using System.Globalization;

namespace iGUI
{
    /// <summary>
    /// A textfield, number only
    /// </summary>
    public class iGUINumberField : iGUIElement
    {
        /// <summary>
        /// refreshRect treats values above 1 as a width in pixels.
        /// </summary>
        public float labelWidth = 0.4f; // a number from 0 to 1,  representing the ratio between label width and complete width. 0 or less means no label
        public GUIStyle style;
        public GUIStyle labelStyle;
        public bool readOnly = false;
        public float value = 0; // the current value
        /// <summary>
        /// Only values above zero are passed to GUI.TextField as a limit.
        /// </summary>
        public int maxLength = -1; // maximum length (in chars) of the content

		/// <summary>
		/// This holds the last parsed number between draws and is compared with value to detect a
		/// change.
		/// </summary>
		private float newValue = 0;
		
		/// <summary>
		/// Both bounds are inclusive and are checked against the parsed text in draw.
		/// </summary>
		public float maxValue = 32000;
		public float minValue = -32000;
        public bool allowDecimals = true;
        /// <summary>
        /// This is a .NET numeric format used with the invariant culture. setFormat derives
        /// decimalPlaces from it, and refreshStyle forces it to "0" when decimals are not allowed.
        /// </summary>
        public string format = "0.00";

		public iGUIAction[] onFocus = new iGUIAction[0];
		public iGUIAction[] onBlur = new iGUIAction[0];
		public iGUIAction[] onEnterKey = new iGUIAction[0];
		public iGUIAction[] onValueChange = new iGUIAction[0];

        // events
        [System.NonSerializedAttribute]
        [HideInInspector]
        public iGUIEventCallback focusCallback = null;

        [System.NonSerializedAttribute]
        [HideInInspector]
        public iGUIEventCallback blurCallback = null;

        [System.NonSerializedAttribute]
        [HideInInspector]
        public iGUIEventCallback enterKeyCallback = null;

        [System.NonSerializedAttribute]
        [HideInInspector]
        public iGUIEventCallback valueChangeCallback = null;

        /// <summary>
        /// This is the text being edited. It is kept as typed until a blur or an outside change to
        /// value reformats it.
        /// </summary>
        private string strValue = "";
        /// <summary>
        /// A copy of strValue taken at the start of each draw, restored when the edited text is
        /// rejected.
        /// </summary>
        private string originalStrValue = "";
        private Rect labelRect;
        private Rect textboxRect;
        private bool hasLabel = false;
        private bool focused = false;
		/// <summary>
		/// Holds value as it was at the end of the previous draw, so a change made from outside can
		/// be detected and reformatted.
		/// </summary>
		private float lastValue = 0;
        /// <summary>
        /// setFormat computes this as the format length minus the index of the point. For "0.00"
        /// that is 3, the point plus two digits.
        /// </summary>
        private int decimalPlaces = 0; // how many decimals
        /// <summary>
        /// True only on touch devices outside the editor and not on Android. It selects the numeric
        /// keyboard path in draw.
        /// </summary>
        private bool isTouchDevice = false;
        /// <summary>
        /// True while the on-screen keyboard is editing this field.
        /// </summary>
        private bool isEditMode = false;
        /// <summary>
        /// Set when a tap arrives while a keyboard is already open. The keyboard for this field
        /// then opens on a later draw, once the other one has closed.
        /// </summary>
        private bool willActivate = false;
        public float labelDynamicFontSize = 0f;
        /// <summary>
        /// focus() sets this to 0.2 s ahead, and draw applies the pending focus only after that
        /// time.
        /// </summary>
        private float focusTime = 0;
        private bool willFocus = false;
        /// <summary>
        /// Set when unFocus could not move focus away. draw retries it every frame until it
        /// succeeds.
        /// </summary>
        private bool willUnFocus = false;
        public float dynamicFontSize = 0f;
        /// <summary>
        /// The focus state from the previous draw, compared with the current one so Focus and Blur
        /// fire once per transition.
        /// </summary>
        private bool lastHasFocus = false;

        // Initialization
        void Start()
        {
            // Android is left out, so it uses the regular text field path with hasFocus, like
            // desktop.
            isTouchDevice = iGUIRoot.isTouchDevice && !Application.isEditor && Application.platform != RuntimePlatform.Android;
        }

        // this method can be overrided by subclasses to return all the available events
        public override System.Collections.Generic.List<string> getEventNames()
        {
            // The four events are appended to the inherited eventNames list.
            base.getEventNames();
            eventNames.Add("Focus");
            eventNames.Add("Blur");
            eventNames.Add("EnterKey");
            eventNames.Add("ValueChange");
            return eventNames;
        }

        /// <summary>
        /// Sets the proportional size of the label
        /// use only when root.keepSizes = true
        /// </summary>
        /// <param name='labelWidth'></param>
        public void setLabelWidth(float labelWidth)
        {
            this.labelWidth = labelWidth;
            // The label and box split depends on labelWidth, so the rects are recomputed at once.
            refreshRect();
        }

        /// <summary>
        /// Refreshs the style.
        /// </summary>
        public override void refreshStyle()
        {
            if (style != null)
            {
                // A style with a fixed height overrides the stored height so the element matches
                // the style.
                if (style.fixedHeight > 0)
                {
                    positionAndSize.height = style.fixedHeight;
                }
            }

            if (!allowDecimals)
            {
                // setFormat is not called here, but the integer parse path in draw does not use
                // decimalPlaces.
                format = "0";
            }

            setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
        }
        
        /// <summary>
        /// This method should be overriden in subclasses, should contains all required initialization code
        /// </summary>
        public override void onCreate()
        {
            base.onCreate();
            style = getCopyStyle("textField");
            labelStyle = getCopyStyle("label");
			
			// place the object better
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && 
				Mathf.Approximately(positionAndSize.y, 0.5f) && 
				Mathf.Approximately(positionAndSize.width, 0.5f) && 
				Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				// When all four values are about 0.5, the width and height become 1 and x and y
				// are kept.
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}
        }

        /// <summary>
        /// This method is called each time the object is resized.
        /// </summary>
        public override void refreshRect()
        {
            base.refreshRect();
            if (labelWidth > 0)
            {
                hasLabel = true;
                labelRect = this.rect;
                textboxRect = this.rect;

                float lw = labelWidth;

                // With a rect 300 wide and labelWidth 0.4, the label gets 120 px and the box
                // starts 120 px further right with a width of 180. A labelWidth of 150 gives a
                // fixed 150 px label instead.
                if (labelWidth <= 1) //proportional size
                {
                    lw = this.rect.width * labelWidth;
                }

                int iw = Mathf.RoundToInt(lw);     // snap to an integer

                labelRect.width = iw;
                textboxRect.width -= iw;
                textboxRect.x += iw;

                // This centres the label vertically at iGUIRoot.labelHeight. For example, a rect
                // 30 high with a labelHeight of 20 moves the label down by 5.
                labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
                labelRect.height = iGUIRoot.labelHeight;
            }
            else
            {
                hasLabel = false;
                textboxRect = this.rect;
            }

            // Font sizes scale with the rect height, so they are recomputed after every resize.
            setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
        }

		/// <summary>
        /// This method initilaizes the object using the defined parameters
        /// </summary>  
		protected override void afterInit()
		{
			// a little bit of custom initializaiton
			initActions(onFocus);
			initActions(onBlur);
			initActions(onEnterKey);
			initActions(onValueChange);
			// The invariant culture keeps '.' as the separator, which matches the parse in draw.
			strValue = value.ToString(format, CultureInfo.InvariantCulture);
            originalStrValue = strValue;
            // Runs after strValue is set and derives decimalPlaces for the decimal check in draw.
            setFormat(format);
			lastValue = value;
		}

        /// <summary>
        /// Focuses the control.
        /// </summary>
        public void focus()
        {
            focusTime = Time.realtimeSinceStartup + 0.2f;
            willFocus = true;
        }

        /// <summary>
        /// Clears the focus of this control.
        /// </summary>
        public void unFocus()
        {
            try
            {
                // Moving focus to the "__root__" control takes it off this field. If the focused
                // name does not change yet, or a GUI call throws, willUnFocus makes draw try again
                // on the next frame.
                GUI.FocusControl("__root__");
                if (GUI.GetNameOfFocusedControl() == "__root__")
                {
                    // ok, success
                    willUnFocus = false;
                }
                else
                {
                    // not yet ready, try next frame
                    willUnFocus = true;
                }
            }
            catch (System.Exception)
            {
                // at least once
                willUnFocus = true;
            }
        }

        /// <summary>
        /// Determines whether this instance has focus
        /// </summary>
        /// <returns><c>true</c> if this instance has focus; otherwise, <c>false</c>.</returns>
        public bool hasFocus()
        {
            // Focus is matched by control name, because draw names the text field with
            // variableName just before drawing it.
            return GUI.GetNameOfFocusedControl().Equals(variableName);
        }

        /// <summary>
        /// edits the position (absolute, not relative)
        /// </summary>
        /// <param name='newPosition'>
        /// New position.
        /// </param>
        public override void updatePosition(Vector2 newPosition)
        {
            base.updatePosition(newPosition);
            // The inherited animPositionDiff is passed on so labelRect and textboxRect get the
            // same offset.
            updatePositionDiff(animPositionDiff);
        }

        public override void updatePositionDiff(Vector2 animPositionDiff)
        {
            base.updatePositionDiff( animPositionDiff);
            // The label and box rects are computed separately in refreshRect, so they must be
            // shifted here as well or they would lag behind the element.
            labelRect.x += animPositionDiff.x;
            labelRect.y += animPositionDiff.y;
            textboxRect.x += animPositionDiff.x;
            textboxRect.y += animPositionDiff.y;
        }

        /// <summary>
        /// Draws the element.
        /// </summary>
        internal override void draw()
        {
            beforeDraw();


			// Reformat only when value was changed from outside since the last draw. Otherwise the
			// text the user is typing is kept.
			if (lastValue != value)
			{
				strValue = value.ToString(format, CultureInfo.InvariantCulture);
			}

            // This snapshot is restored below when the parsed text is rejected.
            originalStrValue = strValue;

            // ipad direct access
            if (iGUIRoot.isTouchDevice)
            {
                // On touch devices a read-only field is drawn as two labels and returns before any
                // parsing.
                if (readOnly)
                {
                    if (hasLabel)
                    {
                        GUI.Label(labelRect, label, labelStyle);
                    }
                    GUI.Label(textboxRect, strValue, style);
                    base.draw();
                    lastHasFocus = false;
                    return;
                }
            }
            else if (readOnly)
            {
                // The read-only text field is named so hasFocus works, but its returned text is
                // discarded, so edits never stick.
                iGUIRoot.useLayout = true;
                if (hasLabel)
                {
                    GUI.Label(labelRect, label, labelStyle);
                }
                GUI.SetNextControlName(variableName);
                GUI.TextField(textboxRect, strValue, style);
                base.draw();
                lastHasFocus = false;
                return;
            }
            

            // On desktop and Android, letter and comma key events are consumed before the field
            // draws, so they never reach the text. Integer mode also blocks '.', while digits and
            // '-' still pass.
            if (!isTouchDevice)
            {
                // fix for float symbols:--
                focused = hasFocus();

                if (allowDecimals)
                {
                    if (focused && e.isKey)
                    {
                        if ((e.character >= 'a' && e.character <= 'z') || (e.character >= 'A' && e.character <= 'Z') || (e.character == ','))
                        {
                            e.Use();
                        }
                    }
                }
                else
                { 
                    if (focused && e.isKey)
                    {
                        if ((e.character >= 'a' && e.character <= 'z') || (e.character >= 'A' && e.character <= 'Z') || (e.character == ',') || (e.character == '.'))
                        {
                            e.Use();
                        }
                    }
                }
            }
            else
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    focused = hasFocus();
                }

                // isiPhoneKeyboard
                if (!isEditMode)
                {
                    // A tap while another keyboard is open closes that keyboard first. The
                    // keyboard for this field is then opened here on a later draw.
                    if (willActivate)
                    {
                        if (!iGUIRoot.isiPhoneKeyboardActive)
                        {
                            iGUIRoot.openiPhoneNumericKeyboard(strValue);
                            willActivate = false;
                            isEditMode = true;	
                        }
                    }

                    if (hasLabel)
                    {
                        GUI.Label(labelRect, label, labelStyle);
                    }
                    // Outside edit mode the field is a button. The method returns early, so no
                    // parsing or events happen until the keyboard opens.
                    if (GUI.Button(textboxRect, strValue, style) && iGUIRoot.isTapped)
                    {
                        if (iGUIRoot.isiPhoneKeyboardActive)
                        {
                            iGUIRoot.isiPhoneKeyboardActive = false;
                            willActivate = true;
                        }
                        else
                        {
                            iGUIRoot.openiPhoneNumericKeyboard(strValue);
                            isEditMode = true;		
                        }
                    }
                    base.draw();
                    focused = false;
                    lastHasFocus = false;
                    return;
                }
                else
                {
                    // When the keyboard reports done, edit mode ends and the text is reformatted
                    // from value. Otherwise the keyboard text is taken as the edited text and the
                    // field counts as focused.
                    if (iGUIRoot.isiPhoneKeyboardDone)
                    {
                        isEditMode = false;
                        strValue = value.ToString(format, CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        strValue = iGUIRoot.iPhoneKeyboardText;
                        focused = true;
                    }
                }
            }

            if (hasLabel)
            {
                GUI.Label(labelRect, label, labelStyle);
            }
			
            // The name must be set directly before the TextField call for hasFocus and
            // FocusControl to find this control.
            GUI.SetNextControlName(variableName);
            iGUIRoot.useLayout = true;

            if (maxLength > 0)
            {
                strValue = GUI.TextField(textboxRect, strValue, maxLength, style);
            }
            else
            {
                strValue = GUI.TextField(textboxRect, strValue, style);
            }

            if (willFocus)
            {
                // A pending focus is applied after the field is drawn. It moves the cursor right
                // and opens the numeric keyboard, and only the touch path enters edit mode.
                if (focusTime < Time.realtimeSinceStartup)
                {
                    GUI.FocusControl(variableName);
                    iGUIRoot.moveCursorRight();
                    willFocus = false;
                    isEditMode = isTouchDevice;
                    iGUIRoot.openiPhoneNumericKeyboard(strValue);
                }
            }

            if (!iGUIRoot.isTouchDevice || Application.isEditor || Application.platform == RuntimePlatform.Android)
            {
                // Focus is read again after drawing, so a click that focused the field in this
                // frame is seen.
                focused = hasFocus();
            }
            
            // remove spaces from the string
            strValue = strValue.Replace(" ","");

			// fix the starting 00 bug
			if (strValue.StartsWith("00"))
			{
				// Only one leading zero is dropped per draw, so "005" becomes "05" here.
				strValue = strValue.Remove(0, 1);
			}

			// Empty text or a lone minus sign counts as 0 and is left as typed, so a negative
			// number can still be started.
			if (strValue == "" || strValue == "-")
			{
				newValue = 0;	
			}
			else if (!allowDecimals)
			{
				int vInt;
				
				// On success the text is replaced by its canonical form, so "05" becomes "5". A
				// failed parse or an out-of-range number restores the previous text, which undoes
				// the keystroke.
				if (int.TryParse(strValue, out vInt))
				{
					if ((vInt >= minValue) && (vInt <= maxValue))
					{
						newValue = vInt;
						strValue = newValue.ToString();
					}
					else
					{
						strValue = originalStrValue;		
					}
				}
				else
				{
					strValue = originalStrValue;
				}
			}
			else
			{
				float vFloat;
                int sepIndex = strValue.IndexOf('.');
                // With format "0.00" (decimalPlaces 3), "1.25" gives 4 - 1 = 3 and is accepted,
                // while "1.255" gives 4 and is rejected. A comma after the first character also
                // rejects the text.
                if (strValue.IndexOf(',') < 1 && (sepIndex < 0 || strValue.Length - sepIndex <= decimalPlaces) && (float.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out vFloat)))
				{
                    // Accepted decimal text is kept as typed rather than reformatted until a blur.
                    if ((vFloat >= minValue) && (vFloat <= maxValue))
					{
                        newValue = vFloat;
					}
					else
					{
						strValue = originalStrValue;	
					}
				}
				else
				{
					strValue = originalStrValue;
				}
			}

            if (isEditMode)
            {
                // The corrected text is written back to the keyboard, so a rejected keystroke
                // disappears there too.
                iGUIRoot.iPhoneKeyboardText = strValue;
            }

            // check whether there is a change, so we can fire events
			if (newValue != value)
			{
				// Fires the event, then the callback, then the actions, only when the parsed
				// number differs from the current value.
				value = newValue;
				
				// execute event
				executeEvent("ValueChange");

                if (valueChangeCallback != null)
                {
                    valueChangeCallback(this);
                }

                executeActions(onValueChange);
			}
			
			// handle releasing Enter key, unfocus, fire event
			if (focused && (e != null) && e.type == EventType.KeyUp && e.keyCode == KeyCode.Return)
			{
				// Releasing Return while focused drops focus first and then fires EnterKey. The
				// focus loss is seen as a Blur on a later draw.
				unFocus();
				
				// execute event
				executeEvent("EnterKey");

                if (enterKeyCallback != null)
                {
                    enterKeyCallback(this);
                }

                executeActions(onEnterKey);
			}

			// handle unfocus from last cycle, format string, execute event
			if (lastHasFocus && !focused)
			{
                // On blur the typed text is replaced by the formatted value, so "3.5" becomes
                // "3.50" with format "0.00".
                strValue = value.ToString(format, CultureInfo.InvariantCulture);

				// execute event
				executeEvent("Blur");

                if (blurCallback != null)
                {
                    blurCallback(this);
                }

                executeActions(onBlur);
			}
			else if (focused && !lastHasFocus)
			{
				// execute event
				executeEvent("Focus");

                if (focusCallback != null)
                {
                    focusCallback(this);
                }

                executeActions(onFocus);
			}

            // Must be stored after the Focus and Blur checks so the next draw compares against
            // this frame.
            lastHasFocus = focused;

            if (isEditMode)
            {
                // While editing through the keyboard, lost focus is scheduled to return.
                if (!focused)
                {
                    focus();
                }
            }

            if (willUnFocus)
            {
                unFocus();
            }
			
			// Recorded last, so the next draw reformats only when value was changed from outside.
			lastValue = value;

            base.draw();
        }

        /// <summary>
        /// Sets the format.
        /// </summary>
        /// <param name='format'>
        /// Format.
        /// </param>
        public void setFormat(string format)
        {
            this.format = format;
            if (allowDecimals)
            {
                int pointIndex = format.IndexOf('.');
                // If the format has no point, IndexOf returns -1 and the limit becomes the format
                // length plus one.
                decimalPlaces = format.Length - pointIndex;
            }
            else
            {
                decimalPlaces = 0;
            }
        }

        public void setDynamicFontSize(float labelFontSize, float fontSize)
        {
            labelDynamicFontSize = labelFontSize;
            dynamicFontSize = fontSize;
            // With dynamic resizing, a rect 30 high and a factor of 0.5 give a font size of 15. On
            // touch devices without it, a size of 0 falls back to the font's default size.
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

        public void setValue(float value)
        {
            // The events fire even when the value is unchanged. Because lastValue now differs, the
            // next draw reformats the text.
            this.value = value;

            // execute event
            executeEvent("ValueChange");

            if (valueChangeCallback != null)
            {
                valueChangeCallback(this);
            }

            executeActions(onValueChange);
        }

        public string getHighlightedText()
        {
            // Highlighted text is returned only while this field has focus, and an empty string
            // otherwise.
            if (hasFocus())
            {
                return iGUIRoot.getHighlightedText();
            }
            return "";
        }
    }
}
