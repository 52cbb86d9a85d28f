/*
 * A message the client shows: a unit report, a game event, a battle report or a chat line. The
 * Create methods build one from what happened; MessageManager passes the valid ones to the
 * message log, the event ticker and the minimap. From holds the id of the unit or group the
 * message is about, or the sender of a chat line, and GoTo moves the map to it.
 */
using System;
using UnityEngine;
using RALRENOR.NavalWar.NWComms.Entities;
using Priority = RALRENOR.NavalWar.NWComms.GameConstants.Priority;

public class Message
{
    #region Properties

    public MessageType Type { get; set; }
    public Priority Priority { get; set; }
    public string Header { get; set; }
    public string Body { get; set; }
    public Texture Icon { get; set; }
    public string From { get; set; }
    public PositionInfo Position { get; set; }
    /// <summary>
    /// True when From names a group.
    /// </summary>
    public bool IsGroupMessage { get; set; }
    public BattleDamageReport BattleDamageReport { get; set; }
    /// <summary>
    /// The game time the message was created at.
    /// </summary>
    public DateTime Time { get; set; }

    /// <summary>
    /// A message without a header has nothing to show.
    /// </summary>
    public bool IsValid
    {
        get { return !string.IsNullOrEmpty(Header); }
    }

    #endregion

    #region Create

    public static Message CreateMessage(string header, MessageType type)
    {
        return CreateMessage(header, type, Priority.Normal);
    }

    public static Message CreateMessage(string header, MessageType type, Priority priority)
    {
        return new Message
        {
            Header = header,
            Type = type,
            Priority = priority,
            Time = GameManager.Instance != null ? GameManager.Instance.GameCurrentTime : DateTime.Now
        };
    }

    public static Message CreateGeneralMessage(string message)
    {
        return CreateMessage(message, MessageType.General, Priority.Normal);
    }

    public static Message CreateGeneralMessage(MessageInfo messageInfo)
    {
        return CreateMessage(messageInfo.Message, MessageType.General, messageInfo.Priority);
    }

    public static Message CreateChatMessage(MessageInfo messageInfo)
    {
        Message message = CreateChatMessage(messageInfo.Message, messageInfo.FromPlayerName);
        message.Priority = messageInfo.Priority;
        return message;
    }

    /// <summary>
    /// The header reads "sender: text".
    /// </summary>
    public static Message CreateChatMessage(string message, string from)
    {
        Message chat = CreateMessage(string.Format("{0}: {1}", from, message), MessageType.Chat, Priority.Normal);
        chat.From = from;
        chat.Body = message;
        return chat;
    }

    public static Message CreateNewDetectionMessage(DetectedUnit detectedUnit)
    {
        Message message = CreateMessage(string.Format(Language.Get("EV_NEW_DETECTION"), detectedUnit.Name),
            MessageType.NewDetection, Priority.Normal);
        message.From = detectedUnit.Id;
        message.Body = detectedUnit.GetLabel();
        message.Icon = detectedUnit.GetUnitTypeIcon();
        message.Position = detectedUnit.Position;
        return message;
    }

    public static Message CreateNewGroupDetectionMessage(DetectedGroup detectedGroup)
    {
        Message message = CreateMessage(string.Format(Language.Get("EV_NEW_GROUP_DETECTION"), detectedGroup.Name),
            MessageType.NewGroupDetection, Priority.Normal);
        message.From = detectedGroup.Id;
        message.IsGroupMessage = true;
        message.Body = detectedGroup.GetLabel();
        if (detectedGroup.MainUnit != null)
        {
            message.Position = detectedGroup.MainUnit.Position;
        }
        return message;
    }

    /// <summary>
    /// The type and priority are seen from the local player's side: the attacker's for a report
    /// of the player's own attack, the attacked side's otherwise.
    /// </summary>
    public static Message CreateBattleReportMessage(BattleDamageReport report)
    {
        PlayerInfo player = GameManager.Instance != null ? GameManager.Instance.PlayerInfo : null;
        bool isAttacker = player != null && report.PlayerInflictingDamageId == player.Id;

        MessageType type;
        string outcome;
        if (report.IsTargetPlatformDestroyed)
        {
            type = isAttacker ? MessageType.DetectionDestroyed : MessageType.UnitDestroyed;
            outcome = Language.Get(isAttacker ? "BATTLE_INFO_TARGET_DESTROYED" : "BATTLE_INFO_UNIT_DESTROYED");
        }
        else if (report.IsTargetHit)
        {
            type = isAttacker ? MessageType.DetectionDamaged : MessageType.UnitDamaged;
            outcome = string.Format("{0}% {1}", report.DamagePercent, Language.Get("BATTLE_INFO_DAMAGE"));
        }
        else if (report.IsMissileOutOfFuel)
        {
            type = MessageType.MissileOutOfFuel;
            outcome = Language.Get("BATTLE_INFO_OUT_OF_FUEL");
        }
        else if (report.IsProjectileSoftKilled)
        {
            type = MessageType.MissileSoftKilled;
            outcome = Language.Get("BATTLE_INFO_SOFT_KILLED");
        }
        else
        {
            type = MessageType.MissileMissed;
            outcome = Language.Get("BATTLE_INFO_MISSED");
        }

        Message message = CreateMessage(string.Format("{0}: {1}", report.TargetPlatformUnitName, outcome), type,
            isAttacker ? report.AttackerPriority : report.AttackeePriority);
        message.From = isAttacker ? report.PlatformInflictingDamageId : report.TargetPlatformId;
        message.Body = report.PlatformInflictingDamageUnitName;
        message.Icon = GUIManager.Instance != null ? GUIManager.Instance.GetBattleReportEventIcon(report) : null;
        message.Position = report.Position;
        message.BattleDamageReport = report;
        return message;
    }

    #endregion

    /// <summary>
    /// Detections, attacks, losses and crashes are game events; orders, unit reports, chat and
    /// general messages are not.
    /// </summary>
    public bool IsGameEvent()
    {
        switch (Type)
        {
            case MessageType.NewDetection:
            case MessageType.NewGroupDetection:
            case MessageType.IncomingMissiles:
            case MessageType.UnitDamaged:
            case MessageType.UnitDestroyed:
            case MessageType.DetectionDamaged:
            case MessageType.DetectionDestroyed:
            case MessageType.UnitDestroyedByFire:
            case MessageType.UnitCrashedOutOfFuel:
            case MessageType.UnitCrashedOnTakeoff:
            case MessageType.UnitCrashedOnLanding:
            case MessageType.GenericEvent:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Messages of the same type about the same unit with the same header are similar.
    /// </summary>
    public bool IsSimilarTo(Message other)
    {
        return other != null && other.Type == Type && other.From == From && other.Header == Header;
    }

    /// <summary>
    /// Moves the satellite map to the unit or group the message is about, else to its position.
    /// </summary>
    public void GoTo()
    {
        if (CameraManager.Instance == null)
            return;

        BaseUnit unit = null;
        if (!string.IsNullOrEmpty(From) && UnitManager.Instance != null)
        {
            if (IsGroupMessage)
            {
                BaseGroup group = (BaseGroup)UnitManager.Instance.GetPlayerGroup(From) ?? UnitManager.Instance.GetDetectedGroup(From);
                unit = group != null ? group.MainUnit : null;
            }
            else
            {
                unit = UnitManager.Instance.GetUnit(From);
            }
        }

        if (unit != null && unit.Position != null)
        {
            CameraManager.Instance.SetCameraFocus(unit);
        }
        else if (Position != null)
        {
            CameraManager.Instance.SetCameraFocus(Position);
        }
    }
}
