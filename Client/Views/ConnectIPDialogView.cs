/*
 * Builds the "ConnectIPDialog" smart object (iGUISmartPrefab_ConnectIPDialog): a modal layer over
 * the whole screen holding the host and port fields and the connect and close buttons.
 */
using UnityEngine;
using iGUI;

public static class ConnectIPDialogView
{
    public static void Build(iGUIContainer parent)
    {
        iGUIModalDialog background = parent.addElement<iGUIModalDialog>(new Rect(0, 0, 1, 1));
        background.variableName = "connectIPBackground";
        ViewHelper.Add<iGUITextfield>(background, "connectIPHostTxtField", 440, 330, 400, 30, "Host");
        iGUINumberField port = ViewHelper.Add<iGUINumberField>(background, "connectIPPortNumberField", 440, 370, 400, 30, "Port");
        port.allowDecimals = false;
        port.format = "0";
        port.minValue = 0;
        port.maxValue = 65535;
        port.value = 2055;
        ViewHelper.Add<iGUIButton>(background, "connectIPBtn", 440, 420, 190, 36, "Connect");
        ViewHelper.Add<iGUIButton>(background, "closeBtn", 650, 420, 190, 36, Language.Get("UI_GENERIC_CLOSE"));
    }
}
