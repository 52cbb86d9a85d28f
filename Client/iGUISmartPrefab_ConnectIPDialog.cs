/*
 * Modal dialog that asks for a host and port and passes them to NetworkManager.Connect. Pressing
 * Enter in either field acts like the connect button. A successful connect raises OnConnected, and
 * a failed one shows a message box. Clicking the background or the close button only hides the
 * dialog.
 */
using UnityEngine;
using iGUI;

public class iGUISmartPrefab_ConnectIPDialog : MonoBehaviour
{
    [HideInInspector]
    public iGUIModalDialog connectIPBackground;
    [HideInInspector]
    public iGUITextfield connectIPHostTxtField;
    [HideInInspector]
    public iGUINumberField connectIPPortNumberField;
    [HideInInspector]
    public iGUIButton connectIPBtn;
    [HideInInspector]
    public iGUIButton closeBtn;

    public delegate void ConnectedEventHandler();

    /// <summary>
    /// Raised only after Connect returns true. The null check covers the case where nobody has
    /// subscribed.
    /// </summary>
    public event ConnectedEventHandler OnConnected;

    public void connectIPBackground_Click(iGUIModalDialog caller)
    {
        caller.setEnabled(false);
    }

    public void connectIPBackground_Enable(iGUIModalDialog caller)
    {
        connectIPHostTxtField.focus();
    }

    public void connectIPBtn_Click(iGUIButton caller)
    {
        // The dialog is hidden before the attempt, so it is closed on both success and failure.
        connectIPBackground.setEnabled(false);

        // Casting the number field to int drops any fraction, so 8080.9 connects to 8080.
        if (UnitySingleton<NetworkManager>.Instance.Connect(connectIPHostTxtField.value, (int)(connectIPPortNumberField.value)))
        {
            if (OnConnected != null)
            {
                OnConnected();
            }
        }
        else
        {
            iGUISmartPrefab_MessageBox.Create("Connect Failed", "Failed to connect to host");
        }
    }

    public void connectIPHostTxtField_Init(iGUITextfield caller)
    {
        caller.focus();
    }

    public void connectIPHostTxtField_EnterKey(iGUITextfield caller)
    {
        connectIPBtn_Click(connectIPBtn);
    }

    public void connectIPPortNumberField_EnterKey(iGUINumberField caller)
    {
        connectIPBtn_Click(connectIPBtn);
    }

    public void closeBtn_Click(iGUIButton caller)
    {
        connectIPBackground.setEnabled(false);
    }
}
