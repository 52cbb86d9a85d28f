/*
 * Draws a dial background with a needle rotated in proportion to value. Draw clamps value to the
 * min and max range and maps it linearly onto the min to max angle span. Only the needle is
 * rotated about the element center, and the GUI matrix is restored afterward.
 */
using UnityEngine;


namespace iGUI
{
	public class iGUIGauge: iGUIElement
	{
		
		public Texture2D background;
		public Texture2D needle;
		
		public ScaleMode scaleMode = ScaleMode.ScaleToFit;
		public bool alpha = true;
		public float aspectRatio = 0.0f;
		
		public float value = 0f;
		public float minValue = 0f;
		public float maxValue = 100f;
		public float minAngle = 0f;
		public float maxAngle = 240;
		
		private float drawValue;
		private float angle;
		private float angleValueRatio;
		
		private Matrix4x4 bgMatrix;
		
		public iGUIGauge()
		{
		}

		public override void onCreate()
		{
			base.onCreate ();
			if (Mathf.Approximately(positionAndSize.x, 0.5f) && Mathf.Approximately(positionAndSize.y, 0.5f) && Mathf.Approximately(positionAndSize.width, 0.5f) && Mathf.Approximately(positionAndSize.height, 0.5f))
			{
				positionAndSize.width = 1;
				positionAndSize.height = 1;
			}

			if (!UnityEngine.Application.isPlaying)
			{
				background = iGUIRoot.getTexturePsd("Gauge/speedometer");
				needle = iGUIRoot.getTexture("Gauge/needle");

			}
			// These ranges are set on every onCreate, replacing the field initializers: 0 to 150
			// maps onto -144 to 125 degrees.
			minValue = 0;
			maxValue = 150;
			minAngle = -144;
			maxAngle = 125;
		}

		internal override void draw ()
		{
			
			beforeDraw();

			drawValue = value;
			if (value > maxValue)
			{
				drawValue = maxValue;
			}
			if (value < minValue)
			{
				drawValue = minValue;
			}
			// With the onCreate ranges the ratio is 269 / 150 ≈ 1.793, so value 75 gives about
			// -144 + 134.5 = -9.5 degrees; equal minValue and maxValue make the float ratio
			// infinite or NaN.
			angleValueRatio = ((maxAngle - minAngle) / (maxValue - minValue));
			angle = (drawValue - minValue) * angleValueRatio + minAngle;
			
			bgMatrix = GUI.matrix;

			var color = backgroundColor;
			color.a = GUI.color.a;
			GUI.color = color;
			if (background != null)
			{
				GUI.DrawTexture(rect, background, scaleMode, alpha, aspectRatio);
			}
			// The rotation is applied after the background is drawn and undone after the needle,
			// so only the needle turns.
			GUIUtility.RotateAroundPivot(angle, center);
			if (needle != null)
			{
				GUI.DrawTexture(rect, needle, scaleMode, alpha, aspectRatio);
			}
			GUI.matrix = bgMatrix;

			GUI.color = newColor;
			
			base.draw();
		}

	}
}
