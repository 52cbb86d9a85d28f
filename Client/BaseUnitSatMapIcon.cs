/*
 * Shows a single unit on the satellite map and follows its position and rotation each frame; at
 * wide zoom it hides when the unit is drawn by its group's icon instead. Assigning Unit picks the
 * height layer from the unit type, applies colour and visibility through OnUnitUpdated, subscribes
 * to later updates and places the icon; OnDestroy unsubscribes. Colouring first tries to swap the
 * texture for a green or red variant under MapIcons/top_single, and only tints the material when
 * no such texture exists.
 */
using UnityEngine;

public class BaseUnitSatMapIcon : BaseSatMapIcon {
    private BaseUnit _Unit;

    private float _SatelliteLayer = 2099f;

    public BaseUnit Unit {
        get { return _Unit; }
        set {
            // Assigning the same unit again is ignored, so the Pulse component and the event
            // handler are not added twice.
            if (_Unit != value) {                
                _Unit = value;
                if (_Unit != null) {
                    _SatelliteLayer = SatelliteMapManager.GetUnitLayer(_Unit.UnitType);

                    if (_Unit.IsMissileOrTorpedo) {                        
                        gameObject.AddComponent<Pulse>();
                    }
                    OnUnitUpdated(_Unit);
                    _Unit.OnUpdated += OnUnitUpdated;
                }

                UpdateTransform();
            }
        }
    }

    [ExposeProperty]
    protected override float MaxZoomLevel {
        get {
            // Example: take a non-missile unit with a formation order, at its formation position,
            // in a group whose icon is visible and which has units in formation. It gets 100, so
            // at an orthographic size of 150 Refresh hides it while the group icon, whose minimum
            // is 100, shows.
            if (this.Unit == null || this.Unit.Group == null || (
                (!this.Unit.HasFormationOrder && !this.Unit.IsGroupMainUnit && !this.Unit.IsMissileOrTorpedo) ||
                (this.Unit.HasFormationOrder && !this.Unit.IsAtFormationPosition && !this.Unit.IsMissileOrTorpedo) ||
                (this.Unit.Group != null && this.Unit.Group.Graphics == null) ||
                (this.Unit.Group != null && this.Unit.Group.Graphics != null && !this.Unit.Group.Graphics.IsSatMapIconVisible) ||
                (this.Unit.Group != null && !this.Unit.Group.HasUnitsInFormation())
                )) {
                // Standalone units, units away from their formation position
                // or units whose group icon is not shown are always displayed.
                return base.MaxZoomLevel;
            }
            else {
                // Units represented by their group icon are hidden when zoomed out.
                return 100;
            }
        }
    }

    protected override void Start() {
        // Without a unit there is nothing to place or colour, so the component disables itself
        // before the base Start runs.
        if (this.Unit == null) {
            Debug.LogError("No unit set for BaseUnitSatMapIcon");
            enabled = false;
            return;
        }

        base.Start();
    }

    private void LateUpdate() {
        UpdateTransform();
    }

    private void UpdateTransform() {
        if (_Unit != null) {
            Vector3 pos = _Unit.SatMapPosition;
            // The layer from GetUnitLayer replaces the height, so each unit type draws at a fixed
            // height.
            pos.y = _SatelliteLayer;
            transform.position = pos;

            // Land installations keep their current rotation instead of turning with
            // SatMapRotation.
            if (!_Unit.IsLandInstallation) {
                transform.rotation = _Unit.SatMapRotation;
            }            
        }
    }

    private void OnEnable() {
        UpdateTransform();
    }
    
    public void SetMaterialColor() {
        SetMaterialColor(this.Unit);
    }

    protected override void SetMaterialColor(Color color) {        

        // Example: a texture named "ship_red" that must turn green is stripped to "ship", and
        // "MapIcons/top_single/ship_green" is loaded. If it loads, the tint becomes white so the
        // coloured texture shows unchanged. Blue and yellow have no variant and fall through to a
        // plain tint.
        if (Texture != null) {
            string newTextureNameModifier = string.Empty;

            if (color == Color.green) {
                newTextureNameModifier = "green";
            }
            else if (color == Color.red) {
                newTextureNameModifier = "red";
            }

            if (!string.IsNullOrEmpty(newTextureNameModifier)) {
                // The test has no underscore, so any name ending in "green" or "red" counts as
                // already coloured, and the method returns without touching the material colour.
                if (Texture.name.EndsWith(newTextureNameModifier)) {
                    //nothing to change, it is already modified!
                    return;
                }

                string baseTextureName = Texture.name;
                if (baseTextureName.EndsWith("_green")) {
                    baseTextureName = baseTextureName.Substring(0, baseTextureName.Length - "_green".Length);
                }
                else if (baseTextureName.EndsWith("_red")) {
                    baseTextureName = baseTextureName.Substring(0, baseTextureName.Length - "_red".Length);
                }

                Texture t = (Texture)Resources.Load("MapIcons/top_single/" + baseTextureName +"_" + newTextureNameModifier);
                // If no variant resource exists, the texture stays and the requested colour is
                // used as a tint.
                if (t != null) {
                    Texture = t;
                    color = Color.white;
                }
            }
        }

        base.SetMaterialColor(color);
    }

    protected override void OnDestroy() {
        base.OnDestroy();

        if (_Unit != null) {
            // Removes the handler added in the Unit setter so the destroyed icon is no longer
            // called back.
            _Unit.OnUpdated -= OnUnitUpdated;
        }
    }

    protected virtual void OnUnitUpdated(BaseUnit unit) {
        SetMaterialColor();

        // A unit change can alter which of the unit and group icons is shown, so the group's
        // graphics are refreshed before this icon rechecks its own zoom range.
        if (unit.Group != null && unit.Group.Graphics != null) {
            unit.Group.Graphics.Refresh();
        }

        Refresh();
    }
}
