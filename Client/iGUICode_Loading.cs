/*
 * Runs the loading screen. A single instance sets the game state, raises background loading
 * priority and then either loads the menu or, when a scenario is set, loads the News, optional
 * Dialog and Game scenes additively. Each additive load is polled once per frame until that
 * scene's GUI root exists. When the game UI is ready, the loading GUI fades out and is destroyed,
 * and OnDestroy moves the game state on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.NonCommEntities;

public partial class iGUICode_Loading : MonoBehaviour
{
    public static iGUICode_Loading Instance { get; private set; }

    [HideInInspector()] public iGUILoadingIndicator loadingIndicator;
    [HideInInspector()] public iGUIRoot rootGUI;
    public Camera mainCamera;

    private void Awake()
    {
        // The first instance becomes Instance. Any later copy destroys its own game object and
        // returns before doing anything else.
        if (Instance == null)
            Instance = this;
        else
        {
            DestroyObject(gameObject);
            return;
        }
    }

    private IEnumerator Start()
    {
        GameManager gm = UnitySingleton<GameManager>.Instance; // at this point, the gamemanager is null ; for single player maps. Its ok tho, the getter will still "create" the GameManager instance.
        if (gm != null)
        {
            gm.GameState = EClientGameState.GameLoading;
        }

        // High priority lasts only while this coroutine runs and is set back to Low at the end, on
        // both the scenario and menu paths.
        Application.backgroundLoadingPriority = ThreadPriority.High;

        if (gm != null && gm.CurrentScenario != null)
        {
            // Special check for campaign missions...
            CampaignScenario currentCampaignScenario = UnitySingleton<GameManager>.Instance.CurrentCampaignScenario;
            if (currentCampaignScenario != null)
            {
                // For whatever reason, we didn't get a NewsArticle stuck into this CampaignScenario...
                if (currentCampaignScenario.News.Date == null)
                {
                    // So we fake one with the starttime of the scenario
                    RALRENOR.NavalWar.NWComms.Entities.GameScenario scenario =
                        UnitySingleton<GameManager>.Instance.GetScenario(currentCampaignScenario.ScenarioId);
                    if (scenario != null)
                    {
                        // Fills a missing news date with the scenario start time. If the scenario
                        // id is not found, the date stays null.
                        currentCampaignScenario.News.Date = scenario.StartDateTime;
                    }
                }

                iGUICode_News.News = currentCampaignScenario.News;
                Application.LoadLevelAdditiveAsync("News");
                // Yields one frame per pass and leaves only once the News singleton and its
                // guiRoot both exist.
                while (UnitySingleton<iGUICode_News>.Instance == null || UnitySingleton<iGUICode_News>.Instance.guiRoot == null)
                {
                    yield return null;
                }

                // Load Dialog without actually showing it
                if (UnitySingleton<GameManager>.Instance.CurrentCampaignScenario.DialogTree != null &&
                        UnitySingleton<GameManager>.Instance.CurrentCampaignScenario.DialogTree.Count > 0)
                {
                    // Dialog is loaded only when the campaign dialog tree has at least one entry.
                    Application.LoadLevelAdditiveAsync("Dialog");
                    while (UnitySingleton<iGUICode_Dialog>.Instance == null || UnitySingleton<iGUICode_Dialog>.Instance.guiRoot == null)
                    {
                        yield return null;
                    }
                }
            }

            // Reached for every set scenario, campaign or not, so Game always loads after any News
            // and Dialog scenes.
            Application.LoadLevelAdditiveAsync("Game");
            while (iGUICode_Game.Instance == null || iGUICode_Game.Instance.gameUIRoot == null)
            {
                yield return null;
            }

            ConnectLan script = iGUICode_Game.Instance.gameObject.GetComponent<ConnectLan>(); // remove connectlan script (used for auto-lan playing)
            if (script != null)
                Destroy(script);

            loadingIndicator.setEnabled(false);

            // Fades over 2 seconds and destroys after 2 seconds, so the screen is gone once the
            // fade completes.
            rootGUI.fadeTo(0f, 2f);
            rootGUI.destroy(2f);
        }
        else
            Application.LoadLevelAsync("Menu");

        Application.backgroundLoadingPriority = ThreadPriority.Low;
    }

    /// <summary>
    /// Also runs for a duplicate destroyed in Awake, so that copy's camera is removed and the state
    /// may change too.
    /// </summary>
    private void OnDestroy()
    {
        // The camera is deactivated before it is destroyed.
        if (mainCamera != null && mainCamera.gameObject != null)
        {
            mainCamera.gameObject.active = false;
            DestroyObject(mainCamera.gameObject);
        }

        if (UnitySingleton<GameManager>.Instance != null)
        {
            // A campaign leads to ReadingNewspaper. Otherwise, a loaded game UI leads to
            // WaitingToStartGame, and if neither holds the state is left unchanged.
            if (UnitySingleton<GameManager>.Instance.CurrentCampaignScenario != null)
            {
                UnitySingleton<GameManager>.Instance.GameState = EClientGameState.ReadingNewspaper;
            }
            else if(iGUICode_Game.Instance != null)
            {
                UnitySingleton<GameManager>.Instance.GameState = EClientGameState.WaitingToStartGame;
            }
        }
    }
}
