/*
 * Container that draws one box behind its items, using its label and a copied panel style, and
 * adds no other behavior.
 */
using iGUI;
using UnityEngine;

public class iGUIMyContainer : iGUICustomContainer
{
  public GUIStyle style;

  public override void onCreate() {
    base.onCreate();
    style = getCopyStyle("panel", "window");
  }

  protected override void beforeInitItems() {}

  protected override void afterInitItems() {}

  protected override void beforeDrawItems() {
    GUI.Box(rect, label, style);
  }

  protected override void afterDrawItems() {}
}
