/*
 * Toggle button drawn with GUI.Toggle that reports changes through a ValueChange event and an
 * optional callback, draws an optional overlay texture on top, and can pulse its label opacity.
 * refreshRect sizes the font and places the overlay on each layout pass, and customDraw reads the
 * click and draws. The pulse methods drive labelColor alpha through an iTween value tween, which a
 * coroutine can stop after a timeout.
 */
using UnityEngine;
using System.Collections;
using iGUI;
using System.Collections.Generic;
using System.Linq;

public class iGUIToggleButton : iGUICustomElement {

  /// <summary>
  /// Code-only callback, not serialized, invoked after ValueChange when a click changes the value.
  /// </summary>
  [System.NonSerialized]
  [HideInInspector]
  public iGUIEventCallback valueChangeCallback;

  //States
  public bool value = false;
  /// <summary>
  /// When set, clicks still draw but never change value; setValue still does.
  /// </summary>
  public bool readOnly = false;

  //Rect
  public float dynamicFontSize;

  //Style
  public GUIStyle style;
  //Overlay
  public bool showOverlay = false;
  public Texture overlayTex;
  public ScaleMode overlayScaleMode = ScaleMode.StretchToFill;

  public iGUIAction[] onValueChange = new iGUIAction[0];

  public bool autoSizeOverlay = true;
  /// <summary>
  /// Used only when autoSizeOverlay is off. Width and height are derived from the button size,
  /// while x and y are applied to the space left over beside the overlay (button size minus overlay
  /// size).
  /// </summary>
  public Rect overlayRect = new Rect(0, 0, 1, 1); //start position and size percentage from iGUIElement start position
  /// <summary>
  /// Overlay rectangle in screen coordinates, rebuilt by refreshRect and drawn by customDraw.
  /// </summary>
  private Rect _overlayRect = new Rect(0, 0, 0, 0);

  public override List<string> getEventNames() {
    base.getEventNames();
    eventNames.Add("ValueChange");
    return eventNames;
  }

  /// <summary>
  /// Does not call the base method. Only a positive fixedHeight in the style changes the element,
  /// by forcing its height.
  /// </summary>
  public override void refreshStyle() {
    if (style != null)
      if (style.fixedHeight > 0)
        positionAndSize.height = style.fixedHeight;
  }

  public override void refreshRect() {
    base.refreshRect();
    setDynamicFontSize(dynamicFontSize);
    if (autoSizeOverlay)
      _overlayRect = rect;
    else {
      // Size is computed first because the position depends on the leftover space, which is rect
      // size minus overlay size.
      _overlayRect.width = (float)inputValueToRectValue(rect.width, overlayRect.width);
      _overlayRect.height = (float)inputValueToRectValue(rect.height, overlayRect.height);
      _overlayRect.x = rect.x + inputValueToRectValue(rect.width - _overlayRect.width, overlayRect.x);
      _overlayRect.y = rect.y + inputValueToRectValue(rect.height - _overlayRect.height, overlayRect.y);
    }
  }

  public override void onCreate() {
    base.onCreate();
    style = getCopyStyle("toggleButton", "toggle");
  }

  public void setStyle(string styleName) {
    style = getCopyStyle(styleName);
  }

  protected override void afterInit() {
    // Binds the onValueChange actions once the element is initialized.
    initActions(onValueChange);
  }

  /// <summary>
  /// The event type is saved before the toggle can consume it. If the toggle used the event while a
  /// sibling on a higher layer is under the mouse, the type is restored and drawing stops, so the
  /// click passes to that sibling and the overlay is skipped for this pass.
  /// </summary>
  protected override void customDraw() {
    EventType eventType = Event.current.type;
    bool newValue = GUI.Toggle(rect, value, label, style);
    if (container != null && eventType != EventType.Used && Event.current.type == EventType.Used) {
      if (container.items.Any(child => child != this && child.layer > layer && child.isMouseOver)) {
        //don't process
        Event.current.type = eventType;
        return;
      }
    }
    // Value is stored first, then the event fires, then the callback runs, so both see the new
    // value.
    if (newValue != value && !readOnly) {
      value = newValue;
      triggerEvent("ValueChange");
      if (valueChangeCallback != null)
        valueChangeCallback(this);
    }
    if (showOverlay && overlayTex != null) {
      Color _oldColor = GUI.color;
      // The overlay is drawn untinted, and the previous GUI color is restored for the drawing that
      // follows.
      GUI.color = Color.white;
      GUI.DrawTexture(_overlayRect, overlayTex, overlayScaleMode);
      GUI.color = _oldColor;
    }
  }

  /// <summary>
  /// Fires ValueChange only when the value differs. It ignores readOnly and does not invoke
  /// valueChangeCallback.
  /// </summary>
  public void setValue(bool value) {
    if (value != this.value) {
      this.value = value;
      triggerEvent("ValueChange");
    }
  }

  /// <summary>
  /// For example, a rect height of 40 and a scale of 0.5 give font size 20. The style must be
  /// non-null.
  /// </summary>
  public void setDynamicFontSize(float fontSize) {
    dynamicFontSize = fontSize;
    if (iGUIRoot.instance.dynamicFontResizing)
      style.fontSize = Mathf.RoundToInt(rect.height * fontSize);
    else if (iGUIRoot.isTouchDevice)
      style.fontSize = 0;
  }

  /// <summary>
  /// Pulses for timeout seconds; a new call cancels the timed stop left by an earlier call.
  /// </summary>
  public void startPulse(float timeout) {
    startPulse();
    StartCoroutine("pulse", timeout);
  }

  /// <summary>
  /// Fades label alpha from 1 to 0.2 over one second and back, repeating, ignoring time scale. Any
  /// earlier pulse is stopped first.
  /// </summary>
  public void startPulse() {
    stopPulse();
    Hashtable _args = new Hashtable();
    _args.Add("time", 1f);
    _args.Add("ignoretimescale", true);
    _args.Add("from", 1f);
    _args.Add("to", 0.2f);
    _args.Add("easetype", iTween.EaseType.easeInSine);
    _args.Add("looptype", iTween.LoopType.pingPong);
    _args.Add("onUpdate", "setLabelOpacity");
    iTween.ValueTo(this.gameObject, _args);
  }

  /// <summary>
  /// Stops the value tween and any pending timed stop, then resets alpha to 1.
  /// </summary>
  public void stopPulse() {
    iTween.Stop(this.gameObject, "value");
    StopCoroutine("pulse");
    setLabelOpacity(1);
  }

  IEnumerator pulse(float timeout) {
    yield return new WaitForSeconds(timeout);
    stopPulse();
  }

  /// <summary>
  /// Called by iTween on each update with the tweened value.
  /// </summary>
  public void setLabelOpacity(float opacity) {
    labelColor.a = opacity;
  }
}
