/*
 * Draws optional weapon-range circles for a group's main unit on the satellite map, one each for
 * air, surface, land and submarine targets. The show flag drives everything. Turning it on builds
 * the circles from the group's maximum ranges, and turning it off destroys them. While the flag is
 * on, each frame moves the existing circles onto the main unit's map position, a group update
 * rebuilds them, and a zoom redraws them. The Group property keeps this class's group and the base
 * class's group the same.
 */
using UnityEngine;

public class GroupGraphics : BaseGroupGraphics
{
  // PRIVATE MEMBERS  
  private VectorLine _AirWeaponRangeLine;
  private VectorLine _SurfaceWeaponRangeLine;
  private VectorLine _LandWeaponRangeLine;
  private VectorLine _SubmarineWeaponRangeLine;  
  /// <summary>
  /// Changed only through ShowWeaponRanges(bool). It decides whether lines are repositioned each
  /// frame, rebuilt on group updates and redrawn on zoom.
  /// </summary>
  private bool _ShowWeaponRanges;
  
  private Group _Group;
  
  // PUBLIC METHODS  
  public Group Group
  {
    get { return _Group; }
    set
    {
      // Assigning the same group again does nothing, so base.Group is only set when the group
      // actually changes.
      if (_Group != value)
      {
        _Group = value;
        base.Group = value;
      }
    }
  }
  
  protected override void Update()
  {
      // The base update runs first, and then the range circles are moved to follow the main unit.
      base.Update();
      
      UpdateWeaponRanges();
  }
  
  public void ShowWeaponRanges()
  {
    ShowWeaponRanges(true);  
  }
  
  public void HideWeaponRanges()
  {
    ShowWeaponRanges(false);  
  }
  
  public void ShowWeaponRanges(bool show)
  {
    // Only a change of state does anything, so showing twice does not rebuild the lines and hiding
    // twice does not destroy them twice.
    if (_ShowWeaponRanges != show)
    {     
      _ShowWeaponRanges = show;    
      if (_ShowWeaponRanges)
        CreateWeaponRanges();
      else
        DestroyWeaponRanges();
    } 
  }

  private void DrawWeaponRanges()
  {
    if (_AirWeaponRangeLine != null)
      Vector.DrawLine3D(_AirWeaponRangeLine);
    if (_SurfaceWeaponRangeLine != null)
      Vector.DrawLine3D(_SurfaceWeaponRangeLine);
    if (_LandWeaponRangeLine != null)
      Vector.DrawLine3D(_LandWeaponRangeLine);
    if (_SubmarineWeaponRangeLine != null)
      Vector.DrawLine3D(_SubmarineWeaponRangeLine);
  }
  
  private void UpdateWeaponRanges()
  {
    // Lines are left where they are when ranges are hidden or there is no group or main unit.
    if (!_ShowWeaponRanges || Group == null || Group.MainUnit == null)
        return;
      
    Vector3 pos = Group.MainUnit.SatMapPosition;
    // The unit's own height is replaced by the map's vector-line layer height, so all circles are
    // drawn at that one height.
    pos.y = SatelliteMapManager.VectorLineLayer;
    if (_AirWeaponRangeLine != null)
        _AirWeaponRangeLine.vectorObject.transform.position = pos;

    if (_SurfaceWeaponRangeLine != null)
        _SurfaceWeaponRangeLine.vectorObject.transform.position = pos;   

    if (_LandWeaponRangeLine != null)
        _LandWeaponRangeLine.vectorObject.transform.position = pos;  
      
    if (_SubmarineWeaponRangeLine != null)
        _SubmarineWeaponRangeLine.vectorObject.transform.position = pos;
  }
  
  protected override void OnGroupUpdated(BaseGroup group)
  {
    base.OnGroupUpdated(group);
    
    // A group update can change the maximum ranges, so the circles are rebuilt while they are
    // shown.
    if (_ShowWeaponRanges)    
      CreateWeaponRanges();      
  }
  
  protected override void OnSateliteControllerZoomed()
  {
    base.OnSateliteControllerZoomed();
    
    if (_ShowWeaponRanges)
      DrawWeaponRanges();
  }

  private void CreateWeaponRanges()
  {
    // Old lines are always destroyed first, so repeated calls never leave stale circles behind.
    DestroyWeaponRanges();
    
    // With no main unit, no circles are drawn even though ranges are switched on.
    if (Group.MainUnit == null)
      return;

    // A range of zero or less gives no circle for that kind of target. For example, an air range
    // of 0 and a surface range of 5000 produce only a surface circle of radius 5000f. Both callers
    // reach this method only while the flag is true, so the flag argument passed here is true.
    if (Group.Info.MaxWeaponRangeAirM > 0)
      _AirWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Group.MainUnit.Position,
                                                              (float)Group.Info.MaxWeaponRangeAirM,
                                                              GUIManager.Instance.WeaponRangeAirMaterial,
                                                              gameObject,
                                                              _ShowWeaponRanges,
                                                              "WeaponRangeAir");

    if (Group.Info.MaxWeaponRangeSurfaceM > 0)
      _SurfaceWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Group.MainUnit.Position,
                                                                          (float)Group.Info.MaxWeaponRangeSurfaceM,
                                                                          GUIManager.Instance.WeaponRangeSurfaceMaterial,
                                                                          gameObject,
                                                              _ShowWeaponRanges,
                                                                          "WeaponRangeSurface");
    
    if (Group.Info.MaxWeaponRangeLandM > 0)
      _LandWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Group.MainUnit.Position,
                                                                        (float)Group.Info.MaxWeaponRangeLandM,
                                                                        GUIManager.Instance.WeaponRangeLandMaterial,
                                                                        gameObject,
                                                              _ShowWeaponRanges,
                                                                        "WeaponRangeLand");
    
    if (Group.Info.MaxWeaponRangeSubM > 0)
      _SubmarineWeaponRangeLine = VectorGraphics.CreateSatMapCircle(Group.MainUnit.Position,
                                                                         (float)Group.Info.MaxWeaponRangeSubM,
                                                                         GUIManager.Instance.WeaponRangeSubMaterial,
                                                                         gameObject,
                                                              _ShowWeaponRanges,
                                                                         "WeaponRangeSubmarine");
  }
  
  private void DestroyWeaponRanges()
  {
    // Each line is set to null after it is destroyed, so the null checks elsewhere treat it as
    // gone.
    if (_AirWeaponRangeLine != null)
    {
        Vector.DestroyLine(_AirWeaponRangeLine);
        _AirWeaponRangeLine = null;
    }
    
    if (_SurfaceWeaponRangeLine != null)
    {
        Vector.DestroyLine(_SurfaceWeaponRangeLine);
        _SurfaceWeaponRangeLine = null;
    }
    
    if (_LandWeaponRangeLine != null)
    {
        Vector.DestroyLine(_LandWeaponRangeLine);
        _LandWeaponRangeLine = null;
    }
    
    if (_SubmarineWeaponRangeLine != null)
    {
        Vector.DestroyLine(_SubmarineWeaponRangeLine);
        _SubmarineWeaponRangeLine = null;
    }
  }
}
