/*
 * Keeps carried units waiting for a launch order. A second list of ids is used to catch
 * duplicates. Each unit's LaunchOrderAwaiting and LaunchOrderSent flags change as it is added,
 * removed, cleared or launched.
 */
using System;
using System.Collections.Generic;

public class LaunchQueue
{
	private List<CarriedUnit> _Units = new List<CarriedUnit>();
	private List<string> _UnitIds = new List<string>();
	
	public const int MAX_UNITS_IN_QUEUE = 6;
	
	
	public List<CarriedUnit> Units
  {
    get { return _Units; }
  }
  
  public List<string> UnitIds
  {
    get { return _UnitIds; }
  }
  
  public bool IsEmpty
  {
    get { return _Units.Count == 0; }
  }
  
  public int Count
  {
    get { return _Units.Count; }  
  }
  
  public bool Add(CarriedUnit unit)
  {
    // Duplicates are found by Id, so a second unit with the same Id returns false and its flags
    // stay as they were.
    if (!_UnitIds.Contains(unit.Id))
    {
      _Units.Add(unit);
      _UnitIds.Add(unit.Id);
      unit.LaunchOrderAwaiting = true;
      return true;
    }
    
    return false;
  }
  
  public bool Remove(CarriedUnit unit)
  {
    if (_UnitIds.Contains(unit.Id))
    {
      unit.LaunchOrderAwaiting = false;
      _UnitIds.Remove(unit.Id);      
      _Units.Remove(unit);
      return true;
    }
    
    return false;
  }
  
  public void Clear()
  {
    // Flags are reset before the lists are emptied, so no removed unit is left marked as awaiting
    // launch.
    foreach (CarriedUnit u in _Units)
    {
      u.LaunchOrderAwaiting = false;
    }
    _Units.Clear();
    _UnitIds.Clear();
  }
  
  public void MarkAsLaunched()
  {     
    // Units are marked as sent but stay in the queue; call Clear to empty it.
    foreach (CarriedUnit u in _Units)
    {
      u.LaunchOrderSent = true;
      u.LaunchOrderAwaiting = false;
    }
  }
}
