/*
 * Pre-mission dialog screen, run as a singleton. At start it takes the current campaign scenario's
 * dialog tree, loads the background image and sound, and binds up to two distinct speakers to the
 * two portrait items; without a tree it closes itself. After that it shows or hides itself as the
 * game state enters or leaves Dialog, starting ProcessDialog on each entry. On destruction it
 * removes its camera, unsubscribes and sets WaitingToStartGame.
 */
using System;
using System.Collections.Generic;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using UnityEngine;

public partial class iGUICode_Dialog : UnitySingleton<iGUICode_Dialog>
{
  [HideInInspector]
  public iGUI.iGUILabel anyKeyLbl;
  [HideInInspector]
  public iGUI.iGUIImage backgroundImg;
  [HideInInspector]
  public iGUISmart_DialogCharacterItem dialogCharacterItem2;
  [HideInInspector]
  public iGUISmart_DialogCharacterItem dialogCharacterItemPlayer;
  [HideInInspector]
  public iGUISmart_DialogCharacterItem dialogCharacterItem1;
  [HideInInspector]
  public iGUI.iGUIRoot guiRoot;

  public Camera mainCamera;
  public Sound BackgroundSound;

  /// <summary>
  /// Maps a character id to the portrait item showing it; filled in Start.
  /// </summary>
  private Dictionary<string, iGUISmart_DialogCharacterItem> _Characters;
  private List<DialogEntry> _DialogTree;

  private void Start() {
    // The screen starts hidden while a loading screen exists, and a later change to the Dialog
    // state shows it again.
    if (iGUICode_Loading.Instance != null) {
      //disable the GUI overlays when we start loading - hack
      SetEnabled(false);
    }

    // Without a GameManager nothing is set up and the screen is not closed.
    if (UnitySingleton<GameManager>.Instance != null) {
      CampaignScenario cs = UnitySingleton<GameManager>.Instance.CurrentCampaignScenario;
      // A missing or empty tree closes the screen.
      if (cs != null && cs.DialogTree != null && cs.DialogTree.Count > 0) {
        _DialogTree = cs.DialogTree;
        _Characters = new Dictionary<string, iGUISmart_DialogCharacterItem>();
        if (!String.IsNullOrEmpty(cs.DialogBackgroundImage))
          backgroundImg.image = Resources.Load(cs.DialogBackgroundImage) as Texture;
        if (!String.IsNullOrEmpty(cs.DialogBackgroundSound))
          BackgroundSound.SetClip(Resources.Load(cs.DialogBackgroundSound) as AudioClip);

        // Distinct non-empty ids in order of first appearance, e.g. speakers A, B, A give [A, B].
        // The first id takes item 1 and the second takes item 2.
        List<string> characterIds = new List<string>();
        foreach (DialogEntry de in cs.DialogTree) {
          if (!String.IsNullOrEmpty(de.CharacterId) && !characterIds.Contains(de.CharacterId)) {
            characterIds.Add(de.CharacterId);
          }
        }

        if (characterIds.Count > 0) {
          // More than two ids is only logged; speakers after the second get no portrait and no
          // _Characters entry.
          if (characterIds.Count > 2)
            Debug.LogError("Too many characters in dialog: " + characterIds.Count);

          DialogCharacter dialogCharacter1 = UnitySingleton<GameManager>.Instance.GetDialogCharacter(characterIds[0]);
          // A missing character is only logged, and item 1 is still given the null value.
          if (dialogCharacter1 == null)
            Debug.LogError("Unable to find character: " + characterIds[0]);

          dialogCharacterItem1.Character = dialogCharacter1;
          _Characters.Add(characterIds[0], dialogCharacterItem1);

          if (characterIds.Count > 1) {
            // With two speakers the first portrait moves up to make room. With one speaker it sits
            // lower and the second portrait is hidden.
            dialogCharacterItem1.rootPanel.setY(0.08396089f);

            DialogCharacter dialogCharacter2 = UnitySingleton<GameManager>.Instance.GetDialogCharacter(characterIds[1]);
            dialogCharacterItem2.Character = dialogCharacter2;
            _Characters.Add(characterIds[1], dialogCharacterItem2);
          }
          else {
            dialogCharacterItem1.rootPanel.setY(0.2746964f);
            dialogCharacterItem2.SetEnabled(false);
          }
        }
        else {
          // With no speaker ids both portraits are hidden.
          dialogCharacterItem1.SetEnabled(false);
          dialogCharacterItem2.SetEnabled(false);
        }
        // Subscribed only when a dialog exists; OnDestroyDone removes the handler.
        UnitySingleton<GameManager>.Instance.OnGameStateChanged += OnGameStateChanged;
      }
      else {
        Close();
      }
    }
  }

  /// <summary>
  /// Switches this script, the GUI root and the camera together. Enabling also makes guiRoot the
  /// current iGUIRoot.instance and plays the background sound, while disabling stops the sound.
  /// </summary>
  public void SetEnabled(bool enabled) {
    this.enabled = enabled;
    if (guiRoot != null) {
      guiRoot.enabled = enabled;
    }
    if (mainCamera != null) {
      mainCamera.gameObject.active = enabled;
    }
    if (enabled) {
      iGUI.iGUIRoot.instance = guiRoot;
      BackgroundSound.Play();
    }
    else {
      BackgroundSound.Stop();
    }
  }

  /// <summary>
  /// Every state other than Dialog hides the screen. Each entry into Dialog starts a new
  /// ProcessDialog coroutine.
  /// </summary>
  private void OnGameStateChanged(EClientGameState newGameState) {
    switch (newGameState) {
      case EClientGameState.Dialog:
        SetEnabled(true);
        StartCoroutine(ProcessDialog());
        break;
      default:
        SetEnabled(false);
        break;
    }
  }

  /// <summary>
  /// Fades out the GUI and the sound over one second, destroys the root after that second, and
  /// disables this script.
  /// </summary>
  private void Close() {
    anyKeyLbl.setEnabled(false);
    guiRoot.fadeTo(0, 1f);
    guiRoot.destroy(1f);
    BackgroundSound.FadeToVolume(0, 1f);
    enabled = false;
  }

  /// <summary>
  /// Removes the camera, unsubscribes from state changes and moves the game to WaitingToStartGame.
  /// </summary>
  protected override void OnDestroyDone() {
    if (mainCamera != null && mainCamera.gameObject != null) {
      Destroy(mainCamera.gameObject);
    }
    if (UnitySingleton<GameManager>.Instance != null) {
      UnitySingleton<GameManager>.Instance.OnGameStateChanged -= OnGameStateChanged;
      UnitySingleton<GameManager>.Instance.GameState = EClientGameState.WaitingToStartGame;
    }
  }

  public void guiRoot_Init(iGUI.iGUIRoot caller) {
    // The root takes on the script's current enabled state.
    guiRoot.setEnabled(enabled);
  }

  public void anyKeyLbl_Init(iGUI.iGUILabel caller)
  {
    // For example, the localized text for PRESS_ANY_KEY becomes "[ PRESS ANY KEY ]". The label
    // starts hidden.
    caller.label.text = string.Format("[ {0} ]", Language.Get("PRESS_ANY_KEY").ToUpper());
    caller.setEnabled(false);
  }
}
