/*
 * Keeps a panel on top of GUI input by owning GUIUtility.hotControl while the pointer is over any
 * iGUI element. afterDraw records the control its children left hot and then claims a fresh
 * control ID; on the next pass beforeDraw hands hotControl back to that child so the dialog's own
 * controls still respond.
 */
using UnityEngine;
using iGUI;

public class iGUIModalDialog : iGUIPanel
{
	int id;
	int childId;

	public bool IsModal = true;

	protected override void beforeDraw ()
	{
		if( IsModal && Application.isPlaying && iGUIRoot.mouseOverElement != null )
		{
			GUIUtility.hotControl = childId;
		}
		base.beforeDraw();
	}

	// Force modal dialogs to be on top
	// If set as the first child, the parent will always call GetControlID
	// Register a control ID here so it stays on top
	static int dialogHash = "iGUIModalDialog".GetHashCode();
	protected override void afterDraw ()
	{
		// lock the controller only after drawing children
		if( IsModal )
		{
			childId = GUIUtility.hotControl;
		}
		else
		{
			childId = 0;
		}
		base.afterDraw();
		if( IsModal && Application.isPlaying && iGUIRoot.mouseOverElement != null)
		{
			id = GUIUtility.GetControlID(dialogHash, FocusType.Native );
			GUIUtility.hotControl = id;
		}
	}


	void OnDestroy()
	{
		// Releases hotControl so other controls can respond once the dialog is gone.
		GUIUtility.hotControl = 0;
	}
}
