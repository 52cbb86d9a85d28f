/*
 * Grid container that pushes its three state colors and its own overlay rectangle onto every
 * weapon or sensor button it lays out. It turns off their overlay auto-sizing so that the shared
 * rectangle is used.
 */
using iGUI;
using UnityEngine;

public class iGUIUnitEquipmentContainer : iGUIGridContainer2 {

  /// <summary>
  /// Color for intact equipment; the two fields below cover damaged and destroyed equipment.
  /// </summary>
  public Color NormalBackgroundColor = new Color(0.5058824f, 0.7254902f, 0.5686275f);
  public Color DamagedBackgroundColor = Color.yellow;
  public Color DestroyedBackgroundColor = Color.red;

  /// <summary>
  /// Base styling runs first, and these overrides are applied on top of it.
  /// </summary>
  protected override void overrideItemStyle(iGUIElement item) {
    base.overrideItemStyle(item);
    if (item is iGUIButtonWeapon) {
      var weaponButton = item as iGUIButtonWeapon;
      weaponButton.NormalBackgroundColor = NormalBackgroundColor;
      weaponButton.DamagedBackgroundColor = DamagedBackgroundColor;
      weaponButton.DestroyedBackgroundColor = DestroyedBackgroundColor;

      weaponButton.autoSizeOverlay = false;
      weaponButton.overlayRect = overlayRect;
    }
    else if (item is iGUIButtonSensor) {
      var sensorButton = item as iGUIButtonSensor;
      sensorButton.NormalBackgroundColor = NormalBackgroundColor;

      sensorButton.DamagedBackgroundColor = DamagedBackgroundColor;
      sensorButton.DestroyedBackgroundColor = DestroyedBackgroundColor;

      sensorButton.autoSizeOverlay = false;
      sensorButton.overlayRect = overlayRect;
    }
  }

}
