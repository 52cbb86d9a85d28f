/*
 * Draws a labelled horizontal slider whose committed value is an integer, rounding the continuous
 * slider position each frame. afterInit splits rect into a label part and a slider part, and
 * updatePositionDiff keeps them together. Each draw call checks for a press that starts a drag,
 * then draws the slider from the integer sliderValue. It rounds and optionally clamps the result,
 * handles the release, and commits the value every frame or at release. The thumb is drawn from
 * sliderValue rather than value, so it snaps to whole numbers, and a tooltip appears whenever the
 * rounded value moves.
 */
using UnityEngine;
using System.Collections.Generic;

namespace iGUI
{
	public class iGUIIntHorizontalSlider : iGUIElement
	{
		/// <summary>
		/// Committed value. A direct write does not move the thumb. Without changeValueOnDragEnd,
		/// the next full draw sees the thumb's value differ and writes it back, firing ValueChange.
		/// Use setValue instead.
		/// </summary>
		public int value;
		
		public GUIStyle sliderStyle;	
		public GUIStyle thumbStyle;	
		public GUIStyle labelStyle;
		public GUIStyle tipStyle;
		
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
		/// When true, dragging moves the thumb and the tooltip, but value and the ValueChange
		/// notifications wait for the release.
		/// </summary>
		public bool changeValueOnDragEnd = false;
		public float valueTipDuration = 0.5f;
		/// <summary>
		/// A value up to 1 is a fraction of the element width, and a larger value is a width in
		/// pixels. Zero or less gives the whole rect to the slider.
		/// </summary>
		public float labelWidth = 0.4f;
		public bool readOnly = false;
		public int min = 0;
		/// <summary>
		/// Integer range the slider spans. allowedMin..allowedMax can narrow the committed result
		/// when restrictValue is set.
		/// </summary>
		public int max = 20;
		public bool restrictValue = false;
		public int allowedMin = 0;
		public int allowedMax = 20;
		
		/* Dynamic resize parameters */
		public float labelDynamicFontSize = 0;
		public float tipDynamicFontSize = 0;
		/* Dynamic resize parameters */
		
		private bool hasLabel = false;
		/// <summary>
		/// Raw float slider position from the latest draw, before rounding.
		/// </summary>
		private float newFloatValue = 0;
		private float lastFloatValue = 0;
		private GUIContent tipContent = new GUIContent();
		
		/// <summary>
		/// Rounded and clamped result of the latest full draw.
		/// </summary>
		public int newValue { get { return m_newValue; } }
		int m_newValue;
		
		Rect labelRect;
		Rect sliderRect;
		/// <summary>
		/// Integer thumb position fed to the slider. It is set from m_newValue at the end of each
		/// full draw and by setValue.
		/// </summary>
		int sliderValue;
		float tipTimer;
		bool isPicked;
		
		public iGUICustomContent customTipCallback = null;
		
		/// <summary>
		/// Adds the three slider events to the base list so they can be bound by name.
		/// </summary>
		public override List<string> getEventNames()
		{
			base.getEventNames();
			
			eventNames.Add("DragStart");
			eventNames.Add("DragEnd");
			eventNames.Add("ValueChange");
			
			return eventNames;
		}
		
		/// <summary>
		/// Stores the width, then calls refreshRect, which also reapplies the dynamic font sizes.
		/// </summary>
		public void setLabelWidth(float labelWidth)
		{
			this.labelWidth = labelWidth;
			refreshRect();
		}
		
		public override void onCreate()
		{
			base.onCreate();
			
			sliderStyle = iGUIElement.getCopyStyle("horizontalSlider");
			thumbStyle = iGUIElement.getCopyStyle("horizontalSliderThumb");
			labelStyle = iGUIElement.getCopyStyle("label");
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
			// A skin with a fixed slider height overrides the layout height.
			if (sliderStyle != null && sliderStyle.fixedHeight > 0)
			{
				positionAndSize.height = sliderStyle.fixedHeight;
			}
			
			setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
		}
		
		public override void refreshRect()
		{
			base.refreshRect();		
			
			setDynamicFontSize(labelDynamicFontSize, tipDynamicFontSize);
		}
		
		/// <summary>
		/// Example: a rect 150 wide with labelWidth 0.4 gives a label 60 wide and a slider starting
		/// 60 to the right, 90 wide. The cast truncates fractions of a pixel. The label is centred
		/// vertically on the root label height.
		/// </summary>
		protected override void afterInit()
		{
			// label size
			if (labelWidth > 0)
			{
				hasLabel = true;
				
				labelRect = rect;
				sliderRect = rect;
				
				float labelWidthValue = labelWidth;
				if (labelWidth <= 1) labelWidthValue = rect.width * labelWidth;
				int intLabelWidth = (int)labelWidthValue;
				labelRect.width = intLabelWidth;
				labelRect.y -= (iGUIRoot.labelHeight - labelRect.height) * 0.5f;
				labelRect.height = iGUIRoot.labelHeight;
				
				sliderRect.width -= intLabelWidth;
				sliderRect.x += intLabelWidth;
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
		/// Also resets the raw and thumb positions, so the next draw starts from the new integer
		/// instead of writing the old one back.
		/// </summary>
		public void setValue(int value)
		{
			if (this.value != value)
			{
				this.value = value;
				this.m_newValue = value;
				newFloatValue = value;
				sliderValue = value;
				lastFloatValue = value;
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
			
			// Each frame the slider starts from the integer sliderValue, so the drawn thumb sits
			// on whole steps.
			newFloatValue = GUI.HorizontalSlider(sliderRect, sliderValue, min, max, sliderStyle, thumbStyle);
			
			// When read-only, or on touch while this slider is not the dragged element, the raw
			// result is dropped and sliderValue keeps the thumb where it was.
			if (readOnly || iGUIRoot.hasTouch && iGUIRoot._draggedElement != this)
			{
				if(Time.realtimeSinceStartup < tipTimer)
				{
					root.drawTooltip();
				}
				base.draw();
				return;
			}

			// Example: a drag to 7.6 gives 8. Mathf.RoundToInt sends halves to the even neighbour,
			// so 2.5 gives 2.
			m_newValue = Mathf.RoundToInt(newFloatValue);
			if (restrictValue)
			{
				if (m_newValue < allowedMin) m_newValue = allowedMin;
				if (m_newValue > allowedMax) m_newValue = allowedMax;
			}
			
			if(Time.realtimeSinceStartup < tipTimer)
			{
				root.drawTooltip();
			}
			
			// Smooth slider thicker change
			if (lastFloatValue != newFloatValue)
			{
				lastFloatValue = newFloatValue;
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

			// Committed per frame only when not waiting for release. Outside play mode the thumb
			// is synced before returning.
			if (m_newValue != value && !changeValueOnDragEnd)
			{
				value = m_newValue;
				if (!Application.isPlaying) { sliderValue = m_newValue; return; }
				executeEvent("ValueChange");
				if (valueChangeCallback != null) valueChangeCallback(this);
				executeActions(onValueChange);
			}
			
			// sliderValue still holds the previous frame's integer, so the tooltip is armed only
			// on frames where the rounded value moves, including during a drag that commits at
			// release.
			if (sliderValue != m_newValue && valueTipDuration > 0)
			{
				if(customTipCallback == null)
				{
					tipContent.text = m_newValue.ToString();
					root.prepareTooltipFixedBottom(tipContent, iGUIElement.getRectCenter(getAbsoluteRect()).y);
				}
				else
				{
					root.prepareTooltipFixedBottom(customTipCallback(this), iGUIElement.getRectCenter(getAbsoluteRect()).y);
				}
				tipTimer = Time.realtimeSinceStartup + valueTipDuration;
			}
			
			// Puts the thumb on the rounded, clamped value for the next frame.
			sliderValue = m_newValue;
		}
		
		/// <summary>
		/// Font size is rect height times the factor, rounded, e.g. 30 and 0.5 give 15. On touch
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
		/// Hit-test rect for presses: the absolute rect minus the label width on the left, so a
		/// press on the label does not start a drag.
		/// </summary>
		Rect getAbsoluteSliderRect()
		{
			Rect absRect = getAbsoluteRect();
			absRect.x += labelRect.width;
			absRect.width -= labelRect.width;
			
			return absRect;
		}
	}
}
