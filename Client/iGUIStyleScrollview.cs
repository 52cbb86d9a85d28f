/*
 * Scroll view that can force one shared style, font scale, background color and its own label
 * image onto every button, label, toggle button and panel it holds. Items are restyled after
 * initialization and on each style refresh, while a rect refresh only re-applies the font scale to
 * the shared style. Each item gets its own copy of that style, so later edits to itemsStyle reach
 * the items only on the next restyle.
 */
using UnityEngine;
using iGUI;

public class iGUIStyleScrollview : iGUIScrollViewAutoSize {

  //Items
  public bool overrideItemsStyle = false;
  public float dynamicFontSize;
  //Items Style
  public GUIStyle itemsStyle;
  public Color itemsColor = Color.white;
  /// <summary>
  /// Height source for the shared font size, which setDynamicFontSize multiplies by the scale.
  /// </summary>
  private Vector2 actualItemsSize = new Vector2(0, 0);
  /// <summary>
  /// Re-applies the stored font scale to itemsStyle after the base rect update; the items
  /// themselves are not restyled here.
  /// </summary>
  public override void refreshRect() {
    base.refreshRect();
    setDynamicFontSize(dynamicFontSize);

  }

  public override void refreshStyle() {
    base.refreshStyle();
    refreshItemsStyle();
  }

  /// <summary>
  /// Items exist only once base initialization is done, so restyling has to follow it.
  /// </summary>
  protected internal override void initItems() {
    base.initItems();
    refreshItemsStyle();
  }

  /// <summary>
  /// Does nothing unless overrideItemsStyle is set, and null slots are skipped. Button, label and
  /// toggle button are exclusive branches, but the panel test stands alone, so an item of both
  /// kinds would be restyled twice.
  /// </summary>
  private void refreshItemsStyle() {
    if (overrideItemsStyle) {
      for (int i = 0; i < itemCount; i++) {
        if (items[i] != null) {
          if (items[i] is iGUIButton) {
            iGUIButton iB = items[i] as iGUIButton;
            // A fresh copy per item stops items from sharing one mutable style. refreshStyle runs
            // before the font size so that the size lands on the item's own copy.
            iB.style = new GUIStyle(itemsStyle);
            iB.refreshStyle();
            iB.setDynamicFontSize(dynamicFontSize);
            // The view's label image is copied only when it is non-null; otherwise items keep
            // their own image.
            if (label.image != null) {
              iB.label.image = label.image;
            }
          } else if (items[i] is iGUILabel) {
            iGUILabel iL = items[i] as iGUILabel;
            iL.style = new GUIStyle(itemsStyle);
            iL.refreshStyle();
            iL.setDynamicFontSize(dynamicFontSize);
            if (label.image != null) {
              iL.label.image = label.image;
            }
          } else if (items[i] is iGUIToggleButton) {
            iGUIToggleButton iTB = items[i] as iGUIToggleButton;
            iTB.style = new GUIStyle(itemsStyle);
            iTB.refreshStyle();
            iTB.setDynamicFontSize(dynamicFontSize);
            if (label.image != null) {
              iTB.label.image = label.image;
            }
          }
          if (items[i] is iGUIPanel) {
            iGUIPanel iP = items[i] as iGUIPanel;
            iP.style = new GUIStyle(itemsStyle);
            iP.refreshStyle();
            iP.setDynamicFontSize(dynamicFontSize);
            if (label.image != null) {
              iP.label.image = label.image;
            }
          }
          // The background color goes to every non-null item, including types outside the branches
          // above.
          items[i].backgroundColor = itemsColor;
        }
      }
    }
  }

  /// <summary>
  /// With dynamic resizing, font size = round(actualItemsSize.y × scale), e.g. 30 × 0.5 = 15. On a
  /// touch device without it, 0 selects the style's default size. In any other case the size is
  /// left as is.
  /// </summary>
  public void setDynamicFontSize(float fontSize) {
    dynamicFontSize = fontSize;
    if (iGUIRoot.instance.dynamicFontResizing) {
      itemsStyle.fontSize = Mathf.RoundToInt(actualItemsSize.y * fontSize);
    } else if (iGUIRoot.isTouchDevice) {
      itemsStyle.fontSize = 0;
    }
  }

  /// <summary>
  /// Replaces the shared style with a copy of the named skin style and pushes it to the items at
  /// once.
  /// </summary>
  public void setItemsStyle(string styleName) {
    itemsStyle = iGUIElement.getCopyStyle(styleName);
    refreshItemsStyle();
  }
}
