using System;
using UnityEngine;
using System.Collections;
using iGUI;
using RALRENOR.NavalWar.NWComms.NonCommEntities;

public class iGUISmart_DialogCharacterItem : MonoBehaviour {
	/// <summary>
	/// The delay in seconds between each character drawn during the Dialog.
	/// </summary>
	public float TimeBetweenChars = 0.01f;

	/// <summary>
	/// The root panel.
	/// </summary>
	[HideInInspector]
	public iGUIPanel rootPanel;

	/// <summary>
	/// The character dialog list box.
	/// </summary>
	[HideInInspector]
	public iGUIListBox characterDialogLstBx;

	/// <summary>
	/// The character name lbl.
	/// </summary>
	[HideInInspector]
	public iGUILabel characterNameLbl;

	/// <summary>
	/// The character image.
	/// </summary>
	[HideInInspector]
	public iGUIImage characterImage;

	/// <summary>
	/// The full Dialog Character object data.
	/// </summary>
	private DialogCharacter _Character;
	/// <summary>
	/// Set the Character's basic data, or clear it.
	/// </summary>
	public DialogCharacter Character {
		get { return _Character; }
		set {
			if(_Character != value) {
				_Character = value;
				if(_Character != null) {
					characterNameLbl.label.text = _Character.Name.GetLocalized();
					characterImage.image = Resources.Load("CharacterImages/"+_Character.Image) as Texture;
					_TextColor = new Color(_Character.TextColor.r, _Character.TextColor.g, _Character.TextColor.b);
				} else {
					characterNameLbl.label.text = String.Empty;
					characterImage.image = null;
					_TextColor = Color.white;
				}
			}
		}
	}

	/// <summary>
	/// Indicates whether the previously displayed dialog should be cleared before a new dialog is shown.
	/// </summary>
	public bool ClearBetweenSections;

	/// <summary>
	/// Contains the default Dialog font color.
	/// </summary>
	private Color _TextColor = Color.white;


	/// <summary>
	/// Shows the dialog slowly for the character, one line per character at a time.
	/// </summary>
	/// <returns>The show dialog enumerator.</returns>
	/// <param name="dialog">Dialog.</param>
	public IEnumerator ShowDialog(string dialog) {
		string[] dialogSections = dialog.Split(new char[] { '|' });
		if(ClearBetweenSections)
			characterDialogLstBx.removeAll();

		foreach(string dialogSection in dialogSections) {
			foreach(iGUIElement element in characterDialogLstBx.items) {
				element.passive = true;
			}

			iGUILabel characterDialogLbl = characterDialogLstBx.addSmartObject("DialogEntryItem") as iGUILabel;
			if(_Character == null)
				characterDialogLbl.setDynamicFontSize(0.7f);

			characterDialogLbl.setOrder(characterDialogLstBx.itemCount);
			characterDialogLbl.label.text = String.Empty;
			characterDialogLbl.labelColor = _TextColor;
			characterDialogLbl.autoCollapseHeight = true;

			characterDialogLstBx.refreshRect();
			if(!characterDialogLstBx.reverseOrder)
				characterDialogLstBx.scrollToBottom();

			for(int i=0; i<dialogSection.Length; i++) {
				characterDialogLbl.label.text += dialogSection[i];

				float oldHeight = characterDialogLbl.rect.height;

				characterDialogLstBx.refreshRect();
				if(!characterDialogLstBx.reverseOrder && oldHeight != (characterDialogLbl.rect.height))
					characterDialogLstBx.scrollToBottom();

				if(Input.anyKeyDown) {
					characterDialogLbl.label.text = dialogSection;
					break;
				}

				float timeToWait = 0f;
				if(i >= dialogSection.Length - 1) {
					timeToWait = TimeBetweenChars * (110 + dialogSection.Length);
				} else {
					char currentChar = dialogSection[i];

					switch(currentChar) {
						case '-':
						case '.':
						case ':':
						case '?':
						case '–':
							timeToWait = TimeBetweenChars * 50;
							break;
						case ',':
							timeToWait = TimeBetweenChars * 20;
							break;
						default:
							timeToWait = TimeBetweenChars;
							break;
					}
				}

				if(timeToWait > 0) {
					float currentTime = Time.time;
					while(!Input.anyKeyDown && Time.time - currentTime < timeToWait)
						yield return null;
				}
			}

			characterDialogLstBx.refreshRect();
			if(!characterDialogLstBx.reverseOrder)
				characterDialogLstBx.scrollToBottom();

			yield return null;
		}
	}

	/// <summary>
	/// Clear the displayed dialog.
	/// </summary>
	public void Clear() {
		characterDialogLstBx.removeAll();
	}

	/// <summary>
	/// Sets the enabled state of this script and the UI item.
	/// </summary>
	/// <param name="enabled">Whether or not the items is enabled.</param>
	public void SetEnabled(bool enabled) {
		this.enabled = enabled;
		this.rootPanel.setEnabled(enabled);
	}

	/// <summary>
	/// Sets the passive state of the rootPanel.
	/// </summary>
	/// <param name="passive">Whether or not the rootPanel is passive.</param>
	public void SetPassive(bool passive) {
		this.rootPanel.setOpacity(passive ? 0.5f : 1f);
	}

	/// <summary>
	/// Raises the character name lbl init event.
	/// </summary>
	/// <param name="caller">The label that caused the event.</param>
	public void characterNameLbl_Init(iGUILabel caller) {
		if(_Character == null) {
			caller.label = new GUIContent();
		}
	}

	/// <summary>
	/// Raises the character image init event.
	/// </summary>
	/// <param name="caller">The image that caused the event.</param>
	public void characterImage_Init(iGUIImage caller) {
		if(_Character == null) {
			caller.image = null;
		}
	}
}
