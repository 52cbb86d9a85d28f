/*
 * Shows one satellite-map icon for a whole group, placed and turned like the group's main unit and
 * shown only when the camera is zoomed out far enough. Assigning Group subscribes to the group's
 * update event, runs OnGroupUpdated once at once and repositions the icon. OnGroupUpdated loads a
 * group texture named after the main unit's own icon texture, picks the height layer from the unit
 * type, recolours the icon, and then either rechecks zoom visibility or refreshes the member
 * graphics. LateUpdate and OnEnable keep the icon on the main unit, and OnDestroy clears Group so
 * the event subscription is dropped.
 */
using UnityEngine;

public class BaseGroupSatMapIcon : BaseSatMapIcon {
    private BaseGroup _Group;

    private float _SatelliteLayer = 2099f;

    public BaseGroup Group {
        get { return _Group; }
        set {
            // The equality check keeps a repeated assignment from subscribing the handler twice,
            // and the old group is unsubscribed first so it no longer drives this icon.
            if (_Group != value) {
                if (_Group != null) {
                    _Group.OnUpdated -= OnGroupUpdated;
                }

                _Group = value;

                if (_Group != null) {
                    // Runs before subscribing, so texture, layer and colour come from the new
                    // group straight away instead of waiting for its next update.
                    OnGroupUpdated(_Group);
                    _Group.OnUpdated += OnGroupUpdated;
                }
                else {
                    // With no texture, MaxZoomLevel returns 0, so the next Refresh hides the icon.
                    Texture = null;
                }

                UpdateTransform();
            }
        }
    }

    /// <summary>
    /// Together with BaseUnitSatMapIcon.MaxZoomLevel returning 100 for units drawn by their group,
    /// this hands the display over from unit icons to the group icon at an orthographic size of
    /// 100.
    /// </summary>
    protected override float MinZoomLevel {
        get {
            // We only want large unit icons on group.
            return 100;
        }
    }

    protected override float MaxZoomLevel {
        get {
            // A maximum of 0 lies below the minimum of 100, so every camera size fails Refresh's
            // range test and the icon stays hidden.
            if (_Group != null && _Group.HasUnitsInFormation() &&
                Texture != null) {
                return base.MaxZoomLevel;
            }
            else {
                // hide groups if there are no units in formation
                return 0;
            }
        }
    }

    private void LateUpdate() {
        UpdateTransform();
    }

    protected override void Start() {
        // Without a group there is nothing to place or colour, so the component disables itself
        // before BaseSatMapIcon.Start records the scale.
        if (this.Group == null) {
            Debug.LogError("No group set for BaseGroupSatMapIcon");
            enabled = false;
            return;
        }

        base.Start();            

        // is it really necessary to do something about the group if its
        // not with missiles? the performance looks fine without it.
        if (this.Group.MainUnit != null && this.Group.MainUnit != null &&
            this.Group.MainUnit.IsMissileOrTorpedo) {
            gameObject.AddComponent<Pulse>();
        }             
    }

    private void OnEnable() {
        UpdateTransform();
    }

    private void UpdateTransform() {
        // Y is replaced by the layer chosen in OnGroupUpdated, or by the field's starting value
        // until a main unit is known.
        if (this.Group != null && _Group.MainUnit != null) {
            Vector3 pos = _Group.MainUnit.SatMapPosition;
            pos.y = _SatelliteLayer;
            transform.position = pos;
            transform.rotation = _Group.MainUnit.SatMapRotation;
        }
    }

    protected override void OnDisable() {
        base.OnDisable();

        // Member unit graphics are refreshed, because a unit icon's zoom range depends on whether
        // its group icon is visible.
        if (this.Group != null) {
            foreach (BaseUnit unit in this.Group.Units) {
                if (unit.Graphics != null) {
                    unit.Graphics.Refresh();
                }
            }
        }
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        // Assigning null through the property unsubscribes from the group and clears the texture.
        this.Group = null;
    }
    
    public void SetMaterialColor() {
        base.SetMaterialColor(this.Group.MainUnit);        
    }

    public void SetMaterialColor(bool isSelected) {
        SetMaterialColor(this.Group.MainUnit, isSelected);
    }

    protected virtual void OnGroupUpdated(BaseGroup group) {        
        // Missile and torpedo groups keep their current texture. Other groups load a resource path
        // built from the main unit's icon texture name; for example, a texture named "frigate"
        // gives "MapIcons/top_group/frigate_group".
        if (!this.Group.IsMissileOrTorpedoGroup) {
            if (this.Group.MainUnit != null &&
                this.Group.MainUnit.Graphics != null &&
                this.Group.MainUnit.Graphics.SatMapIcon != null &&
                this.Group.MainUnit.Graphics.SatMapIcon.Texture != null) {
                Texture = (Texture) Resources.Load("MapIcons/top_group/" + this.Group.MainUnit.Graphics.SatMapIcon.Texture.name + "_group");
            }
            else {
                // With no unit icon texture to derive a name from, the group icon is hidden
                // outright.
                Texture = null;
                enabled = false;
                gameObject.SetActiveRecursively(false);
            }
        }

        if (this.Group.MainUnit != null) {
            _SatelliteLayer = SatelliteMapManager.GetGroupLayer(this.Group.MainUnit.UnitType);
        }

        SetMaterialColor();

        // While the icon is enabled, Refresh applies the zoom range; otherwise the member units
        // are refreshed so their own icons can show.
        if (enabled) {
            Refresh();
        }
        else if (_Group != null) {
            foreach (BaseUnit unit in _Group.Units) {
                if (unit.Graphics != null) {
                    unit.Graphics.Refresh();
                }
            }
        }
    }
}
