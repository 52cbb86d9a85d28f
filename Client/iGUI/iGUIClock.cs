/*
 * Draws an analog clock face with hour, minute and second hands, each rotated about the element
 * center. Awake seeds a TimeSpan once, from the system time of day or from the three initial
 * fields. While playing, each Repaint in draw advances it by the root frame delta times timeScale.
 * Draw then turns that time into hand angles, either smoothly or in whole steps. It draws each
 * texture that is set and restores the GUI matrix after every hand.
 */
using System;
using UnityEngine;


namespace iGUI
{
	public class iGUIClock: iGUIElement
	{
		
		public Texture2D background;
		public Texture2D hourHand;
		public Texture2D minuteHand;
		public Texture2D secondHand;
		
		public ScaleMode scaleMode = ScaleMode.ScaleToFit;
		public bool alpha = true;
		public float aspectRatio = 0.0f;
		
		/// <summary>
		/// Multiplier on elapsed time: 2 runs the clock at double speed and 0 freezes it.
		/// </summary>
		public float timeScale = 1f;
		/// <summary>
		/// Degree offsets added to each computed hand angle in draw.
		/// </summary>
		[HideInInspector]
		public float hourAngleDiff;
		[HideInInspector]
		public float minuteAngleDiff;
		[HideInInspector]
		public float secondAngleDiff;
		
		public TimeSpan time;
		/// <summary>
		/// When true, hands move smoothly from fractional totals; when false, they jump in whole
		/// seconds and minutes.
		/// </summary>
		public bool continous = false;
		public bool useSystemTimeAsInitialTime = true;
		[HideInInspector]
		public int initialHour;
		[HideInInspector]
		public int initialMinute;
		[HideInInspector]
		public int initialSecond;
		
		private float hourAngle;
		private float minuteAngle;
		private float secondAngle;
		
		private Matrix4x4 bgMatrix;
	
		public iGUIClock()
		{
		}

		public override void onCreate()
		{
			base.onCreate ();
			// When x, y, width and height are all 0.5, width and height are set to 1.
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}

			// Textures are loaded only outside play mode, so at runtime the serialized fields are
			// used as they stand.
			if (!UnityEngine.Application.isPlaying)
			{
				background = iGUIRoot.getTexture("Clock/clockface");
				hourHand = iGUIRoot.getTexture("Clock/hourhand");
				minuteHand = iGUIRoot.getTexture("Clock/minhand");
				secondHand = iGUIRoot.getTexture("Clock/sechand");
			}
		}

		private void Awake()
		{
			if (useSystemTimeAsInitialTime)
			{
				time = DateTime.Now.TimeOfDay;
			}
			else
			{
				// Builds the start time in milliseconds: 1 h 2 min 3 s gives 3000 + 120000 +
				// 3600000 = 3723000 ms.
				time = TimeSpan.FromMilliseconds(initialSecond * 1000 + initialMinute * 1000 * 60 + initialHour * 1000 * 60 * 60);
			}
		}
		
		public override void refreshStyle ()
		{
			base.refreshStyle ();
		}

		internal override void draw()
		{
			
			beforeDraw();
			
			// Time advances only on Repaint events, so other event types in the same frame do not
			// add the delta again.
			if (UnityEngine.Application.isPlaying && e.type == EventType.Repaint)
			{
				time = time.Add(TimeSpan.FromSeconds(root.deltaTime * timeScale));
			}

			if (continous)
			{
				// Fractional totals: at 90.5 s the second hand is at 543 degrees and the minute
				// hand at about 9; angles past 360 wrap visually.
				secondAngle = secondAngleDiff + (float)time.TotalSeconds * 6f;
				minuteAngle = minuteAngleDiff + (float)time.TotalMinutes * 6f;
				hourAngle = hourAngleDiff + (float)time.TotalHours * 30f;
			}
			else
			{
				// Integer parts: at 3:30:15 the second hand is at 90, the minute hand at 180 and
				// the hour hand at 90 + 30/2 = 105 degrees; the integer division moves the hour
				// hand every two minutes.
				secondAngle = secondAngleDiff + time.Seconds * 6;
				minuteAngle = minuteAngleDiff + time.Minutes * 6;
				hourAngle = hourAngleDiff + (time.Hours * 30 + time.Minutes / 2);
			}
			
			// The unrotated matrix is saved so each hand rotates from it rather than on top of the
			// previous hand's rotation.
			bgMatrix = GUI.matrix;
			
			// Tints with backgroundColor while keeping the alpha already applied to GUI.color.
			var color = backgroundColor;
			color.a = GUI.color.a;
			GUI.color = color;
			
			if (background != null)
			{
				GUI.DrawTexture(rect, background, scaleMode, alpha, aspectRatio);
			}
			
			if (hourHand != null)
			{
				GUIUtility.RotateAroundPivot(hourAngle, center);
				GUI.DrawTexture(rect, hourHand, scaleMode, alpha, aspectRatio);
				GUI.matrix = bgMatrix;
			}
			if (minuteHand != null)
			{
				GUIUtility.RotateAroundPivot(minuteAngle, center);
				GUI.DrawTexture(rect, minuteHand, scaleMode, alpha, aspectRatio);
				GUI.matrix = bgMatrix;
			}
			if (secondHand != null)
			{
				GUIUtility.RotateAroundPivot(secondAngle, center);
				GUI.DrawTexture(rect, secondHand, scaleMode, alpha, aspectRatio);
				GUI.matrix = bgMatrix;
			}
			
			GUI.color = newColor;
			
			base.draw();
		}

	}
}
