/*
 * A pause menu whose root dialog starts disabled. Enabling the dialog closes any message box and
 * any open drop-down list, pauses the game and blocks game input; disabling it, through the resume
 * button or SetEnabled(false), reverses that. Sub-windows such as the options window report back
 * through OnSubWindowShow and OnSubWindowHide. These track the one active sub-window in
 * ActiveSubMenu, and while it is shown they dim and lock the button strip and drop the dialog's
 * modal flag.
 */
using UnityEngine;
using System.Reflection;
using iGUI;

public class iGUISmartPrefab_QuickMenu : MonoBehaviour 
{
    #region Design-Time Data Members
    
    #pragma warning disable 0169
    
    [HideInInspector]
    public iGUIButton resumeBtn;

    [HideInInspector]
    public iGUIButton saveBtn;

    [HideInInspector]
    public iGUIButton loadBtn;

    [HideInInspector]
    public iGUIButton encyclopediaBtn;
    
    [HideInInspector]
    public iGUIButton optionsBtn;
    
    [HideInInspector]
    public iGUIButton exitToMenuBtn;

    [HideInInspector]
    public iGUIButton exitToWindowsBtn;

    [HideInInspector]
    public iGUIModalDialog rootDialog;

    [HideInInspector]
    public iGUIStyleContainer buttonsContainer;

    #pragma warning restore 0169
    
    #endregion
    
    #region Data Members
    
    /// <summary>
    /// The sub-window currently open from this menu, or null; a new one hides the previous one
    /// before taking its place.
    /// </summary>
    public MenuWindowBase ActiveSubMenu;
    
    #endregion
    
    #region Properties
    
    public bool Enabled
    {
        get
        {
            return rootDialog.enabled;
        }
    }
    
    #endregion
    
    #region Methods
    
    private void Start()
    {
        resumeBtn.label.text = Language.Get("QUICK_MENU_RESUME");
        saveBtn.label.text = Language.Get("QUICK_MENU_SAVE");
        loadBtn.label.text = Language.Get("QUICK_MENU_LOAD");
        encyclopediaBtn.label.text = Language.Get("QUICK_MENU_ENCYCLOPEDIA");
        optionsBtn.label.text = Language.Get("QUICK_MENU_OPTIONS");
        exitToMenuBtn.label.text = Language.Get("QUICK_MENU_EXIT_MENU");
        exitToWindowsBtn.label.text = Language.Get("QUICK_MENU_EXIT_WINDOWS");
        
        buttonsContainer.ignoreDisabledElements = true;

        // Save, load and encyclopedia start disabled, and nothing in this class enables them
        // again.
        saveBtn.setEnabled(false);
        loadBtn.setEnabled(false);
        encyclopediaBtn.setEnabled(false);
    }

    public void SetEnabled(bool enabled)
    {
        rootDialog.setEnabled(enabled);
    }
    
    private void OnSubWindowShow(MenuWindowBase subWindow)
    {
        if (ActiveSubMenu != null)
        {
            ActiveSubMenu.Hide();
        }
        
        ActiveSubMenu = subWindow;
        
        buttonsContainer.passive = true;
        buttonsContainer.opacity = 0.25f;
                
        rootDialog.IsModal = false;
    }
    
    private void OnSubWindowHide(MenuWindowBase subWindow)
    {
        // Only clear the slot if the hiding window is the one stored, so a replaced window that
        // hides late does not drop its successor; the buttons and the modal flag are restored
        // either way.
        if (ActiveSubMenu == subWindow)
        {
            ActiveSubMenu = null;
        }
        
        rootDialog.IsModal = true;
        
        buttonsContainer.passive = false;
        buttonsContainer.opacity = 1.0f;
    }
    
    #endregion
    
    #region Event Handlers
    
    public void rootDialog_Init(iGUIModalDialog caller)
    {
        // Keeps the menu hidden from the start until something enables the dialog.
        caller.enabled = false;
    }
    
    public void rootDialog_Enable(iGUIModalDialog caller)
    {
        iGUISmartPrefab_MessageBox.Close();
        
        GameManager.Instance.PauseGame();
        InputManager.Instance.SetGameInputEnabled(false);
        
        // Reads the drop-down list's non-public static activeDDL field by reflection and closes
        // the list it holds, if there is one.
        FieldInfo field = typeof(iGUIDropDownList).GetField("activeDDL", BindingFlags.Static | BindingFlags.NonPublic);
        var activeDDL = field.GetValue(null) as iGUIDropDownList;
        
        if (activeDDL != null)
        {
            activeDDL.deactivateList();
        }
    }
    
    public void rootDialog_Disable(iGUIModalDialog caller)
    {
        // Undoes rootDialog_Enable in reverse order: game input comes back on first, then the game
        // resumes.
        InputManager.Instance.SetGameInputEnabled(true);
        GameManager.Instance.ResumeGame();
    }
    
    public void resumeBtn_Click(iGUIButton caller)
    {
        rootDialog.setEnabled(false);
    }
    
    public void exitToMenuBtn_Click(iGUIButton caller)
    {
        GameManager.ExitToMenu();
    }
    
    public void exitToWindowsBtn_Click(iGUIButton caller)
    {
        GameManager.ExitToDesktop();
    }
    
    public void optionsBtn_Click(iGUIButton caller)
    {
        // Each click creates a fresh options window under the dialog and subscribes to its show
        // and hide callbacks before calling Show.
        var optionsWindow = rootDialog.addSmartObject("OptionsWindow").GetComponent<iGUISmartPrefab_OptionsWindow>();
        optionsWindow.OnShowCallback += OnSubWindowShow;
        optionsWindow.OnHideCallback += OnSubWindowHide;
        
        optionsWindow.Show();
    }
    
    #endregion
}
