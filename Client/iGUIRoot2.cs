/*
 * Derives from iGUIRoot; its only override calls the base afterInit, so it behaves as iGUIRoot.
 */
using UnityEngine;
using iGUI;

/// <summary>
/// Attempted override for iGUIRoot. This was for some special methods that the Game UI need to exist in a different way.
/// </summary>
public class iGUIRoot2 : iGUIRoot
{
	protected override void afterInit()
	{
		base.afterInit();
	}
}
