/*
 * Base class for map graphics that may carry a satellite-map icon. It subscribes to
 * CameraManager's zoom event in Awake and unsubscribes in OnDestroy, routing the event to the
 * overridable OnSateliteControllerZoomed, and forwards refresh, selection and size calls to
 * SatMapIcon when one is set.
 */
using UnityEngine;

public abstract class BaseGraphics : MonoBehaviour
{
    public BaseSatMapIcon SatMapIcon { get; protected set; }

    public bool IsSatMapIconVisible
    {
        get
        {
            return SatMapIcon != null && SatMapIcon.gameObject.active && SatMapIcon.Texture != null;
        }
    }

    /// <summary>
    /// Subclasses that override Awake or OnDestroy must call the base versions to keep the
    /// subscription paired.
    /// </summary>
    protected virtual void Awake()
    {
        if (UnitySingleton<CameraManager>.Instance != null)
        {
            UnitySingleton<CameraManager>.Instance.OnSateliteControllerZoomed += OnSateliteControllerZoomed;
        }
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void OnDestroy()
    {
        if (UnitySingleton<CameraManager>.Instance != null)
        {
            UnitySingleton<CameraManager>.Instance.OnSateliteControllerZoomed -= OnSateliteControllerZoomed;
        }
    }

    protected virtual void OnDisable()
    {
    }

    public void Refresh()
    {
        if (SatMapIcon != null)
        {
            SatMapIcon.Refresh();
        }
    }

    protected virtual void OnSateliteControllerZoomed()
    {
    }

    public void SelectionChanged(bool selected)
    {
        if (SatMapIcon != null)
        {
            SatMapIcon.SelectionChanged(selected);
        }
    }

    public void SetSatIconSize(SatIconSize size)
    {
        if (SatMapIcon != null)
        {
            SatMapIcon.SetSize(size);
        }
    }
}
