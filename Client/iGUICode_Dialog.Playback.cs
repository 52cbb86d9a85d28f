using System.Collections;
using RALRENOR.NavalWar.NWComms.NonCommEntities;
using UnityEngine;

public partial class iGUICode_Dialog : UnitySingleton<iGUICode_Dialog>
{
  /// <summary>
  /// Plays the dialog tree entry by entry: the speaking character's portrait is lit and the others
  /// dimmed, and the text is typed out in it (a key press shows an entry at once). Entries of the
  /// player, or of a speaker without a portrait, go to the player's item. At the end the any-key
  /// label shows, and a key press closes the screen.
  /// </summary>
  private IEnumerator ProcessDialog() {
    foreach (DialogEntry entry in _DialogTree) {
      iGUISmart_DialogCharacterItem speaker = dialogCharacterItemPlayer;
      if (!string.IsNullOrEmpty(entry.CharacterId) && _Characters.ContainsKey(entry.CharacterId)) {
        speaker = _Characters[entry.CharacterId];
      }

      foreach (iGUISmart_DialogCharacterItem item in new[] { dialogCharacterItem1, dialogCharacterItem2, dialogCharacterItemPlayer }) {
        item.SetPassive(item != speaker);
      }

      yield return StartCoroutine(speaker.ShowDialog(entry.Text.GetLocalized()));
      // The key that skipped this entry must not skip the next one too.
      yield return null;
    }

    anyKeyLbl.setEnabled(true);
    while (!Input.anyKeyDown) {
      yield return null;
    }
    Close();
  }
}
