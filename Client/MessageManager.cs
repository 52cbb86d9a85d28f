using RALRENOR.NavalWar.NWComms;
using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;


/// <summary>
/// Client side message system.
/// </summary>
[AddComponentMenu("Manager/Message Manager")]
public class MessageManager : UnitySingleton<MessageManager>
{
    /// <summary>The longest header that will get printed before it is truncated.</summary>
    public int MaxMessageHeaderLength = 100;

    #region Events
    /// <summary>
    /// This event gets fired whenever the server sends a new message.
    /// </summary>
    public event MessageHandler OnMessage;
    /// <summary>
    /// This event gets fired whenever a new game event message arrives.
    /// </summary>
    public event MessageHandler OnGameEventMessage;
    #endregion

    /// <summary>Checks if the given message is valid, and if so, fires the appropriate events.</summary>
    private void MessageReceived(Message message)
    {
        if (message == null)
            return;

        // Fire off the event
        if (OnMessage != null)
            OnMessage(message);

        // Send notice if a new game event has occurred
        if (OnGameEventMessage != null && message.IsGameEvent())
            OnGameEventMessage(message);
    }
    /// <summary>
    /// Copy all the fields in this class to its instance.
    /// </summary>
    protected override void CopyFieldsToInstance()
    {
        Instance.MaxMessageHeaderLength = MaxMessageHeaderLength;
    }
    #region Interface
    /// <summary>
    /// Create a new detection message for the given detected unit.
    /// </summary>
    /// <param name="detectedUnit">The detected unit.</param>
    public void CreateNewDetectionMessage(DetectedUnit detectedUnit)
    {
        if (detectedUnit.Class != null && detectedUnit.Class.IsAlwaysVisibleForEnemy)
            return;

        // Create message
        Message detectionMessage = Message.CreateNewDetectionMessage(detectedUnit);

        // If the message is valid, send it
        AddMessage(detectionMessage);
    }
    /// <summary>
    /// Create a new detection message for the given detected group.
    /// </summary>
    /// <param name="detectedGroup">The detected group.</param>
    public void CreateNewGroupDetectionMessage(DetectedGroup detectedGroup)
    {
        // Create message
        Message detectionMessage = Message.CreateNewGroupDetectionMessage(detectedGroup);

        // If the message is valid, send it
        AddMessage(detectionMessage);
    }


    /// <summary>
    /// Create a new battle report message.
    /// </summary>
    /// <param name="report">The damage report.</param>
    public void CreateBattleReportMessage(BattleDamageReport report)
    {
        Message battleReport = Message.CreateBattleReportMessage(report);

        AddMessage(battleReport);
    }

    /// <summary>
    /// Create a new generic unscored message.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="messageType">The type of the message.</param>
    /// <param name="priority">The priority of the message.</param>
    public void CreateMessage(string message, MessageType messageType, RALRENOR.NavalWar.NWComms.GameConstants.Priority priority)
    {
        Message newMessage = Message.CreateMessage(message, messageType, priority);
        AddMessage(newMessage);
    }
    /// <summary>
    /// Create a new general message.
    /// </summary>
    /// <param name="message">The message.</param>
    public void CreateGeneralMessage(string message)
    {
        Message generalMessage = Message.CreateGeneralMessage(message);
        AddMessage(generalMessage);
    }
    /// <summary>
    /// Create a new general message with the given details.
    /// </summary>
    /// <param name="messageInfo">The general message.</param>
    public void CreateGeneralMessage(MessageInfo messageInfo)
    {
        Message generalMessage = Message.CreateGeneralMessage(messageInfo);
        AddMessage(generalMessage);
    }
    /// <summary>
    /// Create a new general message from a message string.
    /// </summary>
    /// <param name="msgString">The message string.</param>
    public void CreateGeneralMessage(RALRENOR.NavalWar.NWComms.MessageString msgString)
    {
        CreateGeneralMessage(msgString.Message);
    }

    /// <summary>
    /// Create a new public chat message.
    /// </summary>
    /// <param name="messageInfo">The message details</param>
    public void CreateChatMessage(MessageInfo messageInfo)
    {
        Message publicChatMessage = Message.CreateChatMessage(messageInfo);
        AddMessage(publicChatMessage);
    }
    /// <summary>
    /// Create a new chat message from the given player.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="from">The sender's name.</param>
    public void CreateChatMessage(string message, string from)
    {
        Message privateChatMessage = Message.CreateChatMessage(message, from);
        AddMessage(privateChatMessage);
    }

    /// <summary>
    /// Add a new message and fire the appropriate events.
    /// </summary>
    /// <param name="message">The message.</param>
    public void AddMessage(Message message)
    {
        if (message != null && message.IsValid)
            MessageReceived(message);
    }
    /// <summary>
    /// Reset everything in this class after the game ends.
    /// </summary>
    public void Reset()
    {
    }
    #endregion

    #region event handlers
    /// <summary>
    /// This event handler gets fired whenever a new message info is sent.
    /// </summary>
    /// <param name="messageInfo">The message details.</param>
    public void HandleMessageInfo(MessageInfo messageInfo)
    {
        // If the message does not have a player name attached, it is a general message
        if (!string.IsNullOrEmpty(messageInfo.FromPlayerName))
            CreateChatMessage(messageInfo);
        else
            CreateGeneralMessage(messageInfo);
    }
    #endregion

    public delegate void MessageHandler(Message message);
}
