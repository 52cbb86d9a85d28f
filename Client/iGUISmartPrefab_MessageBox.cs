/*
 * Shows one modal message box at a time, held in a static field. Create replaces any open box,
 * pauses the game, fills in the header and text, and chooses the buttons. Each button closes the
 * box, passes whether it was accepted to the optional handler, destroys the window and resumes the
 * game.
 */
using System;
using UnityEngine;

using iGUI;

internal class iGUISmartPrefab_MessageBox : MonoBehaviour
{
	[HideInInspector]
	public iGUILabel headerLbl;
	[HideInInspector]
	public iGUILabel textArea;
	[HideInInspector]
	public iGUIButton acceptBtn;
	[HideInInspector]
	public iGUIButton cancelBtn;
	[HideInInspector]
	public iGUIContainer buttonsContainer;
	[HideInInspector]
	public iGUIButton okBtn;
	[HideInInspector]
	public iGUIButton closeBtn;
	[HideInInspector]
	public iGUIListBox listBox;
	[HideInInspector]
	public iGUIPanel panel;
	[HideInInspector]
	public iGUIWindow rootWindow;


	
	public static bool IsShowing {
		// True only while a box is active and its component is enabled.
		get { return _ActiveMsgBox != null && _ActiveMsgBox.enabled; }
	}
	
	public enum EButtonType
	{
		OK,
		OKCANCEL,
		YESNO
	}

	public delegate void EventHandler (bool accepted);

	private static iGUISmartPrefab_MessageBox _ActiveMsgBox = null;

	public event EventHandler OnMessageBoxClosed;

	public static void Create (string message)
	{
		Create(string.Empty, message, EButtonType.OK, null);
	}

	public static void Create (string title, string message)
	{
		Create(title, message, EButtonType.OK, null);
	}

	public static void Create (string title, string message, EventHandler evHandler)
	{
		Create(title, message, EButtonType.OK, evHandler);
	}

	public static void Create (string message, EButtonType buttonType)
	{
		Create(string.Empty, message, buttonType, null);
	}

	public static void Create (string header, string message, EButtonType buttonType, EventHandler evHandler)
	{		
		// The old box closes as not accepted and without resuming the game. The next line pauses
		// the game again anyway.
		Close ();
		
		UnitySingleton<GameManager>.Instance.PauseGame();

		_ActiveMsgBox = iGUIRoot.instance.addSmartObject("MessageBox").GetComponent<iGUISmartPrefab_MessageBox>();
		_ActiveMsgBox.headerLbl.label.text = header;
		_ActiveMsgBox.textArea.label.text = message;
		_ActiveMsgBox.textArea.refreshRect();

		_ActiveMsgBox.setButtonType(buttonType);

		if(evHandler != null) _ActiveMsgBox.OnMessageBoxClosed += evHandler;
	}

	public static void Close ()
	{
		// The static Close never resumes the game; only the button handlers do.
		if(_ActiveMsgBox != null) _ActiveMsgBox.close(false, false);
	}

	private void setButtonType(EButtonType buttonType)
	{
		// OK shows the single okBtn. OKCANCEL and YESNO show the two-button container, with the
		// accept and cancel buttons relabelled.
		switch(buttonType)
		{
		case EButtonType.OK:
			okBtn.setEnabled(true);
			buttonsContainer.setEnabled(false);
			break;
		case EButtonType.OKCANCEL:
			okBtn.setEnabled(false);
			buttonsContainer.setEnabled(true);
			acceptBtn.label.text = Language.Get("UI_GENERIC_OK");
			cancelBtn.label.text = Language.Get("UI_GENERIC_CANCEL");
			break;
		case EButtonType.YESNO:
			okBtn.setEnabled(false);
			buttonsContainer.setEnabled(true);
			acceptBtn.label.text = Language.Get("ID_YES").ToUpper();
			cancelBtn.label.text = Language.Get("ID_NO").ToUpper();
			break;
		}
	}

	private void close (bool accepted, bool resumeGame)
	{
		// The static field is cleared only if this box is still the active one, so closing an
		// older box leaves a newer one in place.
		if(_ActiveMsgBox == this)
		{
			_ActiveMsgBox = null;
		}

		// The handler runs before the window is destroyed.
		if(OnMessageBoxClosed != null) OnMessageBoxClosed(accepted);

		rootWindow.destroy();
		if(resumeGame)
			UnitySingleton<GameManager>.Instance.ResumeGame();
	}

	public void rootWindow_Init(iGUIWindow caller)
	{
		caller.bringToFrontLate();
	}
	
	public void okBtn_Click(iGUIButton caller)
	{
		close(true, true);
	}
	
	public void closeBtn_Click(iGUIButton caller)
	{
		close(false, true);
	}
	
	public void acceptBtn_Click(iGUIButton caller)
	{
		close(true, true);
	}
	
	public void cancelBtn_Click(iGUIButton caller)
	{
		close(false, true);
	}
}
