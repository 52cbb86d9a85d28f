/*
 * Runs the intro splash. Once the GUI container and the options are ready, it fades the splash in
 * and then loads the Menu scene additively in the background. After the splash has been fully
 * visible for ShowTime seconds and the menu exists, it fades out. A key press or a finished
 * fade-out calls Close, which destroys the splash and calls the menu's Init.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;

// Put me on the root container to do custom logic
public class iGUICode_Start : MonoBehaviour {

    #region [PROPERTIES]

    [HideInInspector]
    public iGUIContainer rootContainer;
    [HideInInspector]
    public iGUIRoot guiRoot;

    /// <summary>
    /// All three times are in seconds.
    /// </summary>
    public float ShowTime = 3f;
    public float FadeInTime = 1f;
    public float FadeOutTime = 1f;
    
    #endregion

    #region [FIELDS]
    
    public GameObject GUICam;

    /// <summary>
    /// Counts up only while the splash is fully opaque.
    /// </summary>
    private float _Timer;
    /// <summary>
    /// These flags make sure the menu load and the fade-out each start only once.
    /// </summary>
    private bool _MenuLoading;
    private bool _FadingOut;

    #endregion

    #region [SINGLETON]

    public static iGUICode_Start Instance { get; private set; }
    
    private void Awake() {
        // First we check if there are any other instances conflicting
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        Screen.showCursor = false;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
    
    #endregion

	#region [METHODS]

    private void Update() {

        if (rootContainer == null)
        {
            return;
        }

        // Nothing starts until OptionsManager has finished initializing.
        if (OptionsManager.Instance.IsInitialized == false)
        {
            return;
        }

        if (_MenuLoading == false)
        {
            _MenuLoading = true;
            StartCoroutine(LoadMenu());
        }

        // This may call Close on every frame a key is held; Close returns early until the menu
        // exists.
        if (Input.anyKey)
        {
            Close();
        }

        if (rootContainer.opacity == 1f)
        {
            _Timer += Time.deltaTime;

            if (_Timer >= ShowTime && iGUICode_Menu.Instance != null && _FadingOut == false)
            {
                _FadingOut = true;

                // Any running iTween, such as the fade-in, is removed so the fade-out is the only
                // tween acting on the container.
                var tween = rootContainer.GetComponent<iTween>();

                if (tween != null)
                {
                    Destroy(tween);
                }

                rootContainer.fadeTo(0f, FadeOutTime);
            }
        }

        // With the defaults, the splash closes about 4 seconds after it first becomes fully
        // opaque: 3 seconds shown plus a 1-second fade.
        if (_Timer >= ShowTime && rootContainer.opacity == 0f)
        {
            Close();
        }
    }

    private IEnumerator LoadMenu()
    {
        rootContainer.opacity = 0f;
        rootContainer.enabled = true;
        rootContainer.fadeTo(1f, 1f, FadeInTime);

        // The scene load starts only after the fade-in has raised the opacity above zero.
        while (rootContainer.opacity == 0f)
        {
            yield return null;
        }

        Application.backgroundLoadingPriority = ThreadPriority.High;

        // Prepare menu scene
        Application.LoadLevelAdditiveAsync("Menu");
    }

    private void Close()
    {
        // Prevent closing if the menu isn't initialized
        if(iGUICode_Menu.Instance == null || iGUISmartPrefab_MessageBox.IsShowing)
        {
            return;
        }

        Destroy(GUICam);
        Destroy(gameObject);

        iGUICode_Menu.Instance.Init();
    }

	#endregion
}
