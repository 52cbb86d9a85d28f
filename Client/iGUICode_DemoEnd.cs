/*
 * End-of-demo screen whose buttons open web pages, return to the menu or quit. Exactly one of menu
 * and exit is enabled, chosen by GameManager.IsExiting. The buy button opens its page and then
 * quits, while the other link buttons leave the game running.
 */
using UnityEngine;

public class iGUICode_DemoEnd : MonoBehaviour {
  [HideInInspector]
  public iGUI.iGUIButton buyBtn;
  [HideInInspector]
  public iGUI.iGUIButton menuBtn;
  [HideInInspector]
  public iGUI.iGUIButton exitBtn;
  [HideInInspector]
  public iGUI.iGUIButton webBtn;
  [HideInInspector]
  public iGUI.iGUIButton forumBtn;
  [HideInInspector]
  public iGUI.iGUIButton facebookBtn;
  [HideInInspector]
  public iGUI.iGUIButton twitterBtn;

  /// <summary>
  /// Enabled only when the game is not exiting; exitBtn_Init applies the opposite rule.
  /// </summary>
  public void menuBtn_Init(iGUI.iGUIButton caller) {
    caller.setEnabled(!GameManager.IsExiting);
  }

  public void exitBtn_Init(iGUI.iGUIButton caller) {
    caller.setEnabled(GameManager.IsExiting);
  }

  public void buyBtn_Click(iGUI.iGUIButton caller) {
    Application.OpenURL("http://www.game.example/buy");
    // Quits right after the page is opened.
    Application.Quit();
  }

  public void menuBtn_Click(iGUI.iGUIButton caller) {
    // Loads the Menu scene.
    Application.LoadLevel("Menu");
  }

  public void exitBtn_Click(iGUI.iGUIButton caller) {
    Application.Quit();
  }

  /// <summary>
  /// Opens the page and keeps the game running.
  /// </summary>
  public void webBtn_Click(iGUI.iGUIButton caller) {
    Application.OpenURL("http://www.game.example");
  }

  public void forumBtn_Click(iGUI.iGUIButton caller) {
    Application.OpenURL("http://forum.publisher.example/forum/forumdisplay.php?589");
  }

  public void facebookBtn_Click(iGUI.iGUIButton caller) {
    Application.OpenURL("http://www.facebook.com/ExampleGame");
  }

  public void twitterBtn_Click(iGUI.iGUIButton caller) {
    Application.OpenURL("https://twitter.com/#!/examplegame");
  }
}
