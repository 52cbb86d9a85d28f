/*
 * Shows unit order and unit messages as clickable buttons in a list that fades out after a delay.
 * AddMessage replaces an earlier message with the same sender, type and header, adds a button
 * styled by type, and restarts the fade. Hovering restores full opacity, and leaving restarts the
 * delayed fade.
 */
using iGUI;
using System.Linq;
using UnityEngine;
using System;

public class iGUIUnitMessageListBox : iGUIListBox {

  public int NumberOfMessagesToShow = 2;
  public float MessageDynamicFontSize = 0.7f;
  public float MessageDisplayTime = 5f;
  public float MessageFlyInAnimTime = 0.5f;
  public float MessageFadeTime = 1f;
  public GUIStyle OrderGivenMessageStyle;
  public GUIStyle OrderFailedMessageStyle;
  public GUIStyle UnitMessageStyle;

  /// <summary>
  /// Starts empty and invisible; the hover callbacks are attached once, here.
  /// </summary>
  private void Start() {
    removeAll();
    setOpacity(0);
    mouseOverCallback += MouseOver;
    mouseOutCallback += MouseOut;
  }

  public void AddMessage(Message msg) {
    // Every other message type is ignored.
    if (msg.Type != MessageType.UnitOrderGiven && msg.Type != MessageType.UnitOrderFailed && msg.Type != MessageType.UnitMessage) {
      return;
    }

    // Only items holding a Message in userData are matched, and only the first match is removed
    // per call.
    var oldMessage = items
      .Select(element => new {element = element, oldMsg = element.userData as Message})
      .Where(a => a.oldMsg != null)
      .Where(a => a.oldMsg.From == msg.From && a.oldMsg.Type == msg.Type && a.oldMsg.Header == msg.Header)
      .Select(a => a.element)
      .FirstOrDefault();

    if (oldMessage != null) {
      removeElement(oldMessage);
    }

    // Button height is a fraction of the list, e.g. NumberOfMessagesToShow 2 gives each button
    // half the height.
    var newOrderGivenButton = addElement<iGUIButton>(new Rect(0, 0, 1, 1f/NumberOfMessagesToShow));
    // The body becomes the button's tooltip.
    newOrderGivenButton.label = new GUIContent(msg.Header, msg.Icon, msg.Body);
    newOrderGivenButton.setDynamicFontSize(MessageDynamicFontSize);
    newOrderGivenButton.userData = msg;
    // A click calls the message's GoTo through OnMessageLabelClicked.
    newOrderGivenButton.clickCallback = OnMessageLabelClicked;
    switch (msg.Type) {
      case MessageType.UnitOrderGiven:
        newOrderGivenButton.style = OrderGivenMessageStyle;
        break;
      case MessageType.UnitOrderFailed:
        newOrderGivenButton.style = OrderFailedMessageStyle;
        break;
      case MessageType.UnitMessage:
        newOrderGivenButton.style = UnitMessageStyle;
        break;
    }

    // The list appears at full opacity at once. If the mouse is not over it, it scrolls to the top
    // and fades after MessageDisplayTime; while hovered it stays visible and its scroll position
    // is kept.
    StopFading();
    setOpacity(1);
    if (!isMouseOver) {
      scrollPosition.y = 0;
      StartFading(MessageDisplayTime, 0);
    }
  }

  /// <summary>
  /// Removes the opacity animation component and stops every iTween on this object.
  /// </summary>
  private void StopFading() {
    if (GetComponent<iGUIOpacityAnimation>() != null) {
      Destroy(GetComponent<iGUIOpacityAnimation>());
    }
    iTween.Stop(gameObject);
  }

  private void StartFading(float delay, float toOpacity) {
    StopFading();
    var opacityAnimation = gameObject.AddComponent<iGUIOpacityAnimation>();
    opacityAnimation.delay = delay;
    // Fade time scales with the distance from the current opacity to the target, e.g. 0.4 × 1 s = 0.4 s, so a partial fade runs at
    // the same rate as a full one.
    opacityAnimation.time = MessageFadeTime * Mathf.Abs(toOpacity - this.opacity);
    opacityAnimation.targets = new [] { this };
    opacityAnimation.from = opacity;
    opacityAnimation.to = toOpacity;
    opacityAnimation.startActRoutine(this);
  }

  private void OnMessageLabelClicked(iGUIElement caller) {
    var msg = caller.userData as Message;
    if (msg != null) {
      msg.GoTo();
    }
  }

  private void MouseOver(iGUIElement caller) {
    StartFading(0, 1);
  }

  private void MouseOut(iGUIElement caller) {
    StartFading(MessageDisplayTime, 0);
  }
}
