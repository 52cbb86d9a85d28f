/*
 * Eases a position and a rotation toward targets. Set* jumps straight to a value, SetTarget*
 * starts a new blend from the current value, and Update moves each blend forward by deltaTime.
 * Each timer is clamped to 0..1, so every blend takes one unit of total deltaTime whatever the
 * distance.
 */
using UnityEngine;

public class InterpolatedTransform
{
  private Vector3 _PrevPosition = Vector3.zero;
  
  private Quaternion _TargetRotation = Quaternion.identity;
  private Quaternion _PrevRotation = Quaternion.identity;
  
  private float _PosTimer = 0;
  private float _RotTimer = 0;
  
  
  public InterpolatedTransform() {}
  public InterpolatedTransform(Vector3 pos, Quaternion rot)
  {
    SetPosition(pos);
    SetRotation(rot);
  }
  
  
  public Vector3 Position { get; private set; }
  public Quaternion Rotation { get; private set; }  
  public Vector3 TargetPosition { get; private set; }
  
  
  public void SetPosition(Vector3 pos)
  {
    TargetPosition = Position = pos;    
  }
  
  public void SetTargetPosition(Vector3 pos)
  {
    // Setting the same target again does not restart a running blend. A new target starts from the
    // current position, even part way through a blend.
    if (pos != TargetPosition)
    {
      _PrevPosition = Position;
      TargetPosition = pos;
      _PosTimer = 0;
    }
  }
  
  public void SetRotation(Quaternion rot)
  {
    _TargetRotation = Rotation = rot;
  }
  
  public void SetTargetRotation(Quaternion rot)
  {
    if (rot != _TargetRotation)
    {
      _PrevRotation = Rotation;
      _TargetRotation = rot;
      _RotTimer = 0;
    }
  }
  
  public void Update(float deltaTime)
  {
    if (Position != TargetPosition)
    {
      // For example, with a deltaTime of 0.25, the timer reaches 1 after four calls, Position
      // equals the target, and this branch stops running.
      _PosTimer = Mathf.Clamp01(_PosTimer + deltaTime);
      Position = Vector3.Lerp(_PrevPosition, TargetPosition, _PosTimer);
    }
    
    if (Rotation != _TargetRotation)
    {     
      // Rotation blends on its own timer, so it can start and finish at different times from
      // position.
      _RotTimer = Mathf.Clamp01(_RotTimer + deltaTime);   
      Rotation = Quaternion.Slerp(_PrevRotation, _TargetRotation, _RotTimer);
    }
  }
}
