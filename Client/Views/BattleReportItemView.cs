/*
 * Builds the asset "SmartObjects/BattleReportItemPrefab": one battle report of the game log, which
 * iGUICode_Game.addNewBattleReports instantiates into the log's scroll view and wires by hand. Its
 * top object holds the panel (rootPanel) and the iGUISmartObject naming the code type
 * (iGUISmartPrefab_BattleReportItem), whose component the game adds itself. In a row: the time,
 * the attacker, the weapon, the event with its damage, the defender and its health; then either
 * the destroyed icon or the damaged components (weapon, sensor, hangar, fire).
 */
using UnityEngine;
using iGUI;

public static class BattleReportItemView
{
    public static Object Build()
    {
        GameObject item = new GameObject("BattleReportItemPrefab");
        iGUIPanel panel = item.AddComponent<iGUIPanel>();
        panel.positionAndSize = new Rect(0, 0, 1, 48);
        panel.variableName = "rootPanel";
        panel.onCreate();
        ViewHelper.Add<iGUILabel>(panel, "timeLbl", 4, 4, 50, 40);
        ViewHelper.Add<iGUIImage>(panel, "attackerImg", 58, 4, 60, 40);
        ViewHelper.Add<iGUIImage>(panel, "weaponImg", 122, 4, 40, 40);
        ViewHelper.Add<iGUILabel>(panel, "eventLbl", 166, 4, 70, 40);
        ViewHelper.Add<iGUIImage>(panel, "defenderImg", 240, 4, 60, 40);
        ViewHelper.Add<iGUILabel>(panel, "healthLbl", 304, 4, 50, 40);

        iGUIContainer destroyed = ViewHelper.Add<iGUIContainer>(panel, "destroyedIconContainer", 358, 4, 88, 40);
        destroyed.enabled = false;
        ViewHelper.Add<iGUILabel>(destroyed, "destroyedIconLbl", 0, 0, 40, 40);
        iGUIContainer damaged = ViewHelper.Add<iGUIContainer>(panel, "damagedComponentsContainer", 358, 4, 88, 40);
        damaged.enabled = false;
        string[] components = { "damagedWeaponLbl", "damagedSensorLbl", "damagedHangarLbl", "damagedFireLbl" };
        for (int i = 0; i < components.Length; i++)
        {
            ViewHelper.Add<iGUILabel>(damaged, components[i], i * 22, 0, 20, 40);
        }

        iGUISmartObject smartObject = item.AddComponent<iGUISmartObject>();
        smartObject.codeTypeName = typeof(iGUISmartPrefab_BattleReportItem).FullName;
        panel._setSmartObject(smartObject);
        return item;
    }
}
