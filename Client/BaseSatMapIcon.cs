/*
 * Base behaviour for satellite-map icons. It scales each icon by the satellite controller's zoom
 * factor and shows or hides it by whether the satellite camera's orthographic size lies between
 * MinZoomLevel and MaxZoomLevel, which subclasses override. It subscribes to the camera manager's
 * zoom event in Awake and unsubscribes in OnDestroy; each zoom rescales the icon and reruns the
 * visibility check. Start records the starting scale and the controller, so UpdateScale does
 * nothing before Start. It also colours the material by the unit's side and manages a selection
 * overlay child that is kept unrotated every frame.
 */
using UnityEngine;

public abstract class BaseSatMapIcon : MonoBehaviour {
    /// <summary>
    /// Local scale captured in Start; every later scale is this value times the zoom factor and
    /// ScaleModifier.
    /// </summary>
    private Vector3 _InitialScale;
    private GameObject _SelectedOverlay;
    protected SateliteController _SateliteController;	
    private Texture _Texture;
    /// <summary>
    /// 1 for normal icons and 1.5 for large ones, as set by SetSize; changing the value rescales
    /// the icon immediately.
    /// </summary>
    private float _ScaleModifier = 1;

    private float ScaleModifier {
        get {
            return _ScaleModifier;
        }
        set {
            if (_ScaleModifier != value) {
                _ScaleModifier = value;
                UpdateScale();
            }
        }
    }

    protected virtual float MinZoomLevel {
        get {
            return 0;
        }
    }

    protected virtual float MaxZoomLevel {
        get {
            return float.MaxValue;
        }
    }

    public Texture Texture {
        get {
            // Falls back to the material's current main texture when nothing is cached yet, for
            // example when a subclass reads Texture before Start runs.
            if (_Texture == null) {
                _Texture = renderer.material.mainTexture;
            }

            return _Texture;
        }
        set {
            // The cache and the material are updated together, so the getter and the rendered
            // texture agree.
            _Texture = value;
            renderer.material.mainTexture = _Texture;
        }
    }

    private void Awake() {
        // Subscribing in Awake means zoom events still reach a disabled icon, which Refresh needs
        // in order to re-enable it when the zoom comes back into range.
        if (UnitySingleton<CameraManager>.Instance != null) {
            UnitySingleton<CameraManager>.Instance.OnSateliteControllerZoomed += OnSateliteControllerZoomed;
        }
    }

    protected virtual void Start() {
        // Kept separately so that rescaling always starts from the authored size instead of
        // compounding the zoom factor.
        _InitialScale = new Vector3(transform.localScale.x,
                                    transform.localScale.y,
                                    transform.localScale.z);

        _SateliteController = UnitySingleton<CameraManager>.Instance.SateliteController;

        _Texture = renderer.material.mainTexture;

        UpdateScale();
    }

    protected virtual void Update() {   
        // Keeps the selection overlay unrotated in world space while the icon itself turns with
        // its unit.
        if (_SelectedOverlay != null) {
            _SelectedOverlay.transform.rotation = Quaternion.identity;
        }
    }

    protected virtual void OnDestroy() {
        if (UnitySingleton<CameraManager>.Instance != null) {
            UnitySingleton<CameraManager>.Instance.OnSateliteControllerZoomed -= OnSateliteControllerZoomed;
        }
    }

    protected virtual void OnDisable() {        
        // Disabling resets a large icon back to normal size.
        ScaleModifier = 1;
    }

    private void UpdateScale() {
        // When no unit is selected and a mission started
        // for some reason the SatteliteController somethimes become null (in multiplayer - the first SateliteController found it's returmed)
        // SateliteController needs to be refreshed
        if (_SateliteController != null) {
            // Example: an initial scale of (2,2,2), a zoom factor of 3 and Large size (1.5) give a
            // local scale of (9,9,9).
            transform.localScale = _SateliteController.ZoomFactor * ScaleModifier * _InitialScale;
        }
    }

    public void Refresh() {        
        if (gameObject == null) {
            Debug.LogError("[BaseGraphics::OnSateliteControllerZoomed] gameObject is null!");
            return;
        }

        // Without a satellite camera, visibility cannot be judged, so the icon is left as it is.
        if (!(UnitySingleton<CameraManager>.Instance != null && UnitySingleton<CameraManager>.Instance.SateliteCamera != null)) {
            // unable to refresh visibility
            return;
        }

        float orthoSize = UnitySingleton<CameraManager>.Instance.SateliteCamera.orthographicSize;
        // Both bounds are inclusive, so a size of exactly 100 passes a minimum of 100. A maximum
        // below the minimum fails every size and forces the icon hidden.
        if (orthoSize < MinZoomLevel || orthoSize > MaxZoomLevel) {
            if (enabled) {
                enabled = false;
                gameObject.SetActiveRecursively(false);
            }
        }
        else {
            if (!enabled) {
                // Update runs once before the object reappears, so the overlay rotation and any
                // subclass per-frame state are current when it is shown.
                this.Update();
                enabled = true;
                gameObject.SetActiveRecursively(true);
            }
        }
    }

    protected virtual void OnSateliteControllerZoomed() {
        UpdateScale();
        Refresh();
    }

    protected virtual void SetMaterialColor(Color color) {
        if (gameObject.renderer != null) {
            Material material = gameObject.renderer.material;
            if (material != null) {
                material.color = color;
                // The same colour is also written to the specular and emission colour properties.
                material.SetColor("_SpecColor", color);
                material.SetColor("_Emission", color);
            }
        }
    }

    protected void SetMaterialColor(BaseUnit unit, bool isSelected) {        
        if (unit != null && gameObject != null && gameObject.renderer != null) {
            Color color;

            // The checks run in this order, so a player unit is green even if another flag is also
            // set; units with no matching flag are yellow.
            if (unit.IsPlayerUnit) {
                color = Color.green;
            }
            else if (unit.IsEnemy) {
                color = Color.red;
            }
            else if (unit.IsFriendly) {
                color = Color.blue;
            }
            else {
                color = Color.yellow;
            }

            SetMaterialColor(color);
        }
    }

    protected void SetMaterialColor(BaseUnit unit) {
        if (unit != null) {
            SetMaterialColor(unit, unit.IsSelected);
        }
    }

    public void SelectionChanged(bool selected) {
        if (UnitManager.Instance == null)
            return;

        if (selected) {
            // Only one overlay exists at a time; selecting again while one exists does nothing.
            if (_SelectedOverlay == null && SatelliteMapManager.UnitSelectedPrefab != null) {
                _SelectedOverlay = Instantiate(SatelliteMapManager.UnitSelectedPrefab, transform.position, transform.rotation) as GameObject;
                if (_SelectedOverlay != null) {
                    _SelectedOverlay.name = "SelectedOverlay";
                    _SelectedOverlay.transform.parent = transform;                    
                    // The overlay sits 10 units above the icon at unit scale and takes the icon's
                    // active state, so it stays hidden along with a hidden icon.
                    _SelectedOverlay.transform.localPosition = new Vector3(0, 10, 0);
                    _SelectedOverlay.transform.rotation = Quaternion.identity;                    
                    _SelectedOverlay.transform.localScale = new Vector3(1,1,1);
                    _SelectedOverlay.active = gameObject.active;

                    // For unit icons the unit itself decides the overlay size, and for group icons
                    // the group's main unit does: missiles, torpedoes, sonobuoys and mines get a
                    // 4x overlay, and everything else keeps 1x.
                    if (this is BaseUnitSatMapIcon) {
                        BaseUnitSatMapIcon unitIcon = this as BaseUnitSatMapIcon;
                        BaseUnit unit = unitIcon.Unit;

                        if (unit != null) {
                            if (unit.IsMissileOrTorpedo || unit.IsSonobuoy || unit.IsMine) {
                                _SelectedOverlay.transform.localScale = new Vector3(4, 4, 4);
                            }
                        }
                    }
                    else if (this is BaseGroupSatMapIcon) {
                        BaseGroupSatMapIcon groupIcon = this as BaseGroupSatMapIcon;
                        BaseGroup group = groupIcon.Group;

                        if (group != null) {
                            BaseUnit unit = group.MainUnit;

                            if (unit != null) {
                                if (unit.IsMissileOrTorpedo || unit.IsSonobuoy || unit.IsMine) {
                                    _SelectedOverlay.transform.localScale = new Vector3(4, 4, 4);
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (_SelectedOverlay != null) {
            // Deselecting destroys the overlay, and the next selection creates a fresh one.
            Destroy(_SelectedOverlay);
            _SelectedOverlay = null;
        }
    }

    public void SetSize(SatIconSize size) {
        switch (size) {
            case SatIconSize.Normal:
                ScaleModifier = 1;
                break;
            case SatIconSize.Large:
                ScaleModifier = 1.5f;
                break;
            // Any other size leaves the current modifier unchanged.
            default:
                break;
        }
    }
}
