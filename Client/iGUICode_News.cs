/*
 * Shows a newspaper screen filled from a NewsReport, switches it on and off with the game state,
 * and closes it when any key is pressed. A report placed in the static News before this object
 * starts is applied once in Start. Start hides the screen and shows it again only when no loading
 * screen exists; otherwise the ReadingNewspaper state turns it on through OnGameStateChanged.
 * Closing slides the panel away, fades the root and destroys it. OnDestroyDone then removes the
 * camera, unsubscribes, and chooses the next state from whichever other screen exists.
 */
using System;

using UnityEngine;

using RALRENOR.NavalWar.NWComms.NonCommEntities;
using iGUI;

public class iGUICode_News : UnitySingleton<iGUICode_News>
{
	#region Fields
	
	[HideInInspector]
	public iGUIContainer	illustrationContainer;
	[HideInInspector]
	public iGUIContainer	contentContainer;
	[HideInInspector]
	public iGUILabel		copyrightLbl;
	[HideInInspector]
	public iGUIContainer	textContainer;
	[HideInInspector]
	public iGUIContainer	container2;
	[HideInInspector]
	public iGUILabel		anyKeyLbl;
	[HideInInspector]
	public iGUILabel		dateLbl;
	[HideInInspector]
	public iGUILabel		bodyLbl;
	[HideInInspector]
	public iGUILabel		subHeaderLbl;
	[HideInInspector]
	public iGUIImage		illustrationImg;
	[HideInInspector]
	public iGUILabel		headerLbl;
	[HideInInspector]
	public iGUILabel		titleLbl;
	[HideInInspector]
	public iGUIPanel		newsPaperPanel;
	[HideInInspector]
	public iGUIRoot			guiRoot;
	
	public Camera			mainCamera;
	
	/// <summary>
	/// Start applies this once and resets it to null, so a later instance does not show the same
	/// report again.
	/// </summary>
	public static NewsReport		News	= null;
	
	#endregion
	
	#region Unity Callbacks
	
	private void Start()
	{
		if (News != null)
		{
			SetNewsReport(News);
			News    = null;
		}
		
		// If a loading screen exists, the screen stays hidden here and is enabled when the state
		// changes to ReadingNewspaper.
		SetEnabled(false);
		
		newsPaperPanel.setEnabled(false);
		
		if(iGUICode_Loading.Instance == null)
		{
			SetEnabled(true);
			newsPaperPanel.setEnabled(true);
		}
		
		if(GameManager.Instance != null)
		{
			if(iGUICode_Loading.Instance == null)
			{
				GameManager.Instance.GameState  = EClientGameState.ReadingNewspaper;
			}
			GameManager.Instance.OnGameStateChanged += OnGameStateChanged;
		}
	}
	
	private void Update()
	{
		if(Input.anyKey && guiRoot != null)
		{
			Close();
		}
	}
	
	#endregion
	
	#region Methods
	
	private void Close()
	{
		anyKeyLbl.setEnabled(false);
		
		Rect    newRect = new Rect(newsPaperPanel.rect);
		// Moves the panel one full width to the left, fully off screen; for an 800-wide panel the
		// target x is -800.
		newRect.x       = -newsPaperPanel.rect.width;
		
		newsPaperPanel.moveTo(newsPaperPanel.rect, newRect, 0.5f);
		
		guiRoot.fadeTo(0.0f, 1.0f);
		guiRoot.destroy(1.0f);

		// Stops Update so a key still held down does not call Close again during the one-second
		// fade.
		enabled = false;
	}

	protected override void OnDestroyDone()
	{
		if(mainCamera != null && mainCamera.gameObject != null)
		{
			Destroy(mainCamera.gameObject);
		}
		
		if(GameManager.Instance != null)
		{
			GameManager.Instance.OnGameStateChanged -= OnGameStateChanged;
			
			// Checked in order Dialog, Game, Menu; if none of these exist, the Credits scene is
			// loaded instead.
			if(iGUICode_Dialog.Instance != null)
			{
				GameManager.Instance.GameState  = EClientGameState.Dialog;
			}
			else if(iGUICode_Game.Instance != null)
			{
				GameManager.Instance.GameState  = EClientGameState.WaitingToStartGame;
			}
			else if(iGUICode_Menu.Instance != null)
			{
				GameManager.Instance.GameState  = EClientGameState.Menu;
			}
			else
			{
				Application.LoadLevel("Credits");
			}
		}
    }
	
	public void SetEnabled(bool enabled)
	{
		this.enabled            = enabled;
		
		if(guiRoot != null)			guiRoot.enabled			= enabled;
		if(newsPaperPanel != null)	newsPaperPanel.setEnabled(enabled);
		mainCamera.gameObject.active  = enabled;
		
		if(enabled)
		{
			// Makes this root the active iGUIRoot whenever the screen is shown.
			iGUIRoot.instance   = guiRoot;
		}
	}
	
	private void OnGameStateChanged(EClientGameState newGameState)
	{
		switch(newGameState)
		{
			case EClientGameState.ReadingNewspaper:
			{
				SetEnabled(true);
			}
			break;
			default:
			{
				SetEnabled(false);
			}
			break;
		}
	}
	
	#endregion
	
	#region Event Handling
	
	public void guiRoot_Init(iGUIRoot caller)
	{
		guiRoot.setEnabled(enabled);
	}
	
	public void anyKeyLbl_Init(iGUILabel caller)
	{
		// Shows the localized PRESS_ANY_KEY text in upper case, inside square brackets.
		caller.label.text   = string.Format("[ {0} ]", Language.Get("PRESS_ANY_KEY").ToUpper());
	}
	
	#endregion
	#region Public Methods
	
	public void SetNewsReport(NewsReport news)
	{
		headerLbl.label.text    = news.Header.GetLocalized();
		subHeaderLbl.label.text = news.SubHeader.GetLocalized();
		bodyLbl.label.text      = news.Body.GetLocalized();
		
		// With no image name, the element keeps whatever image it already had.
		if(!string.IsNullOrEmpty(news.Image))
		{
			illustrationImg.image   = Resources.Load(news.Image) as Texture;
		}
		
		if(illustrationImg.image != null)
		{
			// A 1024×512 texture gives an aspect ratio of 2.0; refreshRect then lays out the
			// container again.
			illustrationImg.elementAspectRatio  = (float)illustrationImg.image.width / (float)illustrationImg.image.height;
			illustrationContainer.refreshRect();
		}

		if(news.Date != null)
		{
			// Full weekday, day number, month name and four-digit year, using the current culture.
			dateLbl.label.text  = news.Date.GetDateTime().ToString("dddd, d MMMM, yyyy");
		}
		else
		{
			dateLbl.label.text  = string.Empty;
		}
	}
	
	#endregion
}
