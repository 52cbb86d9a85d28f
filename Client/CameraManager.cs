using RALRENOR.NavalWar.NWComms.Entities;
using UnityEngine;

/// <summary>
///   Manager for all cameras
/// </summary>
[AddComponentMenu("Manager/Camera Manager")]
public class CameraManager : UnitySingleton<CameraManager>
{
    #region Members
    /// <summary>
    ///   Satelite view Camera
    /// </summary>
    public Camera SateliteCamera;

    /// <summary>
    ///   Cool camera
    /// </summary>
    public Camera CoolCamera;

    /// <summary>
    ///   Effect camera
    /// </summary>
    public Camera EffectsCamera;

    /// <summary>
    ///   Formation camera
    /// </summary>
    public Camera FormationCamera;
    
    /// <summary>
    ///   Terrain And Unit View Camera
    /// </summary>
    public Camera TerrainAndUnitCamera;

    /// <summary>
    /// Exposes SateliteController that resides on the SateliteCamera Object
    /// </summary>
    [HideInInspector]
    public SateliteController SateliteController;
    #endregion

    #region Events n Delegates
    public delegate void SateliteControllerZoomedHandler();

    /// <summary>
    ///   Occurs when the SateliteController is zoomed
    /// </summary>
    public event SateliteControllerZoomedHandler OnSateliteControllerZoomed;

    /// <summary>
    ///   Raises the satelite controller zoomed event.
    /// </summary>
    public void SateliteControllerZoomed()
    {
        if (this.OnSateliteControllerZoomed != null)
        {
            this.OnSateliteControllerZoomed();
        }
    }
    #endregion

    #region Methods

    /// <summary>
    ///   Sets the camera focus.
    /// </summary>
    /// <param name = "positionInfo">The position info.</param>
    public void SetCameraFocus(PositionInfo positionInfo)
    {
        this.SetCameraFocus(positionInfo.ToSatMapPosition());
    }

    /// <summary>
    ///   Sets the camera focus.
    /// </summary>
    /// <param name = "unit">The BaseUnit.</param>
    public void SetCameraFocus(BaseUnit unit)
    {
        this.SetCameraFocus(unit.SatMapPosition);
    }

    /// <summary>
    ///   Sets the camera focus.
    /// </summary>
    /// <param name = "position">The position.</param>
    /// <param name = "moveTime">The move time.</param>
    public void SetCameraFocus(Vector3 position, float moveTime)
    {
        position.y = SateliteCamera.transform.position.y;
        if (moveTime > 0.0f)
        {
            iTween.MoveTo(SateliteCamera.gameObject, position, moveTime);
        }
        else
        {
            SateliteCamera.transform.position = position;
        }
    }

    /// <summary>
    ///   Sets the camera focus.
    /// </summary>
    /// <param name = "position">The position.</param>
    public void SetCameraFocus(Vector3 position)
    {
        this.SetCameraFocus(position, 1.0f);
    }

    #endregion

    #region Overridden from UnitySingelton
    protected override void AwakeDone()
    {
        if (SateliteCamera == null)
        {
            SateliteCamera = Camera.main;
        }

        SateliteController = SateliteCamera.GetComponent<SateliteController>();
    }

    protected override void CopyFieldsToInstance()
    {
        Instance.SateliteCamera = SateliteCamera;
        Instance.CoolCamera = CoolCamera;
        Instance.EffectsCamera = EffectsCamera;
        Instance.FormationCamera = FormationCamera;
        Instance.SateliteController = SateliteController;
		Instance.TerrainAndUnitCamera=TerrainAndUnitCamera;
    } 
    #endregion
}
