using System;
using UnityEngine;

/// <summary>
/// A mouse cursor: its image, the point of the image that is the mouse position, and the id
/// GUIManager registers it under.
/// </summary>
[Serializable]
public class MouseCursor
{
    public Texture2D image;
    public MouseCursorId id = MouseCursorId.Invalid;
    public Vector2 hotSpot = Vector2.zero;
}
