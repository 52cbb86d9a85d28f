/*
 * Matches when GestureManager's velocity x is below -400 and below -5 times the absolute y.
 */
using UnityEngine;

namespace iGUI
{
public class SwipeRight : GestureRecognitor
{
	public override bool validateGesture ()
	{
		return GestureManager.velocityVector.x < -400 && 
			GestureManager.velocityVector.x < Mathf.Abs(GestureManager.velocityVector.y) * -5;
	}
}
}
