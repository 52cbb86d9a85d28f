using System;
using UnityEngine;

/// <summary>
/// The icon and tint the event ticker shows for one kind of game event.
/// </summary>
[Serializable]
public class EventIcon
{
    public Texture image;
    public Color color = Color.white;
}
