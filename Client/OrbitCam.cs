/*
 * Orbits the camera around a target. Each LateUpdate turns mouse drag into yaw and pitch and turns
 * the scroll wheel into a spring-damped zoom distance, then places the camera behind the target's
 * centre along its forward axis. Update can raycast from the target toward the camera and pull the
 * camera in front of anything hit. Setting Target either lerps the camera to a unit in the same
 * group over CameraFadeTime, ignoring input meanwhile, or fades the view out with iTween, switches
 * the target and fades back in.
 */
using System.Collections;
using UnityEngine;

public class OrbitCam : MonoBehaviour
{
    public float YMinLimit = -20;
    public float YMaxLimit = 80;
    public float MinDistance = 1;
    public float MaxDistance = 50f;
    public bool Enabled = true;
    public bool FollowTargetHeight = true;
    public float ZoomSpeed = 10.0f;
    public Vector3 TargetOffset = Vector3.zero;

    [SerializeField] private Transform _Target;
    [SerializeField] private float _XSpeed = 5.0f;
    [SerializeField] private float _YSpeed = 5.0f;
    [SerializeField] private float _Stiffness = 100f;
    [SerializeField] private float _Damping = 10f;
    [SerializeField] private float _Mass = 1f;
    public float TargetHeight;
    /// <summary>
    /// Zoom spring velocity, carried between frames so a scroll keeps easing after input stops.
    /// </summary>
    [SerializeField] private float _Velocity;

    /// <summary>
    /// How far the obstacle raycast pulls the camera toward the target; subtracted from _Distance
    /// in GetNewPosition.
    /// </summary>
    [SerializeField] private float _DistanceOffset;
    [SerializeField] private bool _UseRaycast;
    [SerializeField] private float _MinCameraZoomVelocityThreshold;
    /// <summary>
    /// Accumulated yaw (_X) and pitch (_Y) in degrees; Move turns them into the camera's rotation.
    /// </summary>
    [SerializeField] private float _X;
    [SerializeField] private float _Y;
    /// <summary>
    /// True while a same-group lerp to _WantedTarget runs; LateUpdate then skips input.
    /// </summary>
    private bool _Animating;
    private float _Distance = 10.0f;
    private float _LerpValue;
    private Transform _WantedTarget;
    private Vector3 _FromPosition;

    public Transform Target
    {
        get { return _Target; }
        // A non-null target is not assigned here. A same-group switch, when the manager allows it,
        // lerps and is assigned in LateUpdate. Any other switch goes through FadeInFadeOut. Only
        // null is assigned at once. The group test needs CoolViewUnitGraphics on both the old and
        // new target, and the first target set always fades because _Target is still null.
        set
        {
            bool useGroupBasedFade = true;
            if (value != null)
            {
                if ((_Target != null) && UnitySingleton<CoolViewManager>.Instance.LerpAndNoFadeWhilstInGroup)
                {
                    var newUnitCoolViewGraphics = value.GetComponent<CoolViewUnitGraphics>();
                    var oldUnitCoolViewGraphics = _Target.GetComponent<CoolViewUnitGraphics>();

                    if (newUnitCoolViewGraphics.Unit.GroupId == oldUnitCoolViewGraphics.Unit.GroupId)
                    {
                        _Animating = true;
                        _FromPosition = transform.position;
                        _LerpValue = 0;
                        _WantedTarget = value;
                        useGroupBasedFade = false;
                    }
                }

                if (useGroupBasedFade)
                {
                    StartCoroutine(FadeInFadeOut(UnitySingleton<CoolViewManager>.Instance.CameraFadeTime, value));
                }
            }
            else
            {
                _Target = value;
            }
        }
    }

    private void Update()
    {
        if (_UseRaycast && Target)
        {
            RaycastHit hit;
            Vector3 dir = transform.position - Target.position;
            // Casts from the target toward the camera slightly past _Distance. With _Distance 10
            // and a hit at 6, the offset is 4 + 0.8 = 4.8, so the camera sits 5.2 from the target;
            // the clamp keeps the offset between 0 and _Distance.
            if (Physics.Raycast(Target.position, dir, out hit, _Distance + 0.5f))
            {
                _DistanceOffset = (_Distance - hit.distance) + 0.8f;
                _DistanceOffset = Mathf.Clamp(_DistanceOffset, 0, _Distance);
            }
            else
            {
                _DistanceOffset = 0;
            }
        }
        else
        {
            _DistanceOffset = 0;
        }
    }

    private void LateUpdate()
    {
        if (!_Animating)
        {
            if (Enabled)
            {
                // Move runs every frame, even with zero input, so the camera follows a moving
                // target.
                if (Input.GetMouseButton(0))
                {
                    Move(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")));
                }
                else
                {
                    Move(Vector2.zero);
                }

                Zoom(Input.GetAxis("Mouse ScrollWheel"));
            }
            else
            {
                Move(Vector2.zero);
                Zoom(0.0f);
            }
        }
        else
        {
            // If the wanted target is destroyed during the lerp, the animation ends without
            // switching.
            if (_WantedTarget == null)
            {
                _Animating = false;
                _LerpValue = 0;
            }
            else
            {
                _LerpValue += Time.deltaTime;

                // The end point is recomputed every frame from the live target. With
                // CameraFadeTime 0.5, after 0.25 s the camera is halfway from _FromPosition, and
                // Lerp clamps once past the end.
                Vector3 newPosition = Vector3.Lerp(_FromPosition, GetNewPosition(_WantedTarget), _LerpValue/UnitySingleton<CoolViewManager>.Instance.CameraFadeTime);
                transform.position = newPosition;

                // Only once the lerp time is used up does the wanted target become the real one.
                if (_LerpValue >= UnitySingleton<CoolViewManager>.Instance.CameraFadeTime)
                {
                    _Animating = false;
                    _Target = _WantedTarget;
                    _LerpValue = 0;
                }
            }
        }
    }

    /// <summary>
    /// Tween callbacks: the update writes each step's position, and completion clears _Animating
    /// and commits the target.
    /// </summary>
    private void OnTweenMovementComplete(Transform target)
    {
        _Animating = false;
        _Target = target;
    }

    private void OnTweenMovementUpdate(Vector3 position)
    {
        transform.position = position;
    }

    private Vector3 GetNewPosition(Transform target)
    {
        Vector3 targetOffset = Vector3.zero;
        // Aims at the renderer's bounds centre when there is a renderer, otherwise at the
        // transform's pivot.
        if (target.renderer != null)
        {
            targetOffset = new Vector3(target.renderer.bounds.center.x, target.renderer.bounds.center.y, target.renderer.bounds.center.z);
        }
        else
        {
            targetOffset = new Vector3(target.position.x, target.position.y, target.position.z);
        }

        if (!FollowTargetHeight)
        {
            targetOffset.y = TargetHeight;
        }

        targetOffset += TargetOffset; 

        // Places the camera behind the aim point along its own forward axis. For example, identity
        // rotation, _Distance 10, no offset and aim point (0,1,0) give (0,1,-10).
        return transform.rotation*new Vector3(0, 0, -_Distance + _DistanceOffset) + targetOffset;
    }

    private void Move(Vector2 moveDirection)
    {
        if (Target != null)
        {
            _X += moveDirection.x*_XSpeed;
            // Vertical drag is subtracted from _Y. Only pitch is limited, to YMinLimit through
            // YMaxLimit; yaw accumulates freely.
            _Y -= moveDirection.y*_YSpeed;
            _Y = ExtensionHelper.To360Clamped(_Y, YMinLimit, YMaxLimit);

            var rotation = Quaternion.Euler(_Y, _X, 0); 
            transform.rotation = rotation;

            UpdatePosition();
        }
    }

    private void Zoom(float deltaValue)
    {
        // Snaps small leftover velocity to zero so the spring comes to rest.
        if (Mathf.Abs(_Velocity) < _MinCameraZoomVelocityThreshold)
        {
            _Velocity = 0;
        }
        if (Target != null)
        {
            // Scroll input pushes the spring and damping opposes velocity. For example, scroll
            // 0.1, stiffness 100, damping 10, velocity 0, mass 1 and deltaTime 0.02 give force -10
            // and velocity -0.2; with ZoomSpeed 10 the distance drops by 2, so scrolling forward
            // zooms in.
            float force = -_Stiffness*deltaValue - _Damping*_Velocity;
            float accel = force/_Mass;

            _Velocity += accel*Time.deltaTime;

            _Distance += _Velocity*ZoomSpeed;
            _Distance = Mathf.Clamp(_Distance, MinDistance, MaxDistance);

            if (deltaValue != 0 || _Velocity != 0)
            {
                UpdatePosition();
            }
        }
    }

    private void UpdatePosition()
    {
        transform.position = GetNewPosition(Target);
    }

    /// <summary>
    /// Covers the view, waits fadeTime, switches the target and snaps the camera to it with
    /// Move(Vector2.zero), then uncovers the view. _Animating stays false, so input still orbits
    /// the old target during the fade-out.
    /// </summary>
    public IEnumerator FadeInFadeOut(float fadeTime, Transform target)
    {
        Fade(1f, fadeTime, true, false);
        yield return new WaitForSeconds(fadeTime);
        _Target = target;
        Move(Vector2.zero);
        Fade(0f, fadeTime, false, false);
    }

    /// <summary>
    /// Adds iTween's fade object on the CameraFade layer when asked and switches any NoiseEffect to
    /// noiseEnabled. It then fades the cover to fadeTo over the given seconds: 1 covers the view
    /// and 0 clears it.
    /// </summary>
    public void Fade(float fadeTo, float seconds, bool addCameraFade, bool noiseEnabled)
    {
        if (addCameraFade)
        {
            GameObject fadingGo = iTween.CameraFadeAdd();
            if (fadingGo)
            {
              fadingGo.layer = LayerMask.NameToLayer("CameraFade");
            }
        }
        if (GetComponent<NoiseEffect>() != null)
        {
            GetComponent<NoiseEffect>().enabled = noiseEnabled;
        }

        iTween.CameraFadeTo(fadeTo, seconds);
    }

}
