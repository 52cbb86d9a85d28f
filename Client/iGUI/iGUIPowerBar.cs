using UnityEngine;

namespace iGUI
{
/// <summary>
/// A element to draw horizontal or vertical bar. This element can be used for displaying player's health as well as plain progress bars.
/// 
/// <para>
/// The bar consists of two images - the bar itself and an empty bar texture.</para>
/// <para>
/// When the value &lt;= min, no bar is drawn, when the value &gt;= max, the bar fills the whole empty bar.
/// </para>
/// </summary>
[ExecuteInEditMode]
public class iGUIPowerBar : iGUIElement {

	/// <summary>
	/// A texture of the empty/unused part of the bar.
	/// </summary>
	public Texture2D emptyTexture;

	/// <summary>
	/// A texture of the bar / progress / power display.
	/// </summary>
	public Texture2D barTexture;

	/// <summary>
	/// Border sizes by which the bar is inset within the empty texture.
	/// </summary>
	public RectOffset borderOffset;



	/// <summary>
	/// Minimal value of the bar.
	/// </summary>
	public float min = 0;

	/// <summary>
	/// Maximal value of the bar.
	/// </summary>
	public float max = 1;

	/// <summary>
	/// Current value.
	/// </summary>
	public float value = 1;

	/// <summary>
	/// Orientation of the bar.
	/// </summary>
	public iGUILayout orientation = iGUILayout.Vertical;



	private GUIStyle emptyStyle = new GUIStyle();
	private GUIStyle barStyle = new GUIStyle();
	private Rect barRect;
	private float maxSize;
	private float topAtMaxValue;



	protected override void beforeInit () {
		base.beforeInit();
		afterInit();
	}



	protected override void afterInit () {
		base.afterInit();

		emptyStyle.normal.background = emptyTexture;
		barStyle.normal.background = barTexture;
	}



	internal override void draw () {
		beforeDraw();
		if (value < min) {
			value = min;
		}
		else if (value > max) {
			value = max;
		}
		if (orientation == iGUILayout.Vertical) {
			barRect.height = maxSize * ((value - min)/(max - min));
			barRect.y = topAtMaxValue + maxSize - barRect.height;
		}
		else {
			barRect.width = maxSize * ((value - min)/(max - min));
		}

		GUI.Box(rect, "", emptyStyle);
		GUI.Box(barRect, "", barStyle);
		base.draw();
	}



	public override void refreshRect () {
		base.refreshRect();
		barRect = rect;
		barRect.width -= borderOffset.left + borderOffset.right;
		barRect.height -= borderOffset.top + borderOffset.bottom;
		barRect.x += borderOffset.left;
		barRect.y += borderOffset.top;

		if (orientation == iGUILayout.Horizontal) {
			maxSize = barRect.width;
		}
		else {
			maxSize = barRect.height;
			topAtMaxValue = barRect.yMin;
		}
	}
}
}
