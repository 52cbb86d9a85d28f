/*
 * A color picker element. Its color comes from three controls: a hue bar, a square whose axes
 * blend toward the hue and toward black, and an alpha bar. It can also show the color and edit it
 * as 0–255 integer fields. refreshRect lays out the sub-rectangles from the element rect. draw
 * renders them and reads the controls. When a control moves, draw recomputes the color through
 * calculateColor, then fires the "ValueChange" event, the callback and the onValueChange actions.
 * Typed field values go the other way through setValue, which converts the color to HSV to place
 * the controls. On touch input, only the element where a touch began applies changes, until that
 * touch ends or is cancelled.
 */
using UnityEngine;
using System;

using System.Collections.Generic;

namespace iGUI
{	
	public class iGUIColorPicker : iGUIElement
	{
	public GUIStyle selectedColorRGBStyle;
	public GUIStyle editorFieldStyle;
	public GUIStyle pickerThumbStyle;
	public GUIStyle colorBarThumbStyle;
	public GUIStyle alphaBarThumbStyle;
		
	[HideInInspector]
	[SerializeField]
	private GUIStyle emptyStyle;
	
	[HideInInspector]
	[SerializeField] 
	private GUIStyle currentColorStyle;
	
	[HideInInspector]
	[SerializeField]	
	private GUIStyle colorBarStyle;
	
	[HideInInspector]
	[SerializeField]
	private GUIStyle alphaBarStyle;
	
	[HideInInspector]
	[SerializeField] 
	private Texture2D colorInterface;
	
	[HideInInspector]
	[SerializeField]	
	private Texture2D white;
		
	/// <summary>
	/// These sub-rectangles are rebuilt by refreshRect and shifted by updatePositionDiff. They stay
	/// empty until the first layout.
	/// </summary>
	private Rect colorRect = new Rect(0f,0f,0f,0f);			
	private Rect interfaceRect = new Rect(0f,0f,0f,0f);
	private Rect barSliderRect = new Rect(0f,0f,0f,0f);
	private Rect alphaSliderRect = new Rect(0f,0f,0f,0f);		
	private Rect currentColorRect = new Rect(0f,0f,0f,0f);
	private Rect selectedColorRGBRect = new Rect(0f,0f,0f,0f);
	private Rect redFieldRect = new Rect(0f,0f,0f,0f);
	private Rect greenFieldRect = new Rect(0f,0f,0f,0f);
	private Rect blueFieldRect = new Rect(0f,0f,0f,0f);
	private Rect alphaFieldRect = new Rect(0f,0f,0f,0f);

	/// <summary>
	/// This is the picked color, read through value. It is written only by calculateColor.
	/// </summary>
	private Color m_value;		
	/// <summary>
	/// This is the fully saturated hue read from the bar. draw uses it to tint the plain white
	/// square underneath the interface texture.
	/// </summary>
	private Color baseColor = Color.red;
	/// <summary>
	/// This is a per-draw working copy of m_value. It seeds the numeric keyboard text and collects
	/// typed channel values.
	/// </summary>
	private Color newValue;
	/// <summary>
	/// These are the two hue endpoints of the bar segment that colorSliderValue currently falls in.
	/// </summary>
	private Color baseStart;
	private Color baseEnd;

	/// <summary>
	/// These fields are created in afterInit with a 0–255 range, and all four share
	/// editorFieldStyle. draw does nothing while they are null.
	/// </summary>
	private NumberFieldInt redField;
	private NumberFieldInt greenField;
	private NumberFieldInt blueField;
	private NumberFieldInt alphaField;
		
	public iGUIAction[] onValueChange = new iGUIAction[0];

	[NonSerialized]
	[HideInInspector]
	public iGUIEventCallback valueChangeCallback = null; 
	
	[HideInInspector]
	public Vector2 pickerPosition = new Vector2();
	private Vector2 newPickerPosition = new Vector2();
	
	[HideInInspector]
	public float colorSliderValue = 0.0f;
	private float newColorSliderValue = 0.0f;
	
	[HideInInspector]
	public float alphaValue = 1.0f;
	private float newAlphaValue = 1.0f;
		

	public bool readOnly = false;
		
		
	public bool showSelectedColor = false;
	public bool showSelectedColorRGBA = false;
	public bool showRGBEditorFields = false;
	public bool showAlphaEditorField = false;
		
	public float labelDynamicFontSize = 0.0f;
	public float numberfieldDynamicFontSize = 0.0f;
		
	private int colorSliderInt = 0;

	/// <summary>
	/// This holds the focused control name from the previous draw and is used to detect focus
	/// moving between the RGB fields.
	/// </summary>
	private string lastFocusedName = "";
	private bool hasFieldsFocus = false;

	
	// CONSTRUCTOR
	public iGUIColorPicker()
	{
	} // End of Constructor ####################################
	
	// VALUE:	Property Getter ################################
	public Color value {
		get {
			return m_value;
		}
	} // End of VALUE: Property Getter ##########################
	
	// INTERFACE FUNCTIONS ==========================================	
	// EVENT NAMES	
	public override List<string> getEventNames () {
		// The base call fills eventNames first, and then "ValueChange" is appended for the
		// inspector.
		base.getEventNames ();

		// settin event names that can be used in the inspector
		eventNames.Add ("ValueChange");
		return eventNames;
	} // End of EVENT NAMES
	
	// CREATE
	public override void onCreate () {
		base.onCreate ();
		
		// Textures and thumb styles are built only outside play mode, so at runtime the serialized
		// values are used. The label and field styles are copied on every create.
		if(!Application.isPlaying) {
			white = iGUIRoot.getTexture("ColorPicker/white");
			colorInterface = iGUIRoot.getTexture("ColorPicker/interface");
			Texture2D pickerThumb = iGUIRoot.getTexture("ColorPicker/picker");
			pickerThumbStyle = new GUIStyle();
			pickerThumbStyle.normal.background = pickerThumb;	
			Texture2D barThumb = iGUIRoot.getTexture("ColorPicker/colorBarThumb");
			colorBarThumbStyle = new GUIStyle();
			colorBarThumbStyle.normal.background = barThumb;
			// This is the horizontal thumb of the vertical hue bar. It is fixed at 9 px tall, and
			// its borders keep its ends from stretching when it widens.
			colorBarThumbStyle.border = new RectOffset(9,9,4,4);
			colorBarThumbStyle.fixedHeight = 9f;
			
			Texture2D alphaBarThumb = iGUIRoot.getTexture("ColorPicker/alphaBarThumb");
			alphaBarThumbStyle = new GUIStyle();
			alphaBarThumbStyle.normal.background = alphaBarThumb;
			// This is the vertical thumb of the horizontal alpha bar, fixed at 9 px wide.
			alphaBarThumbStyle.border = new RectOffset(4,4,9,9);
			alphaBarThumbStyle.fixedWidth = 9f;
			
		}
		selectedColorRGBStyle = iGUIElement.getCopyStyle("Label");
		selectedColorRGBStyle.alignment = TextAnchor.MiddleLeft;
		editorFieldStyle = iGUIElement.getCopyStyle("textfield");
	} // End of CREATE
	
	// POST INITIALIZATION
	protected override void afterInit () {
		base.afterInit ();
		// The fields must exist before setValueFromSliders, which writes into them when
		// showRGBEditorFields is set. That call turns the stored control positions into m_value.
		if(redField == null) {
			redField = new NumberFieldInt(editorFieldStyle, 0, 255);
			greenField = new NumberFieldInt(editorFieldStyle, 0, 255);
			blueField = new NumberFieldInt(editorFieldStyle, 0, 255);
			alphaField = new NumberFieldInt(editorFieldStyle, 0, 255);
		}
		setValueFromSliders();
		initActions (onValueChange);
	} // End of POST INITIALIZATION
	
	// REFRESH STYLE
	public override void refreshStyle () {
		if(!Application.isPlaying) {
			white = iGUIRoot.getTexture("ColorPicker/white");
			colorInterface = iGUIRoot.getTexture("ColorPicker/interface");
			emptyStyle = new GUIStyle();
			Texture2D current = iGUIRoot.getTexture("ColorPicker/currentColor");
			currentColorStyle = new GUIStyle();
			currentColorStyle.border = new RectOffset(4,4,4,4);
			currentColorStyle.normal.background = current;
		}

		colorBarStyle = new GUIStyle();
		// Negative padding widens the range the slider thumb travels by 3 px at each end of the
		// bar.
		colorBarStyle.padding = new RectOffset(0,0,-3,-3);
		
		alphaBarStyle = new GUIStyle();
		alphaBarStyle.padding = new RectOffset(-3,-3,0,0);
		
		setDynamicFontSize(labelDynamicFontSize, numberfieldDynamicFontSize);
	} // End of REFRESH STYLE
	
	// REFRESH RECT
	public override void refreshRect () {
		base.refreshRect ();
		colorRect = new Rect(0f,0f,0f,0f);			
		interfaceRect = new Rect(0f,0f,0f,0f);
		selectedColorRGBRect = new Rect(0f,0f,0f,0f);
		barSliderRect = new Rect(0f,0f,0f,0f);
		currentColorRect = new Rect(0f,0f,0f,0f);
		alphaSliderRect = new Rect(0f,0f,0f,0f);
		
		interfaceRect = this.rect;
		
		setDynamicFontSize(labelDynamicFontSize, numberfieldDynamicFontSize );
		
		// The flags cascade: alpha field → RGB fields → RGBA row. These assignments stay in the
		// public fields.
		if(showAlphaEditorField) {
			showRGBEditorFields = true;
		}
		
		if(showRGBEditorFields) {
			showSelectedColorRGBA = true;
		}
		if(showSelectedColorRGBA) {
			selectedColorRGBRect = this.rect;
			if(showRGBEditorFields && editorFieldStyle.fixedHeight > 0) {
				selectedColorRGBRect.height = editorFieldStyle.fixedHeight;
			} else {
				// Without a fixed field height, the row is one label line tall, measured at a
				// width of 200. For example, a 300 px rect with a 20 px row leaves 280 px for the
				// interface.
				selectedColorRGBRect.height = selectedColorRGBStyle.CalcHeight(new GUIContent("a"), 200.0f);
			}
			interfaceRect.height -= selectedColorRGBRect.height;
			selectedColorRGBRect.y = interfaceRect.y + interfaceRect.height;
		} // End of if SLCRGBA
		
		
		// For example, an interface 256 px wide gives difX 16 and difSmallX 7.5.
		float difY =  interfaceRect.height * 0.0625f;
		float difX =  interfaceRect.width * 0.0625f;
		
		float difSmallY = interfaceRect.height * 0.0293f;
		float difSmallX = interfaceRect.width * 0.0293f;
		
		colorRect = interfaceRect;
		colorRect.width *= 0.8789f;
		colorRect.height *= 0.8789f;

		// Sizes are truncated to whole pixels. For example, 256 × 0.8789 = 224.998 becomes 224.
		colorRect.width = (int)colorRect.width;
		colorRect.height = (int)colorRect.height;
		

		barSliderRect = interfaceRect;
		// The hue bar sits right of the square and ends above the alpha row. With the example
		// above, x = left + 224 + 7.5 − 8 and width = 16 + 16 = 32, which adds an 8 px margin on
		// each side.
		barSliderRect.height -= 2.0f * difSmallY + difY;
		barSliderRect.width = difX;
		barSliderRect.x += colorRect.width + difSmallX;
		barSliderRect.x -= 8;
		barSliderRect.width += 16;
		
		alphaSliderRect = interfaceRect;
		alphaSliderRect.width -= 2.0f * difSmallX + difX;
		alphaSliderRect.height = difY;
		// The alpha bar sits below the square with the same 8 px margins, above and below.
		alphaSliderRect.y += colorRect.height + difSmallY;
		alphaSliderRect.y -= 8;
		alphaSliderRect.height += 16;
		
		if(showSelectedColor) {
			// The swatch fills the corner right of the alpha bar and below the hue bar, using
			// those rects with their 8 px margins removed.
			currentColorRect = new Rect(barSliderRect.x + 8f, alphaSliderRect.y + 8f, barSliderRect.width - 16f, alphaSliderRect.height - 16f);
		}

		// The picker thumb is square, sized at 6% of the square's smaller side.
		pickerThumbStyle.fixedHeight = Mathf.Min(colorRect.width, colorRect.height) * 0.06f;
		pickerThumbStyle.fixedWidth = pickerThumbStyle.fixedHeight;
		
		redFieldRect = selectedColorRGBRect;
		// rgbLabX is the width reserved for the label before the first field.
		float rgbLabX = 0f;
		if(showAlphaEditorField) {
			Vector2 size = selectedColorRGBStyle.CalcSize(new GUIContent("RGBAI :"));
			rgbLabX = size.x;
		} else {
			rgbLabX = selectedColorRGBStyle.CalcSize(new GUIContent("RGBI :")).x;
		}
		
		if(showAlphaEditorField) {
			// With alpha, there are four fields at 22.5% of the remaining width and three gaps at
			// 3.3%, totalling 99.9%. Without alpha, there are three fields at 30% and two gaps at
			// 5%, totalling 100%. alphaFieldRect is updated only in the alpha branch.
			redFieldRect.width = (selectedColorRGBRect.width - rgbLabX) * 0.225f;
			float ofX = (selectedColorRGBRect.width - rgbLabX) * 0.033f;
		
		redFieldRect.x += rgbLabX;
		greenFieldRect = redFieldRect;
		greenFieldRect.x += redFieldRect.width + ofX;
		blueFieldRect = greenFieldRect;
		blueFieldRect.x += greenFieldRect.width + ofX;
		alphaFieldRect = blueFieldRect;
		alphaFieldRect.x += blueFieldRect.width + ofX;
		} else {
			redFieldRect.width = (selectedColorRGBRect.width - rgbLabX) * 0.3f;
			float ofX = (selectedColorRGBRect.width - rgbLabX) * 0.05f;
			redFieldRect.x += rgbLabX;
			greenFieldRect = redFieldRect;
			greenFieldRect.x += redFieldRect.width + ofX;
			blueFieldRect = greenFieldRect; 
			blueFieldRect.x += greenFieldRect.width + ofX;
		}
		
	} // End of REFRESH RECT
	
	// UPDATE POSITION
	public override void updatePosition (Vector2 newPosition) {
		base.updatePosition (newPosition);
		// This applies the inherited animPositionDiff to the sub-rectangles after the base move.
		updatePositionDiff (animPositionDiff);
	} // End of UPDATE POSITION
	
	// UPDATE POSITION DIFF
	public override void updatePositionDiff (Vector2 animPositionDiff) {
		base.updatePositionDiff (animPositionDiff);

		// Every sub-rectangle is offset directly, so moves and animations do not need a new
		// layout.
		colorRect.x += animPositionDiff.x;
		colorRect.y += animPositionDiff.y;	
		interfaceRect.x += animPositionDiff.x;
		interfaceRect.y += animPositionDiff.y;
		currentColorRect.x += animPositionDiff.x;
		currentColorRect.y += animPositionDiff.y;
		selectedColorRGBRect.x += animPositionDiff.x;
		selectedColorRGBRect.y += animPositionDiff.y;
		redFieldRect.x += animPositionDiff.x;
		redFieldRect.y += animPositionDiff.y;
		greenFieldRect.x += animPositionDiff.x;
		greenFieldRect.y += animPositionDiff.y;
		blueFieldRect.x += animPositionDiff.x;
		blueFieldRect.y += animPositionDiff.y;
		alphaFieldRect.x += animPositionDiff.x;
		alphaFieldRect.y += animPositionDiff.y;
		alphaSliderRect.x += animPositionDiff.x;
		alphaSliderRect.y += animPositionDiff.y;
		barSliderRect.x += animPositionDiff.x;
		barSliderRect.y += animPositionDiff.y;
    } // End of UPDATE POSITION DIFF

		
	// DRAW	
	internal override void draw() {
		beforeDraw();
		if(redField == null) {
			return;
		}
		Rect rect;
		// The element claims _draggedElement when a touch begins inside its absolute rect. Later,
		// changes are applied only while it holds that claim.
		if(iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began && iGUIRoot._draggedElement == null) {
			rect = getAbsoluteRect();
			if(rect.Contains(iGUIRoot.mousePositionGUI2D)) {
				iGUIRoot._draggedElement = this;
			}
		}
		
		// newValue starts as the current color, so channels without an edit field keep their
		// values.
		newValue = m_value;

	    Color guiColor = GUI.color;
		
		// Drawing base color on the black and white square
		GUI.color = GUI.color * baseColor;
	    GUI.DrawTexture(colorRect, white);
	    // GUI.color is restored after each tinted draw so that later controls are not tinted.
	    GUI.color = guiColor;
		// Drawing Interface
		GUI.DrawTexture(interfaceRect, colorInterface);
		
		// Drawing current color rect
		if(showSelectedColor) {

			Color currentColor = m_value;
			// The swatch is drawn opaque, so alpha shows only in the numbers and the alpha bar.
			currentColor.a = 1.0f;
			GUI.color = GUI.color * currentColor;
			GUI.Label(currentColorRect, "", currentColorStyle);
			GUI.color = guiColor;
		}
		
		// Selected Color RGBA string
		if(showRGBEditorFields) {
			iGUIRoot.useLayout = true;
			
			if(showAlphaEditorField) {
					GUI.Label(selectedColorRGBRect, "RGBA : ", selectedColorRGBStyle);
			} else {
					GUI.Label(selectedColorRGBRect, "RGB : ", selectedColorRGBStyle);
			}

			string fieldName = GUI.GetNameOfFocusedControl();
			// The fields are named variableName plus "_r", "_g", "_b" or "_a" below, so a prefix
			// match means one of them has focus.
			hasFieldsFocus = fieldName.StartsWith(variableName);
			
			// On non-touch platforms or in the editor, letters, commas and periods are consumed
			// before they reach the fields. Digits and '-' still pass through.
			if((!iGUIRoot.isTouchDevice) || (Application.isEditor)) {
				if(hasFieldsFocus && iGUIElement.e.isKey) {
					if((iGUIElement.e.character >= 'a' && iGUIElement.e.character <= 'z') || (iGUIElement.e.character >= 'A' && iGUIElement.e.character <= 'Z') || iGUIElement.e.character == ',' || iGUIElement.e.character == '.') {
						iGUIElement.e.Use();
					}
				}
	
			}
			
			if(readOnly) {
				// Read-only values are formatted with "0", which rounds. The plain RGBA row
				// further down truncates instead.
				GUI.Label(redFieldRect, ((m_value.r) * 255f).ToString("0"), editorFieldStyle);
				GUI.Label(greenFieldRect, ((m_value.g) * 255f).ToString("0"), editorFieldStyle);
				GUI.Label(blueFieldRect, ((m_value.b) * 255f).ToString("0"), editorFieldStyle);
			} else {	
				GUI.SetNextControlName(variableName + "_r");
				redField.draw(redFieldRect);
				
				GUI.SetNextControlName(variableName + "_g");
				greenField.draw(greenFieldRect);
				
				GUI.SetNextControlName(variableName + "_b");
				blueField.draw(blueFieldRect);
			}
			
			if(showAlphaEditorField) {
				if(readOnly) {
					GUI.Label(alphaFieldRect, ((m_value.a) * 255f).ToString("0"), editorFieldStyle);
				} else {
				
					GUI.SetNextControlName(variableName + "_a");
					alphaField.draw(alphaFieldRect);
				}
				
			}
			
			// When focus changes, the last character of the name picks the channel. The newly
			// focused field opens the numeric keyboard on devices, and the field that lost focus
			// resets its text to its last accepted value.
			if(lastFocusedName != fieldName) {
				if(hasFieldsFocus) {
					char fOfN = fieldName[fieldName.Length - 1];
					if(iGUIRoot.isTouchDevice && !Application.isEditor) {
						if(fOfN == 'r') {
							iGUIRoot.openiPhoneNumericKeyboard((newValue.r * 255).ToString("0"));
						} else  if(fOfN == 'g'){
							iGUIRoot.openiPhoneNumericKeyboard((newValue.g * 255).ToString("0"));
						}else if(fOfN == 'b') {
							iGUIRoot.openiPhoneNumericKeyboard((newValue.b * 255).ToString("0"));
						}
					}
				}
				
				if(lastFocusedName.Length > 0) {
					char lOfN = lastFocusedName[lastFocusedName.Length - 1];
					if(lOfN == 'r') {
						redField.blurred();
					} else if(lOfN == 'g') {
						greenField.blurred();
					} else if(lOfN == 'b') {
						blueField.blurred();
					} else if(lOfN == 'a') {
						alphaField.blurred();
					}
				}
			}
			lastFocusedName = fieldName;
		} else if (showSelectedColorRGBA) { // end of showRGBEditorField
			// The cast truncates. For example, 0.999 × 255 = 254.7 is shown as 254.
			GUI.Label(selectedColorRGBRect, "RGBA : ( " + ((int)(m_value.r * 255f)) + " , " + ((int)(m_value.g * 255f)) + " , " + ((int)(m_value.b * 255f)) + " , " + ((int)(m_value.a * 255f)) + " )" , selectedColorRGBStyle);
		} // end of showSelectedColorRGBA


		// Alpha Bar and Value
		newAlphaValue = GUI.HorizontalSlider(alphaSliderRect, alphaValue, 0, 1.0f, alphaBarStyle, alphaBarThumbStyle);
		// Alpha finished
		
		// Color rectangle bar slider
		newColorSliderValue = GUI.VerticalSlider(barSliderRect, colorSliderValue, 6, 0.0f, colorBarStyle, colorBarThumbStyle); 
		// end of color bar slider
		
		// Picker slider
		newPickerPosition = iGUIUtil.slider2D(colorRect, pickerPosition, Vector2.one, Vector2.zero, emptyStyle, pickerThumbStyle); 
		// end of picker slider
		
		if(readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement != this)) {
			base.draw();
			return;
		} else {
		// handling change
			
			if(newAlphaValue != alphaValue || newPickerPosition != pickerPosition || newColorSliderValue != colorSliderValue) {
				alphaValue = newAlphaValue;
				pickerPosition = newPickerPosition;
				colorSliderValue = newColorSliderValue;
				setValueFromSliders();
				executeEvent("ValueChange");
				if(valueChangeCallback != null) {
					valueChangeCallback(this);
				}
				executeActions (onValueChange);
			} else if (showRGBEditorFields && hasFieldsFocus && GUI.changed) {
				// Typed integers map to 0–1. For example, 128 / 255 ≈ 0.502.
				newValue.r = (float)redField.value / 255f;
				newValue.g = (float)greenField.value / 255f;
				newValue.b = (float)blueField.value / 255f;
				if(showAlphaEditorField) {
					newValue.a = (float)alphaField.value / 255f;
				} else {
					newValue.a = m_value.a;
				}
				if(m_value != newValue) {
					// setValue goes through HSV, so m_value is rebuilt from the control state,
					// while the fields keep the typed integers.
					setValue(newValue);
					executeEvent( "ValueChange" );
					if(valueChangeCallback != null) {
						valueChangeCallback(this);
					}
					executeActions (onValueChange); 
				}
				
			}
		}
		// A drag ends when its touch ends or is cancelled, which lets another element claim the
		// next touch.
		if(iGUIRoot.hasTouch && iGUIRoot._draggedElement == this) {	
			if(iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled) {			
				iGUIRoot._draggedElement = null;
				
			}
		}
		
		base.draw ();
	}
		
	// setValueFromSliders
	private void setValueFromSliders() {
		calculateColor();
		if(showRGBEditorFields) {
			// These use truncating casts, whereas setValue rounds. For example, 0.999 × 255 gives
			// 254 here.
			redField.setValue((int)(m_value.r * 255));
			greenField.setValue((int)(m_value.g * 255));
			blueField.setValue((int)(m_value.b * 255)); 
			if(showAlphaEditorField) {
			alphaField.setValue((int)(m_value.a * 255));
			}
		}
	}

	// calculateColor
	private void calculateColor() {
		// The segments run red→yellow→green→cyan→blue→magenta→red. A value of exactly 6, the top
		// of the bar, falls to the default case and gives red. For example, 1.5 gives halfway
		// between yellow and green, (0.5,1,0). A picker position of (0.5,0.5) then gives
		// (0.75,1,0.5) and finally (0.375,0.5,0.25).
		colorSliderInt = (int)(colorSliderValue);

		switch(colorSliderInt) {
			case 0:
			baseStart = Color.red;
			baseEnd = new Color(1f,1f,0f,1f);
			break;
			case 1:
			baseStart = new Color(1f,1f,0f,1f);
			baseEnd = Color.green;
			break;
			case 2:
			baseStart = Color.green;
			baseEnd = new Color(0f, 1f, 1f, 1f);
			break;
			case 3:
			baseStart = new Color(0f, 1f, 1f, 1f);
			baseEnd = Color.blue;
			break;
			case 4:
			baseStart = Color.blue;
			baseEnd = new Color(1f, 0f, 1f, 1f);
			break;
			case 5:
			baseStart = new Color(1f, 0f, 1f, 1f);
			baseEnd = Color.red;
			break;			
			default:
			baseStart = Color.red;
			baseEnd = Color.red;
			break;
		}

		this.baseColor = Color.Lerp(baseStart, baseEnd, colorSliderValue - (int)colorSliderValue);
		
		m_value = Color.Lerp(Color.white, baseColor, pickerPosition.x);
		
		m_value = Color.Lerp(m_value, Color.black, pickerPosition.y);
		
		m_value.a = alphaValue;
	}
		
	// setValue
	public void setValue(Color color) {
		// HSV maps straight onto the controls: hue (0–6) to the bar, saturation to x, and 1 −
		// value to y. Tracing (0.375,0.5,0.25) gives hue 1.5, saturation 0.5 and y 0.5, which
		// reproduces the example in calculateColor.
		Vector3 hsv = iGUIUtil.rgbToHsv (color);
		colorSliderValue = hsv.x;
		pickerPosition = new Vector2(hsv.y, 1 - hsv.z);
		alphaValue = color.a;		
		calculateColor();
		// The null check covers calls made before afterInit has created the fields.
		if(showRGBEditorFields && redField != null) {
			redField.setValue(Mathf.RoundToInt(color.r * 255f));
			greenField.setValue(Mathf.RoundToInt(color.g * 255f));
			blueField.setValue(Mathf.RoundToInt(color.b * 255f));
			if(showAlphaEditorField) {
				alphaField.setValue(Mathf.RoundToInt(color.a * 255f));
			}
		}
	}
	
	// setShowSelectedColor
	public void setShowSelectedColor(bool show) {
		showSelectedColor = show;
		// Each flag setter re-runs the layout so that the change shows on the next draw.
		refreshRect();
	}
	
	// setShowSelectedColorRGBA
	public void setShowSelectedColorRGBA(bool show) {
		showSelectedColorRGBA = show;
		refreshRect();
	}
	
	// setShowRGBEditorFields
	public void setShowRGBEditorFields(bool show) {
		showRGBEditorFields = show;
		refreshRect();
	}
	
	// setShowAlphaEditorField
	public void setShowAlphaEditorField(bool show) {
		showAlphaEditorField = show;
		refreshRect();
	}
	
	// setDynamicFontSize
	public void setDynamicFontSize(float labelFontSize, float numberfieldFontSize) {
		labelDynamicFontSize = labelFontSize;
		numberfieldDynamicFontSize = numberfieldFontSize;
		if(!iGUIRoot.isTouchDevice ) {
			// Font size scales with the element height. For example, 200 × 0.05 gives 10. A size
			// of 0 on touch devices leaves the style's default font size in place.
			selectedColorRGBStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
			editorFieldStyle.fontSize = Mathf.RoundToInt(rect.height * numberfieldFontSize);
		} else {
			selectedColorRGBStyle.fontSize = 0 ;
			editorFieldStyle.fontSize = 0;
		}

	}

	} // End of CLASS
}
