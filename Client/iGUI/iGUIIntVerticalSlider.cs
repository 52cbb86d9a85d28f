namespace iGUI
{
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Wrapper class for Unity vertical int-slider GUI element.
/// The GUIStyles 'verticalSlider' and 'verticalSliderThumb' are used for this element.
/// onValueChange event is fired when the user stops dragging the slider and the value changes.
/// </summary>
[ExecuteInEditMode]
public class iGUIIntVerticalSlider : iGUIElement {

	/// <summary>
	/// Action executed on dragger start.
	/// </summary>
	public iGUIAction[] onDragStart = new iGUIAction[]{};
	
	/// <summary>
	/// Action executed on dragger end.
	/// </summary>
	public iGUIAction[] onDragEnd = new iGUIAction[]{};

	/// <summary>
	/// Action executed on value change.
	/// </summary>
	public iGUIAction[] onValueChange = new iGUIAction[]{};



	/// <summary>
	/// Callback invoked on drag start.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback dragStartCallback = null;

	/// <summary>
	/// Callback invoked on drag end.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback dragEndCallback = null;

	/// <summary>
	/// Callback invoked on value change.
	/// </summary>
	[System.NonSerialized]
	[HideInInspector]
	public iGUIEventCallback valueChangeCallback = null;

	/// <summary>
	/// Should the value property be updated while dragging the slider thumb? If not, the value property is updated when the user stops dragging the slider.
	/// </summary>
	public bool changeValueOnDragEnd = false;
	
	/// <summary>
	/// The time which the tooltip ( the current float value of the slider ) is shown for after the value changes.
	/// </summary>
	public float valueTipDuration = 0.5f;
	
	/// <summary>
	/// Height of the text label above the button in pixels.
	/// </summary>
	public float labelHeight = 25f;

	/// <summary>
	/// Is the slider value changeable by the user?
	/// </summary>
	public bool readOnly = false;

	/// <summary>
	/// Current value of the slider.
	/// </summary>
	public int value;
	
	/// <summary>
	/// Minimal possible value of the slider.
	/// </summary>
	public int min = 0;	
	
	/// <summary>
	/// Maximal possible value of the slider.
	/// </summary>
	public int max = 20;
	
	/// <summary>
	/// Should the value be restricted to an interval (allowedMin - allowedMax) which is a subset of (min - max)?
	/// </summary>
	public bool restrictValue = false;

	/// <summary>
	/// Minimal allowed value if the value property is restricted.
	/// </summary>
	public int allowedMin = 0;
	
	/// <summary>
	/// Maximum allowed value.
	/// </summary>
	public int allowedMax = 20;

	/// <summary>
	/// Relative font size (0.0 - 1.0 of element's height) for label content.
	/// This is used/needed only when dynamic font resizing is enabled in the iGUIRoot.
	/// </summary>
	public float labelDynamicFontSize = 0.0f;
	
	/// <summary>
	/// Relative font size (0.0 - 1.0 of element's height) for value tooltip content.
	/// This is used/needed only when dynamic font resizing is enabled in the iGUIRoot.
	/// </summary>
	public float tipDynamicFontSize = 0.0f;



	/// <summary>
	/// The visual part of the elemnt - GUIStyle.
	/// </summary>
	public GUIStyle sliderStyle = null;

	/// <summary>
	/// The visual part of theh elements's thumb - GUIStyle.
	/// </summary>
	public GUIStyle thumbStyle = null;
	
	/// <summary>
	/// The visual part of the label - GUIStyle.
	/// </summary>
	public GUIStyle labelStyle = null;

	/// <summary>
	/// The visual part of the value tooltip - GUIStyle.
	/// </summary>
	public GUIStyle tipStyle = null;

	/// <summary>
	/// A custom draw callback for the value tooltip.
	/// </summary>
	public iGUICustomContent customTipCallback = null;



	private bool hasLabel = false;
	
	private Rect labelRect;
	private Rect sliderRect;

	private int m_newValue = 0;

	public int newValue {
		get {
			return this.m_newValue;
		}
	}

	private float newFloatValue = 0;
	private float lastFloatValue = 0;

	private int sliderValue = 0;

	private float	tipTimer = 0;

	private GUIContent	tipContent = new GUIContent();

	private bool isPicked = false;



	public override List<string> getEventNames() {
		base.getEventNames();
		eventNames.Add("DragStart");
		eventNames.Add("DragEnd");
		eventNames.Add("ValueChange");
		return eventNames;
	}



	public override void onCreate() {
		base.onCreate();
		sliderStyle = getCopyStyle("verticalSlider");
		thumbStyle = getCopyStyle("verticalSliderThumb");
		labelStyle = getCopyStyle("label");
		//allows to draw a background texture behind a label
		labelStyle.clipping = TextClipping.Overflow;
		labelStyle.alignment = TextAnchor.UpperCenter;
		tipStyle = getCopyStyle("SliderTip", "Box");
		if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f)) {
			positionAndSize.width = 1.0f;
			positionAndSize.height = 1.0f;
		}
	}
	
	public override void refreshStyle() {
		if ( sliderStyle != null ) {
			if(sliderStyle.fixedWidth > 0){
				this.positionAndSize.width = sliderStyle.fixedWidth;
			}
		}
		setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
	}

	public override void refreshRect() {
		base.refreshRect();
		setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
	}



	/// <summary>
	/// Called when the element is created. Always call this if you override this method in a subclass!
	/// </summary>
	protected override void afterInit() {
		if (labelHeight > 0) {
			hasLabel = true;
			labelRect = rect;
			sliderRect = rect;
			float h = labelHeight;
			if (labelHeight <= 1) {
				h = rect.height * labelHeight;
			}
			int height = (int)h;
			labelRect.height = height;
			sliderRect.height -= height;
			sliderRect.y += height;
			labelRect.y += 4;//make the label a tiny bit closer (4px) to the visible part of the slider.
		}
		else {
			hasLabel = false;
			sliderRect = rect;
		}
		initActions(onDragStart);
		initActions(onDragEnd);
		initActions(onValueChange);
		sliderValue = value;
	}



	/// <summary>
	/// Sets the value and fires the ValueChange event.
	/// </summary>
	/// <param name="value">Value.</param>
	public void setValue(int value) {
		if (this.value != value) {
			this.value = value;
			this.m_newValue = value;
			this.newFloatValue = value;
			this.sliderValue = value;
			this.lastFloatValue = value;
			executeEvent("ValueChange");
			if (valueChangeCallback != null) {
				valueChangeCallback(this);
			}
			executeActions(onValueChange);
		}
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
		sliderRect.x += animPositionDiff.x;
		sliderRect.y += animPositionDiff.y;
	}



	internal override void draw() {

		beforeDraw();

		if (!isPicked && !readOnly) {
			if (iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began && getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D)) {
				iGUIRoot._draggedElement = this;
				isPicked = true;
				executeEvent("DragStart");
				if (dragStartCallback != null) {
					dragStartCallback(this);
				}
				executeActions(onDragStart);
			}
			else if (Input.GetMouseButtonDown(0)) {
				if (getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D)) {
					isPicked = true;
					executeEvent("DragStart");
					if (dragStartCallback != null) {
						dragStartCallback(this);
					}
					executeActions(onDragStart);
				}
			}
		}

		if (hasLabel) {
			GUI.Label(labelRect, label, labelStyle);
		}
		newFloatValue = GUI.VerticalSlider(sliderRect, sliderValue, max, min, sliderStyle, thumbStyle);
		if (readOnly || (iGUIRoot.hasTouch && iGUIRoot._draggedElement != this)) {
			if (Time.realtimeSinceStartup < tipTimer) {
				root.drawTooltip();
			}
			base.draw();
			return;
		}
		this.m_newValue = Mathf.RoundToInt(newFloatValue);
		if (restrictValue) {
			if (this.m_newValue < allowedMin) {
				this.m_newValue = allowedMin;
			}
			if (this.m_newValue > allowedMax) {
				this.m_newValue = allowedMax;
			}
		}
		sliderValue = this.m_newValue;
		if (Time.realtimeSinceStartup < tipTimer) {
			root.drawTooltip();
		}

		if (lastFloatValue != newFloatValue) {
			lastFloatValue = newFloatValue;
		}

		if (isPicked) {
			if ((iGUIRoot.hasTouch && (iGUIRoot.touch.phase == TouchPhase.Canceled || iGUIRoot.touch.phase == TouchPhase.Ended)) || (iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch)) {
				iGUIRoot._draggedElement = null;
				isPicked = false;
				executeEvent("DragEnd");
				if (dragEndCallback != null) {
					dragEndCallback(this);
				}
				executeActions(onDragEnd);
				if (changeValueOnDragEnd && this.m_newValue != value) {
					value = this.m_newValue;
					if (!Application.isPlaying) {
						return;
					}
					executeEvent("ValueChange");
					if (valueChangeCallback != null) {
						valueChangeCallback(this);
					}
					executeActions(onValueChange);
				}
			}
			else if (Input.GetMouseButtonUp(0)) {
				isPicked = false;
				executeEvent("DragEnd");
				if (dragEndCallback != null) {
					dragEndCallback(this);
				}
				executeActions(onDragEnd);
				if (changeValueOnDragEnd && this.m_newValue != value) {
					value = this.m_newValue;
					if (!Application.isPlaying) {
						return;
					}
					executeEvent("ValueChange");
					if (valueChangeCallback != null) {
						valueChangeCallback(this);
					}
					executeActions(onValueChange);
				}
			}
		}
		base.draw();

		if (this.m_newValue != value) {
			if (!changeValueOnDragEnd) {
				value = this.m_newValue;
				if (!Application.isPlaying) {
					return;
				}
				executeEvent("ValueChange");
				if (valueChangeCallback != null) {
					valueChangeCallback(this);
				}
				executeActions(onValueChange);
			}

			if (valueTipDuration > 0.0f) {
				if (customTipCallback == null) {
					tipContent.text = this.m_newValue.ToString();
					root.prepareTooltipFixedLeft(tipContent, getRectCenter(getAbsoluteRect()).x);
				}
				else {
					root.prepareTooltipFixedLeft(customTipCallback(this), getRectCenter(getAbsoluteRect()).x);
				}
				tipTimer = Time.realtimeSinceStartup + valueTipDuration;
			}
		}
	}

	/// <summary>
	/// Preferred function to set the dynamic font size of the text content and the value tip of the slider.
	/// This is used/needed only when dynamic font resizing is enabled in the iGUIRoot.
	/// </summary>
	public void setDynamicFontSize (float labelFontSize, float tipFontSize) {
		labelDynamicFontSize = labelFontSize;
		tipDynamicFontSize = tipFontSize;
		if (root.dynamicFontResizing) {
			labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
			tipStyle.fontSize = Mathf.RoundToInt(rect.height * tipFontSize);
		}
		else if (iGUIRoot.isTouchDevice) {
			tipStyle.fontSize = 0;
			labelStyle.fontSize = 0;
		}
	}

	private Rect getAbsoluteSliderRect () {
		Rect ret = getAbsoluteRect();
		ret.y += labelRect.height;
		ret.height -= labelRect.height;
		return ret;
	}
}
}
