/*
 * Drives the 3D model of a game unit in the close-up view. Assigning Unit instantiates the unit's
 * prefab as a child, picks up an optional CoolViewUnitConstraints component and subscribes to the
 * unit's destroyed, updated and position events. Position events call UpdateTransform, which maps
 * the unit's coordinate into scene space relative to the manager's current origin and records a
 * start pose and a target pose; Update then blends between the two over one second unless the move
 * was snapped. Update events turn fire level and damage percent into pooled effect objects. Weapon
 * fire, flares and destruction run as coroutines, and destruction ends by clearing Unit and
 * destroying this game object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms;
/// <summary>
/// Moves a gameobject to a new position.
/// </summary>
public class CoolViewUnitGraphics : MonoBehaviour
{
	#region Members

	private BaseUnit _Unit;
	private GameConstants.FireLevel _FireLevel;
	private CoolViewManager.DamageTypes _DamageLevel;
	private float _Width;
	private float _Height;
	private float _LastPositionTime;

	[SerializeField]
	private bool _Debug;
	private float _Duration;
	private Vector3 _LastPosition = Vector3.zero;
	private Vector3 _NewPosition = Vector3.zero;
	private Quaternion _LastRotation = Quaternion.identity;
	private Quaternion _NewRotation = Quaternion.identity;
	private bool _LockRotation;
	private EngineSound _EngineSound;
	private GameObject _FireEffect;
	private GameObject _DamageEffect;
	private float _LastHeight;
	private CoolViewUnitConstraints _Constraints;
	/// <summary>
	/// -1 marks the bounds size as not yet measured; BoundsSize measures it on first read and
	/// caches it.
	/// </summary>
	private float _BoundsSize = -1f;
	/// <summary>
	/// Only counted down in Update; nothing shown here sets it above zero.
	/// </summary>
	private float _OverLandCoolDown;
	private AudioSource _FireAlarmSound;
	private CoolViewManager _CoolViewManagerInstance;

	#endregion

	#region Properties

	public BaseUnit Unit
	{
		get { return _Unit; }
		// Handlers are detached from the previous unit first, so a reassigned or destroyed
		// component stops reacting to that unit's events.
		set
		{
			if (_Unit != value)
			{
				if (_Unit != null)
				{
					_Unit.OnUnitDestroyed -= Unit_OnDestroyed;
					_Unit.OnUpdated -= Unit_OnUpdated;
					_Unit.OnPositionUpdated -= Unit_OnPositionUpdated;
				}

				_Unit = value;

				if (_Unit != null)
				{
					var pf = UnitManager.Instance.GetUnitGraphics(_Unit, true);
					if (pf != null)
					{
						// The clone is parented under this object, so the GetComponentInChildren
						// searches below find components on the prefab.
						pf = Instantiate(pf) as GameObject;
						pf.transform.parent = transform;

						// Copy all children to original layer
						pf.SetLayerRecursively(gameObject.layer);

						_EngineSound = pf.GetComponentInChildren<EngineSound>();
					}
					else
					{
						Debug.LogError("No 3D prefab found for unit: " + _Unit.Name + " (" + _Unit.ModelFileName + ")");
						enabled = false;
					}

					// Don't continue setting up the when something goes wrong so we don't get errors later on
					if (!enabled) return;

					_Constraints = GetComponentInChildren<CoolViewUnitConstraints>();

					_Unit.OnUnitDestroyed += Unit_OnDestroyed;
					_Unit.OnUpdated += Unit_OnUpdated;
					_Unit.OnPositionUpdated += Unit_OnPositionUpdated;

					// Start off the current speed
					if (_EngineSound != null)
					{
						_EngineSound.SetSpeed(_Unit.ActualSpeed, false);
					}

					if (pf.audio != null)
					{
						pf.audio.minDistance = MinCameraDistance;
						pf.audio.maxDistance = MaxCameraDistance;
					}
				}

				// When Unit is set to null, this returns at once, because UpdateTransform needs a
				// unit.
				UpdateTransform(true);
			}
		}
	}

	public GameConstants.FireLevel FireLevel
	{
		get { return _FireLevel; }
		set
		{
			// Repeated updates with the same level are ignored, so an effect already playing is
			// not restarted.
			if (_FireLevel != value)
			{
				if (_FireEffect != null)
				{
					// The old effect is handed to ResetEffect before a new one is chosen. The
					// alarm sound is stopped only when a fire effect existed.
					this.StartCoroutine(_FireEffect.ResetEffect());

					_FireEffect = null;

					// Pause/stop the fire alarm sound
					if (_FireAlarmSound != null)
					{
						_FireAlarmSound.Stop();
						Destroy(_FireAlarmSound.gameObject);
						_FireAlarmSound = null;
					}
				}

				_FireLevel = value;

				// The new level is stored even when no effect is shown. Effects appear only when
				// constraints exist and allow them.
				if (ShowDamageEffect && _FireLevel > GameConstants.FireLevel.NoFire)
				{
					var effectName = _CoolViewManagerInstance.GetFireEffectName(value, Unit.IsAircraft);
					// If the manager has no effect for this level, the level stays recorded with
					// no effect attached.
					if (effectName == null) return;

					_FireEffect = UnitySingleton<ObjectPoolManager>.Instance.GetObjectForType(effectName);
					_FireEffect.transform.position = transform.position;
					_FireEffect.transform.parent = transform;
					_FireEffect.SetActiveRecursively(true);
					_FireEffect.SendMessage("SetCamera", CameraManager.Instance.CoolCamera, SendMessageOptions.DontRequireReceiver);
					_FireEffect.SendMessage("SetLayerHeight", LayerHeight, SendMessageOptions.DontRequireReceiver);

					if (Unit.IsSurfaceShip || Unit.IsLandInstallation)
					{
						// Only surface ships and land installations get the looping alarm. It is
						// attached at the camera target offset and uses this unit's audible
						// distance range.
						_FireAlarmSound = _CoolViewManagerInstance.SoundFireAlarm.Play(transform, CameraTargetOffset, MinCameraDistance, MaxCameraDistance);
					}
				}
			}
		}
	}

	public CoolViewManager.DamageTypes DamageLevel
	{
		get { return _DamageLevel; }
		set
		{
			if (_DamageLevel != value)
			{
				if (_DamageEffect != null)
				{
					// Same swap pattern as FireLevel. The old effect is reset before the new level
					// is applied.
					this.StartCoroutine(_DamageEffect.ResetEffect());

					_DamageEffect = null;
				}

				_DamageLevel = value;

				if (ShowDamageEffect && _DamageLevel > CoolViewManager.DamageTypes.NoDamage)
				{
					var effectName = _CoolViewManagerInstance.GetDamageEffectName(value);
					if (effectName == null) return;

					_DamageEffect = UnitySingleton<ObjectPoolManager>.Instance.GetObjectForType(effectName);
					_DamageEffect.transform.position = transform.position;
					_DamageEffect.transform.parent = transform;
					_DamageEffect.SetActiveRecursively(true);
					_DamageEffect.SendMessage("SetCamera", CameraManager.Instance.CoolCamera, SendMessageOptions.DontRequireReceiver);
					_DamageEffect.SendMessage("SetLayerHeight", LayerHeight, SendMessageOptions.DontRequireReceiver);

					// The damage effect takes the unit's current orientation. The fire effect is
					// only positioned.
					_DamageEffect.transform.rotation = transform.rotation;
				}
			}
		}
	}

	public Vector3 ExplosionOffset
	{
		get 
		{
			if (_Constraints)
			{
				return _Constraints.ExplosionsOffset;
			}

			return Vector3.zero;

		}
	}

	public float LayerHeight
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.LayerHeight;
			}

			return 1f;
		}
	}

	/// <summary>
	/// Gives the lower limit on the pitch angle (Euler x) that Update applies to aircraft, missiles
	/// and submarines. Helicopters use HelicopterForwardYaw here, and Update also uses that value
	/// as their forward tilt. Units of other kinds without constraints get 0.
	/// </summary>
	public float MinYaw
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.MinYaw;
			}
			else if (Unit != null)
			{
				if (Unit.IsAircraft || Unit.IsMissileOrTorpedo)
				{
					if (Unit.IsHelicopter)
						return _CoolViewManagerInstance.HelicopterForwardYaw;
					else
						return _CoolViewManagerInstance.MinAircraftYaw;
				}
				if (Unit.IsSubmarine)
				{
					return _CoolViewManagerInstance.MinSubmarineYaw;
				}
			}
			return 0f;
		}
	}

	public float MaxYaw {
		get
		{
			if (_Constraints)
			{
				return _Constraints.MaxYaw;
			}
			else if (Unit != null)
			{
				if (Unit.IsAircraft || Unit.IsMissileOrTorpedo)
				{
					return _CoolViewManagerInstance.MaxAircraftYaw;
				}
				if (Unit.IsSubmarine)
				{
					return _CoolViewManagerInstance.MaxSubmarineYaw;
				}
			}
			return 0f;
		}
	}
	/// <summary>
	/// Gives the roll limits for the banking offset that Update applies to aircraft. Without
	/// constraints, units that are not aircraft, missiles or torpedoes get 0.
	/// </summary>
	public float MinRoll
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.MinRoll;
			}
			else if (Unit != null)
			{
				if (Unit.IsAircraft || Unit.IsMissileOrTorpedo)
				{
					return _CoolViewManagerInstance.MinAircraftRoll;
				}
			}
			return 0f;
		}
	}

	public float MaxRoll
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.MaxRoll;
			}
			else if (Unit != null)
			{
				if (Unit.IsAircraft || Unit.IsMissileOrTorpedo)
				{
					return _CoolViewManagerInstance.MaxAircraftRoll;
				}
			}
			return 0f;
		}
	}
	public float MinCameraY
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.MinCameraY;
			}
            return _CoolViewManagerInstance.MinCameraY;
		}
	}

	public float MaxCameraY
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.MaxCameraY;
			}
            return _CoolViewManagerInstance.MaxCameraY;
		}
	}

	public float MinCameraDistance
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.MinCameraDistance;
			}

			// Without constraints, the camera range is derived from the model size. For example,
			// bounds of 20 units give 20 to 60 (3 × 20) in MaxCameraDistance.
			return BoundsSize;
		}
	}

	public float MaxCameraDistance
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.MaxCameraDistance;
			}

			return BoundsSize * 3;
		}
	}

	public Vector3 CameraTargetOffset
	{
		get
		{
			if (_Constraints)
			{
				return _Constraints.CameraTargetOffset;
			}

			return Vector3.zero;
		}
	}

	public CoolViewUnitConstraints.FirePlatform FirePlatform
	{
		get
		{
			if (_Constraints)
			{
				// Returns a random platform of any type, or null when the list is empty.
				if (_Constraints.GunFirePlatforms.Length == 0) return null;

				return _Constraints.GunFirePlatforms[UnityEngine.Random.Range(0, _Constraints.GunFirePlatforms.Length)];
			}

			return null;
		}
	}

	public float BoundsSize
	{
		get
		{
			// The first read measures the collider or renderer bounds. A model with neither caches
			// 0.
			if (_BoundsSize == -1)
			{
				_BoundsSize = GetBoundsSize();
			}
			return _BoundsSize;
		}
	}

	public bool ShowDamageEffect
	{
		get { return _Constraints != null ? _Constraints.ShowDamageEffect : false; }
	}

	public float BurnTimeS
	{
		// Without constraints, the burn and sink phases last 5 seconds.
		get { return _Constraints != null ? _Constraints.BurnTimeS : 5; }
	}

	public GameObject Afterburner
	{
		get { return _Constraints != null ? _Constraints.Afterburner : null; }
	}

	#endregion

	#region Mono events

	void OnEnable()
	{
		// The manager is cached here. UpdateTransform does nothing until this has run.
		_CoolViewManagerInstance = UnitySingleton<CoolViewManager>.Instance;
		UnitySingleton<CoolViewManager>.Instance.OnOriginChanged += OnOriginChanged;
	}

	void OnDisable()
	{
		// Guards against the singleton already being gone during teardown. RunDestroyAnimation
		// sets enabled to false, which also lands here and stops origin updates.
		if (UnitySingleton<CoolViewManager>.Instance != null)
		{
			UnitySingleton<CoolViewManager>.Instance.OnOriginChanged -= OnOriginChanged;
		}
	}

	void OnDestroy()
	{
		// Going through the setter unsubscribes from the unit's events.
		Unit = null;
	}

	/// <summary>
	/// When the movingobject has been instantiated, this method lerps it towards the moving position.
	/// </summary>
	void Update()
	{
		// If no new position is set, update position from the unit
		if (_NewPosition == Vector3.zero || Time.time - _LastPositionTime > 3)
		{
			// UpdateTransform also throttles itself to one accepted call per 0.1 s. A target of
			// exactly zero is treated as not set.
			UpdateTransform(true);
		}

		if (_OverLandCoolDown > 0)
		{
			_OverLandCoolDown -= Time.deltaTime;
		}

        // The blend factor grows by frame time and is capped at 1, so each move takes about one
        // second whatever the interval between position updates.
        _Duration = Mathf.Clamp01(_Duration + Time.deltaTime);
        transform.position = Vector3.Lerp(_LastPosition, _NewPosition, _Duration);

		if (!_LockRotation)
		{
			var newRotationOffset = Quaternion.identity;

			// The angle adjustments below are written back into _NewRotation. They are reapplied
			// each frame until that target pose is reached or replaced.
			if(_LastRotation != _NewRotation)
			{
				var newRotation = _NewRotation.eulerAngles;
				var oldRotation = _LastRotation.eulerAngles - newRotation;

				if (Unit.IsAircraft)
				{
                    // Pitch is clamped before the helicopter and climb adjustments. For
                    // helicopters it is then replaced outright: level at 50 kph or less, otherwise
                    // tilted to MinYaw.
                    newRotation.x = Mathf.Clamp(newRotation.x, MinYaw, MaxYaw);

					if (Unit.IsHelicopter)
					{
						if (Unit.ActualSpeedKph <= 50)
						{
							newRotation.x = 0f;
						}
						else
						{
							newRotation.x = MinYaw;
						}
					}
					else
					{
						// A fixed-wing aircraft whose height is the same or rising has its pitch
						// sign flipped.
						if (_LastHeight <= transform.position.y)
						{
							newRotation.x *= -1;
						}
					}

					// Hack for if we are near the north pole and travelling around the clock
					if (Mathf.Abs(oldRotation.y) > 180)
					{
						// Wraps the heading change into the range -180 to 180. For example, last
						// heading 350 and new heading 10 give 340, which becomes -20.
						oldRotation.y -= Mathf.Sign(oldRotation.y) * 360f;
					}

					// Make plane roll around Z axis
					newRotationOffset = Quaternion.Euler(Vector3.forward * Mathf.Clamp(oldRotation.y, MinRoll, MaxRoll));
				}
				else if (Unit.IsSubmarine)
				{

					if (_LastHeight <= transform.position.y)
					{
						newRotation.x *= -1;
					}
					// Submarines stay level until the last recorded height is deeper than the
					// manager's threshold. Below that depth, pitch is clamped to the submarine
					// limits.
					if (Mathf.Abs(_LastHeight) > _CoolViewManagerInstance.MinSubmarineDepthThreshold)
					{
						newRotation.x = Mathf.Clamp(newRotation.x, MinYaw, MaxYaw);
					}
					else
					{
						newRotation.x = 0;
					}
				}

				_NewRotation.eulerAngles = newRotation;

				_LastHeight = transform.position.y;
			}

			// Land installations are never rotated here. Their rotation changes only when
			// UpdateTransform snaps.
			if (!Unit.IsLandInstallation)
			{
				transform.rotation = Quaternion.Lerp(_LastRotation, _NewRotation * newRotationOffset, _Duration);
			}
		}
	}

	#endregion

	public void UpdateTransform(bool snap)
	{
		// Calls within 0.1 s of the last accepted one are dropped, including snap requests.
		if (Unit == null || Unit.Position == null || Time.time - _LastPositionTime < 0.1f || _CoolViewManagerInstance == null) return;

		// The unit's position is projected to pixel space and then offset by the manager's current
		// pixel origin. For example, unit (510, 300) minus origin (500, 280) gives x 10 and z 20,
		// placed at (-10, y, -20).
		var pixelValue = _CoolViewManagerInstance.CalculatePixelvalue(CoordinateHelper.ToOrthoProjectedCoordinate(new Coordinate(Unit.Position)));

		var xPos = pixelValue.x - _CoolViewManagerInstance.CurrentPixelValue.x;
		var zPos = pixelValue.y - _CoolViewManagerInstance.CurrentPixelValue.y;
		// Heights are scaled by 1/32, so 320 m gives 10 scene units. The same factor is applied to
		// MinHeightOverLandM below.
		var yPos = Unit.Position.HeightOverSeaLevelM * 0.03125f;

		_NewPosition = new Vector3(-xPos, yPos, -zPos);

		if (_CoolViewManagerInstance.ForceUnitsOverTerrain)
		{
			if (Unit.IsLandInstallation)
			{
				RaycastHit hit;
				// Casts down from 200 units high over at most 200 units. A hit seats the
				// installation on the surface; a miss keeps its current height.
				if (Physics.Raycast(new Vector3(_NewPosition.x, 200f, _NewPosition.z), -Vector3.up, out hit, 200f))
				{
					_NewPosition.y = hit.point.y;
				}
				else
				{
					_NewPosition.y = transform.position.y;
				}
			}
			else
			{
				RaycastHit hit;

				// Only units above sea level are lifted. They are raised to at least the ground
				// height plus the scaled minimum height over land.
				if (Unit.HeightOverSeaLevelM > 0 && Physics.Raycast(new Vector3(_NewPosition.x, 200f, _NewPosition.z), -Vector3.up, out hit, 200f))
				{
					var min = hit.point.y + (_CoolViewManagerInstance.MinHeightOverLandM * 0.03125f);

					if (_NewPosition.y < min)
					{
						_NewPosition.y = min;
					}
				}
			}
		}

		_LastPositionTime = Time.time;
		
		// Set start position to current position
		_LastPosition = transform.position;
		// The blend starts from wherever the model is now, so a new target taken mid-move
		// continues smoothly.
		_LastRotation = transform.rotation;

		var northPosition = _CoolViewManagerInstance.NorthPolePosition;
		northPosition.y = _NewPosition.y;

		// Heading is built by facing the manager's north pole position at the unit's own height,
		// then turning by the unit's bearing around the up axis.
		var lookAtRot = northPosition - _NewPosition;
		var newRotLook = Quaternion.identity;
		// If the unit sits exactly at the pole position, the look direction is zero, so identity
		// is used instead.
		if (lookAtRot != Vector3.zero)
		{
			newRotLook = Quaternion.LookRotation(lookAtRot);
		}

		
		
		var newRotBearing = Quaternion.AngleAxis(Unit.Position.BearingDeg, Vector3.up);
		_NewRotation = (newRotLook * newRotBearing);
		
		// Restart animation duration
		_Duration = 0;

		// Unlock position (if it has been locked because we snapped to position and rotation)
		_LockRotation = false;

		// Jumps of more than 1000 units are snapped as well as explicit snaps. Locking rotation
		// stops Update from applying its pitch and roll changes until the next UpdateTransform.
		if (snap || Vector3.Distance(_NewPosition, _LastPosition) > 1000)
		{
			transform.position = _NewPosition;
			transform.rotation = _NewRotation;

			// Done with animation
			_Duration = 1;

			// Lock so animation doesnt move unit away from new proper position and rotation
			_LockRotation = true;
		}

		if (_EngineSound != null)
		{
			_EngineSound.SetSpeed(Unit.ActualSpeed);
		}

		if (Afterburner != null)
		{
			// The afterburner is shown only at Flank speed. The active check avoids reactivating
			// the hierarchy on every update.
			if (Unit.ActualSpeed == GameConstants.UnitSpeedType.Flank)
			{
				if (!Afterburner.active) Afterburner.SetActiveRecursively(true);
			}
			else
			{
				if (Afterburner.active) Afterburner.SetActiveRecursively(false);
			}
		}
	}

	public enum FirePlatformType
	{
		Missile,
		Gatling,
		Cannon,
		Torpedo,
		PlayerMissile,
		PlayerShip,
		Submarine,
		Vessel
	}

	private enum KillAnimationTypes
	{
		None,
		Fade,
		Fall,
		Sink
	}

	/// <summary>
	/// Wraps the coroutine so callers can fire without starting it themselves.
	/// </summary>
	public void Fire(FirePlatformType type, int noOfRounds, Vector3 rotation, UnitClass unitClass = null)
	{
		this.StartCoroutine(FireCoroutine(type, noOfRounds, rotation, unitClass));
	}

	private IEnumerator FireCoroutine(FirePlatformType type, int noOfRounds, Vector3 rotation, UnitClass unitClass = null)
	{
		// Chooses a random platform of the requested type and gives up when there is none. Rounds
		// are capped at its MaxAmount; for example, 8 requested with a maximum of 4 fires 4.
		var pp = GetFirePlatformByType(type);
		if (pp == null) yield break;

		if (noOfRounds > pp.MaxAmount) noOfRounds = pp.MaxAmount;

		if (noOfRounds <= 0) yield break;

		// Start missiles/torpedo firing
		if (type == FirePlatformType.Missile || type == FirePlatformType.Torpedo)
		{
			var prefabName = (type == FirePlatformType.Torpedo ? "TorpedoLaunch" : "MissileLaunch");

			var isAircraft = false;
			if (unitClass != null)
			{
				isAircraft = unitClass.IsAircraft;
				// Aircraft launches use a separate prefab. They get no impulse and a zero reset
				// delay.
				if(isAircraft)
				{
					prefabName = "aircraft_missile_small";
				}	
			}

			var missiles = new List<GameObject>();
			for (var i = 0; i < noOfRounds; i++)
			{
				var r = UnitySingleton<ObjectPoolManager>.Instance.GetObjectForType(prefabName);
				// An empty pool ends spawning early. Rounds already spawned still fly.
				if (r == null) break;

				r.transform.position = pp.Platform.position;
				r.SetActiveRecursively(true);
				r.SendMessage("SetCamera", CameraManager.Instance.CoolCamera, SendMessageOptions.DontRequireReceiver);
				r.transform.parent = transform;
				r.SetLayerRecursively(LayerMask.NameToLayer("CoolView"));

				if (!isAircraft)
				{
					// Each round needs a Rigidbody. The push follows the platform direction plus
					// the unit's forward direction, scaled by MissileForce.
					r.rigidbody.AddForce((pp.Direction + transform.forward) * _CoolViewManagerInstance.MissileForce, ForceMode.Impulse);
				}

				missiles.Add(r);
			}

			foreach (var r in missiles)
			{
				this.StartCoroutine(r.ResetEffect(isAircraft ? 0 : _CoolViewManagerInstance.MissileLifeTimeS));
			}

			yield break;
		}

		// OK, machine gun or cannon it is
		var aimTime = UnityEngine.Random.Range(0.5f, 1.5f);

		if (rotation == Vector3.zero) rotation = pp.GetRandomRotation();

		if (rotation != Vector3.zero)
		{
			iTween.RotateTo(pp.Platform.gameObject, iTween.Hash("rotation", rotation, "time", aimTime, "islocal", true));

			yield return new WaitForSeconds(aimTime);
		}

		var isCannon = type == FirePlatformType.Gatling;
		// The Gatling type selects the Gatling prefab; every other type uses GunFire.
		var prefabNameFire = (isCannon ? "Gatling" : "GunFire");
		for (var i = 0; i < noOfRounds; i++)
		{
			var r = UnitySingleton<ObjectPoolManager>.Instance.GetObjectForType(prefabNameFire);
			if (r == null) yield break;

			r.transform.position = pp.FirePosition;
			r.transform.rotation = pp.Platform.rotation;
			r.transform.parent = transform;
			r.SetActiveRecursively(true);
			r.SetLayerRecursively(LayerMask.NameToLayer("CoolView"));

			// Fade out while playing sound
			var length = 0f;

			// Each shot lives as long as its audio clip, or 0 without one. All rounds are spawned
			// in the same frame.
			if (r.audio && r.audio.clip) length = r.audio.clip.length;

			this.StartCoroutine(r.ResetEffect(length));
		}
	}

	public void CastFlares(int count)
	{
		this.StartCoroutine(DoCastFlares(count));
	}

	/// <summary>
	/// Drops one flare per step, spaced a random 0.1 to 0.2 s apart. A count of 0 or less drops
	/// none.
	/// </summary>
	public IEnumerator DoCastFlares(int count)
	{
		for (var i = 0; i < count; i++)
		{
			this.StartCoroutine(DoCastFlares());

			yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.2f));
		}
	}

	public IEnumerator DoCastFlares()
	{
		var go = UnitySingleton<ObjectPoolManager>.Instance.GetObjectForType("Flare");
		if (go == null) yield break;

		// The flare copies the unit's pose but is not parented to it, unlike the weapon effects.
		go.transform.position = transform.position;
		go.transform.rotation = transform.rotation;
		go.SetActiveRecursively(true);

		yield return this.StartCoroutine(go.ResetEffect(2.5f));
	}

	#region Private functions

	private float GetBoundsSize()
	{
		// Tries a collider first, then a renderer. With neither, the empty default bounds give 0.
		var bounds = new Bounds();
		var col = GetComponentInChildren<Collider>();

		if (col != null)
		{
			bounds = col.bounds;
		}
		else
		{
			var ren = GetComponentInChildren<Renderer>();

			if (ren != null)
			{
				bounds = ren.bounds;
			}
		}

		// Only the horizontal extents count. For example, a 12 × 80 footprint gives 80, whatever
		// the height.
		return Mathf.Max(bounds.size.x, bounds.size.z);
	}

	private CoolViewManager.DamageTypes GetDamageLevel(int damagePercent)
	{
		// The checks run in order, so 10 or less gives NoDamage, 11 to 29 Low, 30 to 59 Medium, 60
		// to 89 High, and 90 or more VeryHigh.
		if (damagePercent <= 10)
		{
			return CoolViewManager.DamageTypes.NoDamage;
		}
		if (damagePercent >= 90)
		{
			return CoolViewManager.DamageTypes.VeryHighDamage;
		}
		if (damagePercent >= 60)
		{
			return CoolViewManager.DamageTypes.HighDamage;
		}
		if (damagePercent >= 30)
		{
			return CoolViewManager.DamageTypes.MediumDamage;
		}
		return CoolViewManager.DamageTypes.LowDamage;
	}

	/// <summary>
	/// Waits for all particle emitters to hit their life span then destroys the game object
	/// </summary>
	/// <param name="emitters">The emitters from the particle system</param>
	/// <param name="go">The gameobject to destroy (optional). If null the emitters game object will be destroyed</param>
	private IEnumerator DestroyParticleSystemWhenDone(ParticleEmitter[] emitters, GameObject go)
	{
		// No delay and no pooling. When go is null, nothing is destroyed by this routine;
		// RunDestroyAnimation passes null and destroys its own object afterwards.
		return DestroyParticleSystemWhenDone(emitters, go, 0, false);
	}

	/// <summary>
	/// Waits for all particle emitters to hit their life span then destroys the game object
	/// </summary>
	/// <param name="emitters">The emitters from the particle system</param>
	/// <param name="go">The gameobject to destroy (optional). If null the emitters game object will be destroyed</param>
	private IEnumerator DestroyParticleSystemWhenDone(ParticleEmitter[] emitters, GameObject go, float waitForSeconds, bool poolObject)
	{
		if (waitForSeconds > 0) yield return new WaitForSeconds(waitForSeconds);

		foreach (var emitter in emitters)
		{
			// Emission is switched off first, so existing particles can die out.
			emitter.emit = false;
		}

		// Polls once per frame until no live emitter has particles left.
		while (CheckEmittersParticleCount(emitters, 0))
		{
			yield return null;
		}

		if (go != null)
		{
			if (poolObject)
			{
				UnitySingleton<ObjectPoolManager>.Instance.PoolObject(go);
			}
			else
			{
				Destroy(go);
			}
		}
	}

	/// <summary>
	/// Checks there is at least one emitter with a particle count greater than the minimum
	/// </summary>
	/// <param name="emitter">The emitters</param>
	/// <param name="minCount">The minimum partitcle count</param>
	/// <returns>True if there is an emitter with a particle count greater than the minimum</returns>
	private bool CheckEmittersParticleCount(IEnumerable<ParticleEmitter> emitters, int minCount)
	{
		// Emitters that were already destroyed are skipped. An empty set returns false, which ends
		// the waiting loop at once.
		return emitters.Where(emitter => emitter).Any(emitter => emitter.particleCount > minCount);
	}

	private Vector3 GetRandomAngularVelocity()
	{
		if (_Constraints)
		{
			// Each axis is drawn independently between the constraint's minimum and maximum kill
			// rotation.
			return new Vector3(
				(UnityEngine.Random.Range(_Constraints.KillRotationMin.x, _Constraints.KillRotationMax.x)),

				(UnityEngine.Random.Range(_Constraints.KillRotationMin.y, _Constraints.KillRotationMax.y)),

				(UnityEngine.Random.Range(_Constraints.KillRotationMin.z, _Constraints.KillRotationMax.z)));
		}

		return Vector3.zero;
	}

	private KillAnimationTypes GetAnimationType(BaseUnit unit)
	{
		// The first match wins. Anything above sea level that is not a missile or torpedo falls,
		// ships and submarines at or below sea level sink, and land installations fade.
		if (unit.HeightOverSeaLevelM > 0 && !unit.IsMissileOrTorpedo)
		{
			return KillAnimationTypes.Fall;
		}
		else if (unit.IsSubmarine || unit.IsSurfaceShip)
		{
			return KillAnimationTypes.Sink;
		}
		else if (unit.IsLandInstallation)
		{
			return KillAnimationTypes.Fade;
		}

		return KillAnimationTypes.None;
	}

	private CoolViewUnitConstraints.FirePlatform GetFirePlatformByType(FirePlatformType type)
	{
		if (!_Constraints) return null;

		// Chooses uniformly among the platforms of the given type. Returns null when constraints
		// or matches are missing.
		var fps = _Constraints.GunFirePlatforms.ToList().FindAll(f => f.Type == type);
		if (fps.Count == 0) return null;

		return fps[UnityEngine.Random.Range(0, fps.Count)];
	}

	#endregion

	#region Event handlers

	/// <summary>
	/// After an origin shift, land installations snap to their new place. Other units blend toward
	/// it, or snap when the move exceeds 1000 units.
	/// </summary>
	private void OnOriginChanged(Vector2 origin)
	{
		// Recalculate position of land installations
		UpdateTransform(Unit != null && Unit.IsLandInstallation);
	}

	private void Unit_OnUpdated(BaseUnit unit)
	{
		// Both setters ignore unchanged values, so frequent updates do not restart effects.
		FireLevel = unit.FireLevel;
		DamageLevel = GetDamageLevel(unit.DamagePercent);
	}

	private void Unit_OnPositionUpdated(BaseUnit unit)
	{
		// Land installations always snap; moving units blend.
		UpdateTransform(unit.IsLandInstallation);
	}

	private void Unit_OnDestroyed(BaseUnit unit)
	{
		if (Unit == unit)
		{
			// A killed unit animates according to its kind. A unit removed without being killed
			// fades, except missiles and torpedoes, which just wait and then vanish.
			if (unit.IsKilled)
			{
				RunDestroyAnimation();
			}
			else
			{
				KillAnimationTypes animationType = KillAnimationTypes.Fade;
				if (unit.IsMissileOrTorpedo) animationType = KillAnimationTypes.None;

				this.StartCoroutine(RunDestroyAnimation(animationType));
			}
		}
	}

	#endregion

	#region Destroy animation

	/// <summary>
	/// Runs the destroy animation for this unit then destroys _Unit
	/// </summary>
	public void RunDestroyAnimation()
	{
		this.StartCoroutine(RunDestroyAnimation(GetAnimationType(Unit)));
	}

	/// <summary>
	/// Runs the destroy animation then destroys this game object.
	/// </summary>
	/// <param name="animationType">The type of animation</param>
	/// <returns></returns>
	private IEnumerator RunDestroyAnimation(KillAnimationTypes animationType)
	{
		// Disabling the component stops Update from moving the model and, through OnDisable, stops
		// origin updates.
		if (Unit == null) yield break;

		// Stop updating
		enabled = false;

		// Renderers are collected up front so they can be faded or hidden later.
		var renders = GetComponentsInChildren<MeshRenderer>();

		GameObject particleHolder = null;
		GameObject fireEffect;

		switch (animationType)
		{
			case KillAnimationTypes.None:
				// Waits BurnTimeS and destroys the object straight away, skipping the particle
				// wait and the Unit reset at the end.
				yield return new WaitForSeconds(BurnTimeS);

				Destroy(gameObject);
				yield break;
			case KillAnimationTypes.Fade:

				if (Unit.IsSurfaceShip && _CoolViewManagerInstance.SoundShipSinking != null)
				{
					_CoolViewManagerInstance.SoundShipSinking.Play(transform.position, MinCameraDistance, MaxCameraDistance);
				}
				else if(Unit.IsSubmarine && _CoolViewManagerInstance.SoundSubmarineSinking != null)
				{
					_CoolViewManagerInstance.SoundSubmarineSinking.Play(transform.position, MinCameraDistance, MaxCameraDistance);
				}

				// Fade color to 0 over a period of time
				foreach (var render in renders)
				{
					if (render.material.HasProperty("_Color"))
					{
						// Fades each renderer with a _Color property to zero alpha over
						// KillFadeOutTimeS, then waits that long.
						var args = new object[] { "alpha", 0, "time", _CoolViewManagerInstance.KillFadeOutTimeS, "includechildren", false };
						iTween.FadeTo(render.gameObject, iTween.Hash(args));
					}
				}

				yield return new WaitForSeconds(_CoolViewManagerInstance.KillFadeOutTimeS);

				break;
			case KillAnimationTypes.Fall:

				// Add rigid body
				Unit.CoolViewGraphics.gameObject.AddComponent<Rigidbody>();
				// The physics body takes over the fall, with a random spin and 10 units per second
				// of forward velocity.
				Unit.CoolViewGraphics.gameObject.rigidbody.angularVelocity = GetRandomAngularVelocity();
				Unit.CoolViewGraphics.gameObject.rigidbody.velocity = transform.forward * 10;

				// Fire effect
				fireEffect = UnitySingleton<ObjectPoolManager>.Instance.GetObjectForType("Fire_Aircraft");
				fireEffect.transform.position = transform.position;
				fireEffect.transform.parent = transform;
				fireEffect.SetActiveRecursively(true);
				fireEffect.SendMessage("SetCamera", CameraManager.Instance.CoolCamera, SendMessageOptions.DontRequireReceiver);
				fireEffect.SendMessage("SetLayerHeight", LayerHeight, SendMessageOptions.DontRequireReceiver);

				// Set particle emitters to use world space
				foreach (var emitter in gameObject.GetComponentsInChildren<ParticleEmitter>())
				{
					emitter.useWorldSpace = true;
				}

				var groundLayerNumber = LayerMask.NameToLayer("Terrain");
				var isOverLand = false;

				// The fall ends at y 0. If terrain was detected below and the ray then stops
				// hitting it, the loop ends early and the crash counts as over land.
				while (transform.position.y > 0)
				{
					if (Physics.Raycast(transform.position, -Vector3.up, 1000, 1 << groundLayerNumber))
					{
						isOverLand = true;
					}
					else if (isOverLand)
					{
						break;
					}

					// If unit we are watching hits ground, reset the camera
					if (_CoolViewManagerInstance.WatchUnit == transform)
					{
						if (_CoolViewManagerInstance.OrbitCam.Target != null)
						{
							_CoolViewManagerInstance.OrbitCam.Target = null;
						}
						_CoolViewManagerInstance.OrbitCam.transform.LookAt(transform);
					}
					yield return null;
				}

				// Unit hit ground or water - remove renders
				foreach (var render in renders)
				{
					render.enabled = false;
				}

				if (Unit.IsAircraft && isOverLand && _CoolViewManagerInstance.SoundPlaneCrashLand != null)
				{
					_CoolViewManagerInstance.SoundPlaneCrashLand.Play(transform.position, MinCameraDistance, MaxCameraDistance);
				}
				else if (Unit.IsAircraft && !isOverLand && _CoolViewManagerInstance.SoundPlaneCrashWater != null)
				{
					_CoolViewManagerInstance.SoundPlaneCrashWater.Play(transform.position, MinCameraDistance, MaxCameraDistance);
				}
				
				// Create a holder for the particle emitters to be separate from the game object
				particleHolder = new GameObject("ParticleHolder for " + Unit.Id);
				particleHolder.transform.position = Unit.CoolViewGraphics.transform.position;
				fireEffect.transform.parent = particleHolder.transform;

				// Explode
				_CoolViewManagerInstance.SpawnExplosion(Unit);

				yield return this.StartCoroutine(fireEffect.ResetEffect(BurnTimeS));

				// Remove holder
				Destroy(particleHolder);

				break;
			case KillAnimationTypes.Sink:

				fireEffect = UnitySingleton<ObjectPoolManager>.Instance.GetObjectForType("Fire_Aircraft");
				fireEffect.transform.position = transform.position;
				fireEffect.transform.parent = transform;
				fireEffect.SetActiveRecursively(true);
				fireEffect.SendMessage("SetCamera", CameraManager.Instance.CoolCamera, SendMessageOptions.DontRequireReceiver);
				fireEffect.SendMessage("SetLayerHeight", LayerHeight, SendMessageOptions.DontRequireReceiver);

				var emitters = gameObject.GetComponentsInChildren<ParticleEmitter>();

				// Set particle emitters to use world space
				foreach (var emitter in emitters)
				{
					emitter.useWorldSpace = true;
				}

				var killRotation = transform.rotation.eulerAngles;
				// Integer Random.Range excludes its upper bound. This gives a roll of 30 to 44
				// degrees, either sign with equal odds, and a pitch of -10 to 9.
				killRotation.z = UnityEngine.Random.Range(30, 45);

				if (UnityEngine.Random.Range(0, 2) > 0)
				{
					killRotation.z *= -1;
				}

				killRotation.x = UnityEngine.Random.Range(-10, 10);

				var argumentsRotation = new Hashtable();
				argumentsRotation.Add("time", BurnTimeS);
				argumentsRotation.Add("ignoretimescale", true);
				argumentsRotation.Add("from", transform.rotation.eulerAngles);
				argumentsRotation.Add("to", killRotation);
				argumentsRotation.Add("easetype", iTween.EaseType.easeInSine);
				argumentsRotation.Add("looptype", iTween.LoopType.none);
				// iTween calls the named method with each tweened value, so the method name must
				// stay in step with it.
				argumentsRotation.Add("onUpdate", "UpdateKillRotation");
				iTween.ValueTo(gameObject, argumentsRotation);

				_CoolViewManagerInstance.SpawnExplosion(Unit);

				// With the default 5 s burn, the explosions come at 0 s and 4 s. The roll ends at
				// 5 s, and the 3-unit sink runs from 4 s to 9 s.
				yield return new WaitForSeconds(BurnTimeS - 1);

				_CoolViewManagerInstance.SpawnExplosion(Unit);

				var killPosition = transform.position;
				killPosition.y -= 3;
				var argumentPosition = new Hashtable();
				argumentPosition.Add("time", BurnTimeS);
				argumentPosition.Add("ignoretimescale", true);
				argumentPosition.Add("from", transform.position);
				argumentPosition.Add("to", killPosition);
				argumentPosition.Add("easetype", iTween.EaseType.easeInSine);
				argumentPosition.Add("looptype", iTween.LoopType.none);
				argumentPosition.Add("onUpdate", "UpdateKillPosition");
				iTween.ValueTo(gameObject, argumentPosition);

				yield return this.StartCoroutine(fireEffect.ResetEffect(BurnTimeS));

				break;
		}

		// Waits for every child emitter to empty before the unit reference is cleared and the
		// object destroyed.
		yield return StartCoroutine(DestroyParticleSystemWhenDone(GetComponentsInChildren<ParticleEmitter>(), null));

		// Clearing Unit through its setter detaches the event handlers before destruction.
		Unit = null;

		if (gameObject != null)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Updates the rotation. Used on animation of rotation.
	/// </summary>
	/// <param name="rotation">The new rotation</param>
	public void UpdateKillRotation(Vector3 rotation)
	{
		transform.rotation = Quaternion.Euler(rotation);
	}

	/// <summary>
	/// Updates the position. Used on animation of position.
	/// </summary>
	/// <param name="position">The new position</param>
	public void UpdateKillPosition(Vector3 position)
	{
		transform.position = position;
	}

	#endregion
}
