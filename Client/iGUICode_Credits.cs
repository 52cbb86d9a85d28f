/*
 * Credits screen: it sets the Credits game state when a GameManager exists, plays music, scrolls
 * once the view has fully faded in, and returns to the menu on any key.
 */
using UnityEngine;

public class iGUICode_Credits : MonoBehaviour {

  public float ScrollSpeed = 100;
  public Sound CreditsMusic;
  [HideInInspector]
  public iGUI.iGUIScrollView creditsScrollView;

  private void Start() {
    if (UnitySingleton<GameManager>.Instance != null)
      UnitySingleton<GameManager>.Instance.GameState = EClientGameState.Credits;

    CreditsMusic.Play();
  }
  	
  private void Update () {
    if (creditsScrollView.opacity >= 1)
      creditsScrollView.scrollPosition.y += ScrollSpeed * Time.deltaTime;

    if (Input.anyKeyDown)
      GameManager.ExitToMenu();
	}

  /// <summary>
  /// Starts transparent and fades in over two seconds, which also delays scrolling.
  /// </summary>
  public void creditsScrollView_Init(iGUI.iGUIScrollView caller) {
    caller.setOpacity(0);
    caller.fadeTo(1, 2);
  }
}
