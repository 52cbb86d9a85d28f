/*
 * Ties a unit-graphics component to a BaseUnit. Setting Unit unsubscribes from the old unit's
 * OnUpdated and destroys any existing satellite-map icon. It then builds a new icon from the new
 * unit's model file, calls OnUnitUpdated once and subscribes. Unlike group graphics, the icon is
 * rebuilt each time the unit changes.
 */
using UnityEngine;

public abstract class BaseUnitGraphics : BaseGraphics
{
    private BaseUnitSatMapIcon _SatMapIcon;
    private BaseUnit _Unit;

    protected BaseUnitGraphics()
    {
    }

    public BaseUnitSatMapIcon SatMapIcon
    {
        get
        {
            return _SatMapIcon;
        }
        set
        {
            if (_SatMapIcon != value)
            {
                base.SatMapIcon = value;
                _SatMapIcon = value;
            }
        }
    }

    public BaseUnit Unit
    {
        get
        {
            return _Unit;
        }
        // Only derived classes can bind a unit.
        protected set
        {
            if (_Unit != value)
            {
                if (_Unit != null)
                {
                    _Unit.OnUpdated -= OnUnitUpdated;
                }
                _Unit = value;

                if (SatMapIcon != null)
                {
                    // The old icon is destroyed so the new one can use the new unit's model.
                    Destroy(SatMapIcon.gameObject);
                    SatMapIcon = null;
                }
                if (_Unit != null)
                {
                    GameObject obj = SatelliteMapManager.CreateSatMapIconObject(_Unit.ModelFileName, gameObject);
                    if (obj != null)
                    {
                        SatMapIcon = obj.AddComponent<BaseUnitSatMapIcon>();
                        SatMapIcon.Unit = _Unit;
                    }
                    // The initial call syncs the graphics with the unit's current state before
                    // subscribing to later updates.
                    OnUnitUpdated(this.Unit);
                    this.Unit.OnUpdated += this.OnUnitUpdated;
                }
            }
        }
    }

    /// <summary>
    /// React when unit is updated.
    /// </summary>
    /// <param name="unit"></param>
    protected virtual void OnUnitUpdated(BaseUnit unit)
    {
    }

    protected override void OnDestroy()
    {
        if (_Unit != null)
        {
            // Unsubscribing stops later unit updates from calling into this destroyed component.
            _Unit.OnUpdated -= OnUnitUpdated;
        }

        base.OnDestroy();
    }
}
