/*
 * Ties a group-graphics component to a BaseGroup and keeps a satellite-map icon pointed at that
 * group. Setting Group stops listening to the old group's OnUpdated, then creates or retargets the
 * icon. It then calls OnGroupUpdated once and subscribes, so derived classes react to each later
 * group update. OnDestroy undoes the subscription and destroys the icon object.
 */
using UnityEngine;

public abstract class BaseGroupGraphics : BaseGraphics
{
    private BaseGroup _Group;
    private BaseGroupSatMapIcon _SatMapIcon;

    protected BaseGroupGraphics()
    {
    }

    public BaseGroup Group
    {
        get
        {
            return _Group;
        }
        set
        {
            if (_Group != value)
            {
                if (_Group != null)
                {
                    _Group.OnUpdated -= OnGroupUpdated;
                }
                _Group = value;

                // The icon is only built the first time, using the main unit's model file; later
                // group changes reuse it and just retarget it, so its model is not rebuilt.
                if (SatMapIcon == null)
                {
                    GameObject obj = (_Group != null && _Group.MainUnit != null) ? SatelliteMapManager.CreateSatMapIconObject(_Group.MainUnit.ModelFileName, gameObject) : null;
                    if (obj != null)
                    {
                        SatMapIcon = obj.AddComponent<BaseGroupSatMapIcon>();
                        SatMapIcon.Group = _Group;
                    }
                }
                else
                {
                    SatMapIcon.Group = _Group;
                }

                if (_Group != null)
                {
                    // The direct call brings the graphics in line with the group's current state
                    // at once, before waiting for the group's next update.
                    OnGroupUpdated(this.Group);
                    this.Group.OnUpdated += this.OnGroupUpdated;
                }
            }
        }
    }

    public BaseGroupSatMapIcon SatMapIcon
    {
        get
        {
            return _SatMapIcon;
        }
        set
        {
            if (_SatMapIcon != value)
            {
                // The same icon is stored in the base class and in the typed field, so
                // BaseGraphics and this class both refer to one object.
                base.SatMapIcon = value;
                _SatMapIcon = value;
            }
        }
    }

    /// <summary>
    /// React when group is updated.
    /// This could for example be a weather update which
    /// means model should use dipped material beacuse it's now underwater.
    /// </summary>
    /// <param name="group"></param>
    protected virtual void OnGroupUpdated(BaseGroup group)
    {
    }

    protected override void OnDestroy()
    {
        if (_Group != null)
        {
            // Unsubscribing stops a later group update from reaching this destroyed component.
            _Group.OnUpdated -= OnGroupUpdated;
        }

        if (SatMapIcon != null)
        {
            Destroy(SatMapIcon.gameObject);
            // Clearing through the setter also resets the base class's icon reference.
            SatMapIcon = null;
        }

        base.OnDestroy();
    }

}
