/*
 * Base of the menu's smart-object windows. iGUI injects rootWindow, closeBtn and closeXBtn by
 * variable name. Show enables the window, runs OnShow and raises OnShowCallback; Hide and Close
 * disable it, raise OnHideCallback and run OnHide. The first Show localizes the labels before
 * OnShow runs; Start keeps a window that nobody has shown yet hidden.
 */
using UnityEngine;
using iGUI;

public class MenuWindowBase : MonoBehaviour
{
    public delegate void WindowEventHandler(MenuWindowBase window);

    /// <summary>
    /// Raised after the window is shown and OnShow has run.
    /// </summary>
    public event WindowEventHandler OnShowCallback;
    /// <summary>
    /// Raised once the window is hidden, before OnHide runs, so a window that OnHide shows
    /// (the lobby's caller) is announced after this one.
    /// </summary>
    public event WindowEventHandler OnHideCallback;

    [HideInInspector]
    public iGUIWindow rootWindow;
    [HideInInspector]
    public iGUIButton closeBtn;
    [HideInInspector]
    public iGUIButton closeXBtn;

    public bool IsShowing { get; private set; }

    private bool _localized;

    protected virtual void Start()
    {
        if (!IsShowing)
        {
            rootWindow.setEnabled(false);
        }
    }

    /// <summary>
    /// Does nothing when the window is already showing.
    /// </summary>
    public void Show()
    {
        if (IsShowing)
            return;

        IsShowing = true;
        rootWindow.setEnabled(true);
        if (!_localized)
            GetLocalizedData();
        _localized = true;
        OnShow();
        if (OnShowCallback != null)
            OnShowCallback(this);
    }

    /// <summary>
    /// Does nothing when the window is not showing.
    /// </summary>
    public void Hide()
    {
        if (!IsShowing)
            return;

        IsShowing = false;
        rootWindow.setEnabled(false);
        if (OnHideCallback != null)
            OnHideCallback(this);
        OnHide();
    }

    /// <summary>
    /// Closing is hiding; a window that must go away for good destroys itself in OnHide.
    /// </summary>
    public void Close()
    {
        Hide();
    }

    protected virtual void OnShow()
    {
    }

    protected virtual void OnHide()
    {
    }

    /// <summary>
    /// Sets the texts of the window's labels from the language table.
    /// </summary>
    protected virtual void GetLocalizedData()
    {
    }

    #region EVENT HANDLERS
    public virtual void closeBtn_Click(iGUIButton caller)
    {
        Close();
    }

    public virtual void closeXBtn_Click(iGUIButton caller)
    {
        Close();
    }
    #endregion
}
