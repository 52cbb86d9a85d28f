/*
 * Shows a list of recent game events. It subscribes to the message manager's game event message on
 * Start and unsubscribes when destroyed. Each accepted message becomes a horizontal row holding an
 * icon button and a text button. A message similar to one already shown replaces that row and
 * keeps its number, and the oldest rows are dropped to stay within MaxNrOfShownEvents. Rows slide
 * in, lose their text after four seconds and vanish after fifteen, and clicking either button, or
 * calling GoToLastEvent, jumps to the event through the stored message.
 */
using System;
using System.Linq;

using UnityEngine;

using iGUI;

public class iGUIEventTicker : iGUICustomContainer
{
    /// <summary>
    /// Number given to the next new row; refreshRect resets it to zero whenever the ticker is
    /// empty, so numbering starts over.
    /// </summary>
    private int itemCounter;

    /// <summary>
    /// Zero or less turns off the row limit in Add.
    /// </summary>
    public int MaxNrOfShownEvents = 6;

    public GUIStyle EventIconStyle;

    public GUIStyle EventTextStyle;

    /// <summary>
    /// One icon per event kind; GetEventIcon and GetEventIconColor read the image and color from
    /// these, and any message type they don't list falls back to GenericEvent.
    /// </summary>
    public EventIcon NewDetection;
    public EventIcon NewGroupDetection;
    public EventIcon IncomingMissile;
    public EventIcon UnitDamaged;
    public EventIcon UnitDestroyed;
    public EventIcon TargetDamaged;
    public EventIcon TargetDestroyed;
    public EventIcon UnitDestroyedByFire;
    public EventIcon UnitCrashedOutOfFuel;
    public EventIcon UnitCrashedOnTakeoff;
    public EventIcon UnitCrashedOnLanding;
    public EventIcon GenericEvent;

    ////////////////////////////////////////////////////////////////////////////
    void Start()
    {
        UnitySingleton<MessageManager>.Instance.OnGameEventMessage += Add;
    }

    void OnDestroy()
    {
        // Unsubscribes only while the singleton instance is still present.
        if (UnitySingleton<MessageManager>.Instance != null)
        {
            UnitySingleton<MessageManager>.Instance.OnGameEventMessage -= Add;
        }
    }

    ////////////////////////////////////////////////////////////////////////////
    public void Add(Message msg)
    {
        // Messages whose priority compares above Low are ignored; Low is the last priority, so
        // every game event reaches the ticker.
        if (msg.Priority > GameConstants.Priority.Low)
            return;

        int id = -1;
        iGUIContainer container = FindSimilarMessageContainer(msg);

        // A similar row is destroyed and its number is read from the digits before the first '-'
        // in its name (a name starting "3-" gives 3), so the replacement row takes the same
        // number.
        if (container != null)
        {
            id = int.Parse(container.name.Substring(0, container.name.IndexOf("-")));
            container.destroy();
        }
        else
        {
            id = itemCounter++;
        }

        // Removes the oldest row (index 0) until there is room for one more; with a limit of 6 and
        // six rows shown, one goes and the count is back to 6 after this add.
        if (MaxNrOfShownEvents > 0)
        {
            while (itemCount >= MaxNrOfShownEvents)
                removeElement(items[0]);
        }

        // The row stays disabled while its buttons and animations are set up and is enabled only
        // at the end.
        iGUIContainer x = addElement<iGUIContainer>(id, new Rect(0, 0, 1f, .05f));
        x.setEnabled(false);
        x.layout = iGUILayout.Horizontal;
        x.userData = msg;

        // The icon button takes 12% of the row, is tinted per event kind and uses the header as
        // its tooltip.
        iGUIButton iconLabel = x.addElement<iGUIButton>(new Rect(0, 0, .12f, 1f));
        iconLabel.backgroundColor = this.backgroundColor;
        iconLabel.labelColor = GetEventIconColor(msg.Type);
        iconLabel.style = EventIconStyle;
        iconLabel.refreshStyle();
        iconLabel.label = new GUIContent(GetEventIcon(msg.Type), msg.Header);
        iconLabel.userData = msg;
        iconLabel.clickCallback = OnEventMessageClicked;

        // The text button fills the other 88% and shows the header with the body as tooltip; both
        // buttons carry the message, so either one can be clicked.
        iGUIButton textLabel = x.addElement<iGUIButton>(new Rect(0, 0, .88f, 1f));
        textLabel.setEnabled(false);
        textLabel.backgroundColor = this.backgroundColor;
        textLabel.setDynamicFontSize(0.3f);
        textLabel.style = EventTextStyle;
        textLabel.refreshStyle();
        textLabel.label = new GUIContent(msg.Header, msg.Body);
        textLabel.userData = msg;
        textLabel.clickCallback = OnEventMessageClicked;

        // The row starts one row width to the left of its place and slides into position over 0.2
        // seconds.
        Rect re = new Rect(x.positionAndSize);
        re.x = -x.getAbsoluteRect().width;
        x.moveTo(re, x.positionAndSize, .2f);

        // Each fade starts 0.5 seconds before its destroy and lasts 0.5 seconds, so the row fades
        // out just as it is removed at 15 seconds, and the text at 4 seconds, leaving only the
        // icon in between.
        x.destroy(15.0f);
        x.fadeTo(0, 14.5f, 0.5f);

        textLabel.destroy(4.0f);
        textLabel.fadeTo(0, 3.5f, 0.5f);

        textLabel.setEnabled(true);
        x.setEnabled(true);
    }

    ////////////////////////////////////////////////////////////////////////////
    public void Remove(Message msg)
    {
        // Only the first row whose stored message equals msg is destroyed.
        foreach (iGUIContainer x in items.OfType<iGUIContainer>())
        {
            Message m = x.userData as Message;
            if (m == msg)
            {
                x.destroy();
                return;
            }
        }
    }

    ////////////////////////////////////////////////////////////////////////////
    public override void refreshRect()
    {
        base.refreshRect();
        if (itemCount == 0)
            itemCounter = 0;
    }

    ////////////////////////////////////////////////////////////////////////////
    private Texture GetEventIcon(MessageType messageType)
    {
        switch (messageType)
        {
            case MessageType.NewDetection: return NewDetection.image;
            case MessageType.NewGroupDetection: return NewGroupDetection.image;
            case MessageType.IncomingMissiles: return IncomingMissile.image;
            case MessageType.UnitDamaged: return UnitDamaged.image;
            case MessageType.UnitDestroyed: return UnitDestroyed.image;
            case MessageType.DetectionDamaged: return TargetDamaged.image;
            case MessageType.DetectionDestroyed: return TargetDestroyed.image;
            case MessageType.UnitDestroyedByFire: return UnitDestroyedByFire.image;
            case MessageType.UnitCrashedOutOfFuel: return UnitCrashedOutOfFuel.image;
            case MessageType.UnitCrashedOnTakeoff: return UnitCrashedOnTakeoff.image;
            case MessageType.UnitCrashedOnLanding: return UnitCrashedOnLanding.image;
            case MessageType.GenericEvent:
            default: return GenericEvent.image;
        }
    }

    private Color GetEventIconColor(MessageType messageType)
    {
        switch (messageType)
        {
            case MessageType.NewDetection: return NewDetection.color;
            case MessageType.NewGroupDetection: return NewGroupDetection.color;
            case MessageType.IncomingMissiles: return IncomingMissile.color;
            case MessageType.UnitDamaged: return UnitDamaged.color;
            case MessageType.UnitDestroyed: return UnitDestroyed.color;
            case MessageType.DetectionDamaged: return TargetDamaged.color;
            case MessageType.DetectionDestroyed: return TargetDestroyed.color;
            case MessageType.UnitDestroyedByFire: return UnitDestroyedByFire.color;
            case MessageType.UnitCrashedOutOfFuel: return UnitCrashedOutOfFuel.color;
            case MessageType.UnitCrashedOnTakeoff: return UnitCrashedOnTakeoff.color;
            case MessageType.UnitCrashedOnLanding: return UnitCrashedOnLanding.color;
            case MessageType.GenericEvent:
            default: return GenericEvent.color;
        }
    }


    ////////////////////////////////////////////////////////////////////////////
    private GUIStyle GetStyle(string styleName)
    {
        return iGUICode_Game.Instance.gameUIRoot.guiSkin.GetStyle(styleName);
    }

    private Message FindSimilarMessage(Message msg)
    {
        return this.items.OfType<iGUIContainer>().Select(c => c.userData as Message).FirstOrDefault(m => m != null && m.IsSimilarTo(msg));
    }

    private iGUIContainer FindSimilarMessageContainer(Message msg)
    {
        // Returns the first row whose stored message IsSimilarTo msg, or null; rows without a
        // Message in userData are skipped.
        return this.items
               .OfType<iGUIContainer>().Select(
                   container => new
                   {
                       container = container,
                       oldMsg = container.userData as Message
                   })
               .Where(a => a.oldMsg != null && a.oldMsg.IsSimilarTo(msg))
               .Select(a => a.container)
               .FirstOrDefault();
    }

    ////////////////////////////////////////////////////////////////////////////
    public void OnEventMessageClicked(iGUIElement caller)
    {
        // Both buttons of a row call this; after the jump the caller's container, the whole row,
        // is destroyed, so a clicked event leaves the ticker.
        Message msg = caller.userData as Message;
        if (msg != null)
        {
            msg.GoTo();
        }

        if (caller.container != null)
            caller.container.destroy();
    }

    public void GoToLastEvent(bool removeEvent)
    {
        if (itemCount > 0)
        {
            // Uses the last element of items; with removeEvent it is destroyed after the jump.
            iGUIElement item = items[itemCount - 1];
            Message msg = item.userData as Message;
            if (msg != null)
            {
                msg.GoTo();
            }

            if (removeEvent)
            {
                item.destroy();
            }
        }
    }
}
