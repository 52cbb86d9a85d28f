/*
 * Draws a float slider that runs vertically with its label above it, and turns mouse or touch
 * drags into value updates with drag and value-change notifications. afterInit takes the label's
 * height off the top of the element's rect and gives the rest to the slider, and
 * updatePositionDiff shifts both together. Each draw call checks for a press that starts a drag,
 * then draws the label and slider. It clamps the result when restrictValue is set, handles the
 * release, and commits the value every frame or at release. A value change arms a tooltip anchored
 * at the element's horizontal centre.
 */
using UnityEngine;
using System.Collections.Generic;

namespace iGUI
{
	public class iGUIFloatVerticalSlider : iGUIElement
	{
		/// <summary>
		/// Committed value. Writing it directly fires no events, while setValue does. When
		/// restrictValue is set, draw clamps it in place each frame.
		/// </summary>
		public float value;
		
		public GUIStyle sliderStyle;	
		public GUIStyle thumbStyle;	
		public GUIStyle labelStyle;
		public GUIStyle tipStyle;
		
		/// <summary>
		/// Inspector actions that run after the named event and the code callback of the same kind.
		/// Each array goes through initActions in afterInit.
		/// </summary>
		public new iGUIAction[] onDragStart = new iGUIAction[0];
        public new iGUIAction[] onDragEnd = new iGUIAction[0];
		public new iGUIAction[] onValueChange = new iGUIAction[0];
		
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback dragStartCallback = null;
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback dragEndCallback = null;
		[System.NonSerialized]
		[HideInInspector]
		public iGUIEventCallback valueChangeCallback = null;
		/// <summary>
		/// When true, dragging only updates newValue and the tooltip. Value and the ValueChange
		/// notifications wait for the release.
		/// </summary>
		public bool changeValueOnDragEnd = false;
		/// <summary>
		/// Numeric format for the default tooltip text, e.g. 0.456 is shown as 0.46.
		/// </summary>
		public string valueTipFormat = "0.00";
		public float valueTipDuration = 0.5f;
		/// <summary>
		/// A value up to 1 is a fraction of the element height, and a larger value is a height in
		/// pixels. Zero or less gives the whole rect to the slider.
		/// </summary>
		public float labelHeight = 25;
		public bool readOnly = false;
		public float min = 0;
		public float max = 1;
		/// <summary>
		/// When set, both the committed value and the dragged result are clamped to
		/// allowedMin..allowedMax inside the min..max range the slider spans.
		/// </summary>
		public bool restrictValue = false;
		public float allowedMin = 0;
		public float allowedMax = 1;
		
		/* Dynamic resize parameters */
		public float labelDynamicFontSize = 0;
		public float tipDynamicFontSize = 0;
		/* Dynamic resize parameters */
		
		private bool hasLabel = false;
		private GUIContent tipContent = new GUIContent();
		
		/// <summary>
		/// Slider result from the latest full draw, after clamping. It differs from value while a
		/// drag waits for release under changeValueOnDragEnd.
		/// </summary>
		public float newValue { get { return m_newValue; } }
		
		Rect labelRect;
		Rect sliderRect;
		float m_newValue;
		float sliderValue;
		/// <summary>
		/// realtimeSinceStartup time until which draw keeps calling drawTooltip.
		/// </summary>
		float tipTimer;
		/// <summary>
		/// True from a press inside the slider part until draw sees the release.
		/// </summary>
		bool isPicked;
		
		public iGUICustomContent customTipCallback = null;
		
		public override List<string> getEventNames()
		{
			base.getEventNames();
			
			eventNames.Add("DragStart");
			eventNames.Add("DragEnd");
			eventNames.Add("ValueChange");
			
			return eventNames;
		}
		
		public override void onCreate()
		{
			base.onCreate();
			
			sliderStyle = iGUIElement.getCopyStyle("verticalSlider");
			thumbStyle = iGUIElement.getCopyStyle("verticalSliderThumb");
			labelStyle = iGUIElement.getCopyStyle("label");
			// The label text is never clipped and is centred along the top of the label rect.
			labelStyle.clipping = TextClipping.Overflow;
			labelStyle.alignment = TextAnchor.UpperCenter;
			tipStyle = iGUIElement.getCopyStyle("SliderTip", "Box");
			
			// Autosize
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}
		}
		
		public override void refreshStyle ()
		{		
			// A skin with a fixed slider width overrides the layout width.
			if (sliderStyle != null && sliderStyle.fixedWidth > 0)
			{
				positionAndSize.width = sliderStyle.fixedWidth;
			}
			
			setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
		}
		
		public override void refreshRect()
		{
			base.refreshRect();
			
			setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
		}
		
		/// <summary>
		/// Example: with a rect 300 high and labelHeight 25, the label is 25 high, and the slider
		/// starts 25 lower and is 275 high. The cast truncates, so 0.15 of a 150 height gives 22
		/// rather than 23.
		/// </summary>
		protected override void afterInit()
		{
			// label size
			if (labelHeight > 0)
			{
				hasLabel = true;
				labelRect = rect;
				sliderRect = rect;
				float labelHeightValue = labelHeight;
				if (labelHeight <= 1) labelHeightValue = rect.height * labelHeight;
				int intLabelHeight = (int)labelHeightValue;
				labelRect.height = intLabelHeight;
				
				sliderRect.height -= intLabelHeight;
				sliderRect.y += intLabelHeight;
				// Only the drawn label moves 4 down. The slider split stays at the full label
				// height.
				labelRect.y += 4f;
			}
			else
			{
				hasLabel = false;
				sliderRect = rect;
			}
			
			// events
			initActions(onDragStart);
			initActions(onDragEnd);
			initActions(onValueChange);
			
			sliderValue = value;
		}
		
		/// <summary>
		/// Fires the event, the callback and the actions in that order, and only when the value
		/// differs. It applies no restrictValue clamp and fires outside play mode too.
		/// </summary>
		public void setValue(float value)
		{
			if (this.value != value)
			{
				this.value = value;
				this.m_newValue = value;
				executeEvent("ValueChange");
				if (valueChangeCallback != null) valueChangeCallback(this);
				executeActions(onValueChange);
			}
		}

		/// <summary>
		/// Moves the base rect, then shifts the cached label and slider rects by the same
		/// animPositionDiff.
		/// </summary>
		public override void updatePosition(Vector2 newPosition)
		{
			base.updatePosition(newPosition);
			
			updatePositionDiff(animPositionDiff);
		}
		
		public override void updatePositionDiff(Vector2 animPositionDiff)
		{
			base.updatePositionDiff(animPositionDiff);

			labelRect.x += animPositionDiff.x;
			labelRect.y += animPositionDiff.y;

			sliderRect.x += animPositionDiff.x;
			sliderRect.y += animPositionDiff.y;
		}
										
		internal override void draw()
		{
			beforeDraw();
			
			if (!isPicked && !readOnly)	// Check if we are not interacting with anything else
			{
				// A touch press inside the slider claims iGUIRoot._draggedElement. While another
				// element holds it, this slider discards its touch input further down.
				if (iGUIRoot.hasTouch && iGUIRoot.touch.phase == TouchPhase.Began)
				{
					Rect absRect = getAbsoluteSliderRect();
					if (absRect.Contains(iGUIRoot.mousePositionGUI2D))
					{
						iGUIRoot._draggedElement = this;
						isPicked = true;
						
						executeEvent("DragStart");
						if (dragStartCallback != null) dragStartCallback(this);
						executeActions(onDragStart);
					}
				}

                // A mouse press does not claim _draggedElement. The isPicked check keeps a touch
                // and a mouse press from both starting a drag in one frame.
                if (!isPicked && Input.GetMouseButtonDown(0))
                {
                    if (this.getAbsoluteSliderRect().Contains(iGUIRoot.mousePositionGUI2D))
                    {
                        isPicked = true;
                        executeEvent("DragStart");
                        if (dragStartCallback != null) dragStartCallback(this);
                        executeActions(onDragStart);
                    }

                }
			}
			
			if (hasLabel) GUI.Label(labelRect, label, labelStyle);
			
			if (restrictValue)
			{
				if (value < allowedMin) value = allowedMin;
				if (value > allowedMax) value = allowedMax;
			}
			sliderValue = value;
			
			#region SLIDER_MINUS
			
			// swap min on max because vertical slider is inversed
			m_newValue = GUI.VerticalSlider(sliderRect, sliderValue, max, min, sliderStyle, thumbStyle);
			
			#endregion SLIDER_MINUS

			// When read-only, or on touch while this slider is not the dragged element, the slider
			// result is dropped. Only a pending tooltip and the base drawing remain.
			if (readOnly || iGUIRoot.hasTouch && iGUIRoot._draggedElement != this)
			{
				if(Time.realtimeSinceStartup < tipTimer)
				{
					root.drawTooltip();
				}
				base.draw();
				return;
			}
			
			if (restrictValue)
			{
				if (m_newValue < allowedMin) m_newValue = allowedMin;
				if (m_newValue > allowedMax) m_newValue = allowedMax;
			}
				
			sliderValue = m_newValue;
			
			if(Time.realtimeSinceStartup < tipTimer)
			{
				root.drawTooltip();
			}
			
			if (isPicked)
			{
				// A touch ends on Ended or Canceled. A touch player with no touch this frame also
				// counts as released.
				if (iGUIRoot.hasTouch && (iGUIRoot.touch.phase == TouchPhase.Ended || iGUIRoot.touch.phase == TouchPhase.Canceled) || iGUIRoot.isTouchPlayer && !iGUIRoot.hasTouch)
				{
					iGUIRoot._draggedElement = null;
					isPicked = false;
					
					executeEvent("DragEnd");
					if (dragEndCallback != null) dragEndCallback(this);
					executeActions(onDragEnd);
					
					if (changeValueOnDragEnd && m_newValue != value)
					{
						value = m_newValue;
						// Outside play mode the value is stored, but no notification fires and the
						// rest of draw is skipped.
						if (!Application.isPlaying) return;
						executeEvent("ValueChange");
						if (valueChangeCallback != null) valueChangeCallback(this);
						executeActions(onValueChange);
					}
				}
				else if (Input.GetMouseButtonUp(0))
				{
					isPicked = false;
					
					executeEvent("DragEnd");
					if (dragEndCallback != null) dragEndCallback(this);
					executeActions(onDragEnd);
					
					if (changeValueOnDragEnd && m_newValue != value)
					{
						value = m_newValue;
						if (!Application.isPlaying) return;
						executeEvent("ValueChange");
						if (valueChangeCallback != null) valueChangeCallback(this);
						executeActions(onValueChange);
					}
				}
			}
			
			base.draw();
		
			// Without changeValueOnDragEnd the value is committed on every changed frame, so
			// ValueChange fires repeatedly during a drag. With it, this block only refreshes the
			// tooltip.
			if (m_newValue != value)
			{
				if (!changeValueOnDragEnd)
				{
					value = m_newValue;
					if (!Application.isPlaying) return;
					executeEvent("ValueChange");
					if (valueChangeCallback != null) valueChangeCallback(this);
					executeActions(onValueChange);
				}
				
				if(valueTipDuration > 0)
				{
					if(customTipCallback == null)
					{
						tipContent.text = m_newValue.ToString(valueTipFormat);
						// The tooltip is pinned at the horizontal centre of the element's absolute
						// rect.
						root.prepareTooltipFixedLeft(tipContent, iGUIElement.getRectCenter(getAbsoluteRect()).x);
					}
					else
					{
						root.prepareTooltipFixedLeft(customTipCallback(this), iGUIElement.getRectCenter(getAbsoluteRect()).x);
					}
					// Keeps the tooltip up for valueTipDuration seconds after the latest change.
					tipTimer = Time.realtimeSinceStartup + valueTipDuration;
				}
			}
		}
		
		/// <summary>
		/// Font size is rect height times the factor, rounded, e.g. 40 and 0.25 give 10. On touch
		/// devices without dynamic resizing, the sizes return to 0, the style default.
		/// </summary>
		public void setDynamicFontSize(float labelFontSize, float tipFontSize)
		{
			labelDynamicFontSize = labelFontSize;
			tipDynamicFontSize = tipFontSize;
			
			// dynamicFontResizing
			if (root.dynamicFontResizing)
			{
				labelStyle.fontSize = Mathf.RoundToInt(rect.height * labelFontSize);
				tipStyle.fontSize = Mathf.RoundToInt(rect.height * tipFontSize);
			}
			// setting back to zero for mobile
			else if (iGUIRoot.isTouchDevice)
			{
				tipStyle.fontSize = 0;
				labelStyle.fontSize = 0;
			}
		}
		
		/// <summary>
		/// Hit-test rect for presses: the absolute rect minus the label strip at the top. The 4
		/// offset of the drawn label is not included.
		/// </summary>
		Rect getAbsoluteSliderRect()
		{
			Rect absRect = getAbsoluteRect();
			absRect.y += labelRect.height;
			absRect.height -= labelRect.height;
		
			return absRect;
		}
	}
}
