namespace iGUI
{
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Wrapper class for Unity password field GUI element. If you want to show a label too, use labelWidth property.
/// The GUIStyle 'textField' is used for this element.
/// OnValueChange event is fired whenever the value changes.
/// Check the Unity API guide for the Unity password field GUI element.
/// </summary>
[ExecuteInEditMode]
public class iGUIPasswordField : iGUIElement {

	/// <summary>
	/// Action executed on focus.
	/// </summary>
	public iGUIAction[] onFocus = new iGUIAction[]{};

	/// <summary>
	/// Action executed on blur.
	/// </summary>
	public iGUIAction[] onBlur = new iGUIAction[]{};

	/// <summary>
	/// Action executed on press Enter key.
	/// </summary>
	public iGUIAction[] onEnterKey = new iGUIAction[]{};

	/// <summary>
	/// Action executed on value change.
	/// </summary>
	public iGUIAction[] onValueChange = new iGUIAction[]{};

	/// <summary>
	/// Callback invoked on element focus.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback focusCallback = null;

	/// <summary>
	/// Callback invoked on element blur.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback blurCallback = null;

	/// <summary>
	/// Callback invoked on enter key press.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback enterKeyCallback = null;

	/// <summary>
	/// Callback invoked on value change.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback valueChangeCallback = null;



	/// <summary>
	/// The visual part of the element - GUIStyle.
	/// </summary>
	public GUIStyle style = null;

	/// <summary>
	/// The visual part of the label - GUIStyle.
	/// </summary>
	public GUIStyle labelStyle = null;



	/// <summary>
	/// Width of the text label (if supplied) before the password field in percent (0.0 - 1.0) or in pixels.
	/// </summary>
	public float labelWidth = 0.4f;

	/// <summary>
	/// Is the element tough changeable by the user?
	/// </summary>
	public bool readOnly = false;

	/// <summary>
	/// The current password.
	/// </summary>
	public string value = "";

	/// <summary>
	/// Maximum length of the password in characters.
	/// This property has impact only on minimalistic GUIs.
	/// </summary>
	public int maxLength = -1;

	/// <summary>
	/// A string of the displayed masking characters (only the first character is used).
	/// </summary>
	public string maskCharacter = "*";

	/// <summary>
	/// Relative font size (0.0 - 1.0 of element's height) for label content.
	/// This is used/needed only when dynamic font resizing is enabled in the iGUIRoot.
	/// </summary>
	public float labelDynamicFontSize = 0.0f;

	/// <summary>
	/// Relative font size (0.0 - 1.0 of element's height) for text field content.
	/// This is used/needed only when dynamic font resizing is enabled in the iGUIRoot.
	/// </summary>
	public float dynamicFontSize = 0.0f;



	private bool hasLabel = false;
	private Rect labelRect;
	private Rect textboxRect;
	private bool lastHasFocus = false;

	private string newValue = "";

	private char maskChar = ' ';

	private bool isEditMode = false;

	private bool willActivate = false;
	private float focusTime = 0;
	private bool willFocus = false;
	private bool willUnFocus = false;
	private string visibleValue = "";


	public override List<string> getEventNames() {
		base.getEventNames();
		eventNames.Add("Focus");
		eventNames.Add("Blur");
		eventNames.Add("EnterKey");
		eventNames.Add("ValueChange");
		return eventNames;
	}



	public void setLabelWidth( float labelWidth ) {
		this.labelWidth = labelWidth;
		refreshRect();
	}



	public override void refreshStyle() {
		if ( style != null ) {
			if(style.fixedHeight > 0){
				this.positionAndSize.height = style.fixedHeight;
			}
		}
		setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
	}

	public override void onCreate() {
		base.onCreate();
		style = getCopyStyle("textField");
		labelStyle = getCopyStyle("label");
		if (Mathf.Approximately(positionAndSize.x, 0.5f) 
			&& Mathf.Approximately(positionAndSize.y, 0.5f) 
			&& Mathf.Approximately(positionAndSize.width, 0.5f) 
			&& Mathf.Approximately(positionAndSize.height, 0.5f)) {
			positionAndSize.width = 1.0f;
			positionAndSize.height = 1.0f;
		}
	}

	

	public override void refreshRect() {
		base.refreshRect();
		if (labelWidth > 0) {
			hasLabel = true;
			labelRect = rect;
			textboxRect = rect;
			
			float w = labelWidth;
			if (labelWidth <= 1) {
				w = rect.width * labelWidth;
			}
			int width = Mathf.RoundToInt(w);
			labelRect.width = width;
			textboxRect.width -= width;
			textboxRect.x += width;
			
			labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
			labelRect.height = iGUIRoot.labelHeight;
		}
		else {
			hasLabel = false;
			textboxRect = rect;
		}
		setDynamicFontSize(labelDynamicFontSize, dynamicFontSize);
	}
	/// <summary>
	/// Called when the element is created. Always call this if you override this method in a subclass!
	/// </summary>
	protected override void afterInit() {
		initActions(onFocus);
		initActions(onBlur);
		initActions(onEnterKey);
		initActions(onValueChange);
	}



	/// <summary>
	/// Forces the input focus on this element.
	/// This has an effect only if the element is enabled.
	/// </summary>
	public void focus() {
		focusTime = Time.realtimeSinceStartup + 0.2f;
		willFocus = true;
	}
	
	/// <summary>
	/// Removes the input focus from this element.
	/// </summary>
	public void unFocus() {
		try {
			GUI.FocusControl("__root__");
			if (GUI.GetNameOfFocusedControl() == "__root__") {
				willUnFocus = false;
			}
			else {
				willUnFocus = true;
			}
		}
		catch (System.Exception) {
			willUnFocus = true;
		}
	}
	
	/// <summary>
	/// Has the current element the input focus?
	/// </summary>
	public bool hasFocus() {
		return GUI.GetNameOfFocusedControl().Equals(variableName);
	}



	/// <summary>
	/// Updates the element's position and all child elements.
	/// </summary>
	/// <param name="newPosition">Desired position in the screen space (absolute position is calculated from the screen space position).</param>
	public override void updatePosition(Vector2 newPosition) {
		base.updatePosition(newPosition);
		updatePositionDiff(animPositionDiff);
	}
	/// <summary>
	/// Moves the element and all child elements by the specified difference.
	/// </summary>
	/// <param name="animPositionDiff">Animation position diff - difference in pixels by which the element and all child elements will be moved.</param>
	public override void updatePositionDiff(Vector2 animPositionDiff) {
		base.updatePositionDiff(animPositionDiff);
		labelRect.x += animPositionDiff.x;
		labelRect.y += animPositionDiff.y;
		textboxRect.x += animPositionDiff.x;
		textboxRect.y += animPositionDiff.y;
	}



	internal override void draw() {

		beforeDraw();
		if (hasLabel) {
			GUI.Label(labelRect, label, labelStyle);
		}
		if (maskCharacter.Length > 0) {
			maskChar = maskCharacter[0];
		}
		else {
			maskChar = ' ';
		}
		if (iGUIRoot.isTouchDevice) {
			if (readOnly) {
				visibleValue = "";
				for (int i=0; i<value.Length; i++) {
					visibleValue += maskChar;
				}
				GUI.Label(textboxRect, visibleValue, style);
				base.draw();
				lastHasFocus = false;
				return;
			}
		}
		else if (readOnly) {
			iGUIRoot.useLayout = true;
			GUI.SetNextControlName(variableName);
			GUI.PasswordField(textboxRect, value, maskChar, style);
			base.draw();
			lastHasFocus = false;
			return;
		}
		bool hasFocus = false;

		if (iGUIRoot.isTouchDevice && !Application.isEditor && Application.platform != RuntimePlatform.Android) {
			if (!isEditMode) {
				if (willActivate && !iGUIRoot.isiPhoneKeyboardActive) {
					iGUIRoot.openiPhoneKeyboard(value, false, false, true);
					willActivate = false;
					isEditMode = true;
				}
				visibleValue = "";
				for (int i=0; i<value.Length; i++) {
					visibleValue += maskChar;
				}
				if (GUI.Button(textboxRect, visibleValue, style) && iGUIRoot.isTapped) {
					if (iGUIRoot.isiPhoneKeyboardActive) {
						iGUIRoot.isiPhoneKeyboardActive = false;
						willActivate = true;
					}
					else {
						iGUIRoot.openiPhoneKeyboard(value, false, false, true);
						isEditMode = true;
					}
				}
				base.draw();
				hasFocus = false;
				lastHasFocus = false;
				return;
			}
			else {
	
				if (iGUIRoot.isiPhoneKeyboardDone) {
					isEditMode = false;
					unFocus();
				}
				else {
					if (maxLength > 0 && iGUIRoot.iPhoneKeyboardText.Length > maxLength) {
						newValue = iGUIRoot.iPhoneKeyboardText.Substring(0 ,maxLength);
					}
					else {
						newValue = iGUIRoot.iPhoneKeyboardText;
					}
					hasFocus = true;
					if (!newValue.Equals(value)) {
						value = newValue;
						executeEvent("ValueChange");
						if (valueChangeCallback != null) {
							valueChangeCallback(this);
						}
						executeActions(onValueChange);
					}
				}
			}
		}

		GUI.SetNextControlName(variableName);
		iGUIRoot.useLayout = true;
		if (maxLength > 0) {
			newValue = GUI.PasswordField(textboxRect, value, maskChar, maxLength, style);
		}
		else {
			newValue = GUI.PasswordField(textboxRect, value, maskChar, style);
		}

		if (willFocus && focusTime < Time.realtimeSinceStartup) {
			GUI.FocusControl(variableName);
			iGUIRoot.moveCursorRight();
			willFocus = false;
		}

		if (!iGUIRoot.isTouchDevice || Application.isEditor || Application.platform == RuntimePlatform.Android) {
			hasFocus = this.hasFocus();
		}
		

		if (!newValue.Equals(value)) {
			value = newValue;
			executeEvent("ValueChange");
			if (valueChangeCallback != null) {
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}

		if (isEditMode) {
			iGUIRoot.iPhoneKeyboardText = newValue;
		}


		if (hasFocus && e != null && e.type == EventType.KeyUp && e.keyCode == KeyCode.Return) {
			unFocus();
			executeEvent("EnterKey");
			if (enterKeyCallback != null) {
				enterKeyCallback(this);
			}
			executeActions(onEnterKey);
		}

		if (lastHasFocus && !hasFocus) {
			executeEvent("Blur");
			if (blurCallback != null) {
				blurCallback(this);
			}
			executeActions(onBlur);
		}
		else if (hasFocus && !lastHasFocus) {
			executeEvent("Focus");
			if (focusCallback != null) {
				focusCallback(this);
			}
			executeActions(onFocus);
		}
		lastHasFocus = hasFocus;
		if (isEditMode && !hasFocus) {
			focus();
		}
		if (willUnFocus) {
			unFocus();
		}
		base.draw();
	}

	/// <summary>
	/// Preferred function to set the dynamic font size of the text content and the text within the text field.
	/// This is used/needed only when dynamic font resizing is enabled in the iGUIRoot.
	/// </summary>
	public void setDynamicFontSize (float labelFontSize, float fontSize) {
		labelDynamicFontSize = labelFontSize;
		dynamicFontSize = fontSize;
		if (root.dynamicFontResizing) {
			labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
			style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
		}
		else if (iGUIRoot.isTouchDevice) {
			style.fontSize = 0;
			labelStyle.fontSize = 0;
		}
	}
	
	/// <summary>
	/// Sets the value.
	/// </summary>
	/// <param name="value">Value.</param>
	public void setValue(string value) {
		this.value = value;
		executeEvent("ValueChange");
		if (valueChangeCallback != null) {
			valueChangeCallback(this);
		}
		executeActions(onValueChange);
	}
}
}
