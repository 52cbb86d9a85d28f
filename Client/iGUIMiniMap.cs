/*
 * Draws a top-down minimap from an orthographic camera into a render texture, plots unit markers
 * and shrinking event pings over it, and lays an overlay camera's texture on top. refreshRect
 * builds the textures and cameras that customDraw later reads, so it must run before anything is
 * drawn. Update turns clicks and wheel movement over the map into a world point through a raycast
 * and hands that point to CameraManager. Game event messages arrive through MessageManager and are
 * queued in _MapEvents, and customDraw drops each one once it is old or the satellite camera can
 * see its spot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public class iGUIMiniMap : iGUICustomElement
{
	public int UnitIconSize = 2;	//icon size in pixels
	public int EventIconMinSize = 12;
	public int EventIconMaxSize = 24;
	public float EventIconShowTime = 6.0f;  //seconds
	public Color PlayerColor = Color.green;
	public Color EnemyColor = Color.red;
	public Color FriendlyColor = Color.blue;
	public Color UnknownColor = Color.yellow;
	public Color EventColor = new Color(1.0f, 0.5f, 0.0f);	//orange
	public Texture2D EventIcon;

	private RenderTexture renderTexture;
	private RenderTexture overlayTexture;
	private Camera minimapCamera;
	private Camera overlayCamera;
	private Camera _SatelliteCamera;
	private Texture2D unitIcon;
	private List<MapEvent> _MapEvents;   //(var SatMapPosition:Vector3, var time:float, var type:MessageType)

	struct MapEvent
	{
		public Vector3 satmapPosition;
		public float time;
		public MessageType type;
	}


	/// <summary>
	/// Looked up lazily and cached, because CameraManager may not exist when the element starts;
	/// while it is missing the lookup is retried on every call.
	/// </summary>
	private Camera SatelliteCamera
	{
		get
		{
			if( _SatelliteCamera == null && CameraManager.Instance != null )
			{
				_SatelliteCamera = CameraManager.Instance.SateliteCamera;
			}
			return _SatelliteCamera;
		}
	}

	void Awake()
	{
		_MapEvents = new List<MapEvent>();
	}


	void Start()
	{
		MessageManager.Instance.OnGameEventMessage += OnGameEventMessage;
	}


	void Update()
	{
		// Allow the whole satmap to zoom during mouseover
		if (isMouseOver && !passive)
		{
			// Call this at the start of 'update' combine elsewhere and clamping the zoom wont work
			// Means the zoom factor will counteract the AutoZoom done on Update ()
			if (SatelliteCamera != null)
			{
				SateliteController sc = SatelliteCamera.GetComponent<SateliteController>();
				if (sc != null)
				{
					sc.CameraZoom();
				}
			}

			float scroll = Input.GetAxis("Mouse ScrollWheel");

			if( minimapCamera != null && CameraManager.Instance != null )
			{
				// The map is only sampled while the left button is held or the wheel moved this
				// frame, so dragging keeps refocusing frame after frame.
				if( Input.GetMouseButton(0) || scroll != 0 )
				{
					Rect absoluteRect = getAbsoluteRect();
					Vector3 mousePos = Input.mousePosition;
					mousePos.x -= absoluteRect.x;
					// Converts screen coordinates, which start at the bottom left, into pixels of
					// the camera's texture. Example: with a screen height of 1080, rect y 800 and
					// height 200, yMax is 1000 and the bottom offset is 80, so a mouse y of 180
					// becomes 100 inside the map.
					mousePos.y -= Screen.height - absoluteRect.yMax;
					Ray ray = minimapCamera.ScreenPointToRay(mousePos);
					float raycastDist = minimapCamera.far;
					int layerMask = minimapCamera.cullingMask;
					RaycastHit hit;
					// The ray is limited to the camera's far distance and to the layers it
					// renders, so only map geometry is hit.
					if (Physics.Raycast(ray, out hit, raycastDist, layerMask))
					{
						// The second argument is 0.1 for a click without wheel movement and 0 when
						// the wheel moved.
						CameraManager.Instance.SetCameraFocus(hit.point, scroll == 0f ? 0.1f : 0);
					}
				}
			}
		}
	}


	void OnDestroy()
	{
		// Render textures are released before they are destroyed, which frees their GPU memory.
		if( renderTexture != null )
		{
			renderTexture.Release ();
			DestroyImmediate( renderTexture );
		}
		if( overlayTexture != null )
		{
			overlayTexture.Release ();
			DestroyImmediate( overlayTexture );
		}

		if( MessageManager.Instance != null )
		{
			MessageManager.Instance.OnGameEventMessage -= OnGameEventMessage;
		}
	}


	public override void refreshRect ()
	{
		base.refreshRect ();
		// In play mode everything is rebuilt on every refresh, so the textures follow the new rect
		// size; in the editor this happens only while no texture exists yet.
		if( renderTexture == null || Application.isPlaying)
		{
			createRenderTexture( ref renderTexture );
			minimapCamera = createMinimapCamera ();
			if( minimapCamera == null )
			{
				return;
			}
			minimapCamera.enabled = false;	//render manually, as needed
			minimapCamera.Render ();	//make sure there is no lag when fading in

			if( Application.isPlaying )
			{
				if( overlayCamera != null )
				{
					// The previous overlay camera is destroyed first, so repeated refreshes do not
					// pile up cameras.
					Destroy (overlayCamera.gameObject);
				}
				createRenderTexture( ref overlayTexture );
				GameObject overlayCamObj = new GameObject( "OverlayCamera" );
				overlayCamera = overlayCamObj.AddComponent<Camera>();
				// It shares the minimap camera's orthographic size and is parented at zero offset
				// and rotation, so it sees exactly the same view and moves with it.
				overlayCamera.orthographicSize = minimapCamera.orthographicSize;
				overlayCamera.orthographic = true;
				overlayCamera.clearFlags = CameraClearFlags.SolidColor;
				// A mask of 0 renders no scene layers into overlayTexture.
				overlayCamera.cullingMask = 0;
				overlayCamera.targetTexture = overlayTexture;
				overlayCamera.transform.parent = minimapCamera.transform;
				overlayCamera.transform.localPosition = Vector3.zero;
				overlayCamera.transform.localRotation = Quaternion.identity;
				overlayCamObj.AddComponent<MinimapCameraRectOverlay>();
			}
		}

		if( unitIcon == null )
		{
			// A single white pixel, stretched to each icon rect and tinted per unit through
			// GUI.color.
			unitIcon = new Texture2D( 1, 1, TextureFormat.ARGB32, false );
			unitIcon.SetPixel( 0, 0, Color.white );
			unitIcon.Apply();
		}
	}


	protected override void customDraw ()
	{
		if( renderTexture != null )
		{
			if( renderTexture.IsCreated() )
			{
				GUI.DrawTexture( rect, renderTexture, ScaleMode.StretchToFill, false );
			}
			else
			{
				// A lost texture is recreated and rendered again, and nothing is drawn from it on
				// this pass.
				renderTexture.Create();
				if( minimapCamera != null )
				{
					minimapCamera.Render();
				}
			}
		}


		if( unitIcon != null && UnitManager.Instance != null )
		{
			Rect absoluteRect = getAbsoluteRect();
			GUI.BeginGroup( absoluteRect );
			foreach( var unit in UnitManager.Instance.AllUnits )
			{
				if( unit.IsMissileOrTorpedo || unit.IsMine || unit.IsSonobuoy )
				{
					continue;
				}
				// WorldToScreenPoint measures y from the bottom; flipping it against the rect
				// height gives top-down GUI coordinates relative to the group.
				Vector3 pos = minimapCamera.WorldToScreenPoint( unit.SatMapPosition );
				pos.y = absoluteRect.height - pos.y;
				// Integer division centres the icon: a size of 2 shifts it by 1 pixel each way.
				Rect iconRect = new Rect( pos.x - UnitIconSize / 2, pos.y - UnitIconSize / 2, UnitIconSize, UnitIconSize );

				// The checks run in order, so a player unit always gets PlayerColor even if
				// another flag is also set.
				if( unit.IsPlayerUnit )
				{
					GUI.color = PlayerColor;
				}
				else if( unit.IsEnemy )
				{
					GUI.color = EnemyColor;
				}
				else if( unit.IsFriendly )
				{
					GUI.color = FriendlyColor;
				}
				else
				{
					GUI.color = UnknownColor;
				}

				GUI.DrawTexture( iconRect, unitIcon, ScaleMode.StretchToFill, true );
			}

			GUI.EndGroup();
		}

		if( EventIcon != null && _MapEvents != null && minimapCamera != null )
		{
			Rect absoluteRect = getAbsoluteRect();
			GUI.BeginGroup( absoluteRect );

			// The index only advances when an event is kept, so a removal never skips the next
			// entry.
			for( int i = 0; i < _MapEvents.Count; )
			{
				var gameEvent = _MapEvents[ i ];
				// A ping is dropped once its spot is visible in the satellite view or it is older
				// than EventIconShowTime, which is 6 seconds by default.
				if( gameEvent.satmapPosition.IsInCameraView( SatelliteCamera ) ||
				    Time.time - gameEvent.time > EventIconShowTime )
				{
					_MapEvents.RemoveAt( i );
					continue;
				}
				Vector3 pos = minimapCamera.WorldToScreenPoint( gameEvent.satmapPosition );
				pos.y = absoluteRect.height - pos.y;

				// Mathf.Lerp clamps t to 0..1, so a ping shrinks from the max size to the min size
				// over half a second and then stays at the min size; with the defaults, at 0.25 s
				// t is 0.5 and the size is 18.
				int iconSize = (int)Mathf.Lerp( EventIconMaxSize, EventIconMinSize , ( Time.time - gameEvent.time ) / 0.5f );

				Rect iconRect = new Rect( pos.x - iconSize / 2, pos.y - iconSize / 2, iconSize, iconSize );
				GUI.color = EventColor;

				GUI.DrawTexture( iconRect, EventIcon, ScaleMode.StretchToFill, true );
				i++;
			}

			GUI.EndGroup();
		}


		// Drawn last with a white tint, so the overlay sits on top of the markers and pings in its
		// own colours.
		if( overlayTexture != null && overlayTexture.IsCreated() )
		{
			GUI.color = Color.white;
			GUI.DrawTexture( rect, overlayTexture, ScaleMode.StretchToFill, true );
		}

	}

	void createRenderTexture( ref RenderTexture rt )
	{
		if( rt != null )
		{
			rt.Release ();
			DestroyImmediate( rt );
		}
		// The rect size is truncated to whole pixels, and 16 sets the depth buffer bits; because
		// rt is passed by ref, the caller's field points at the new texture.
		rt = new RenderTexture((int)rect.width, (int)rect.height, 16);
		rt.useMipMap = false;
		rt.wrapMode = TextureWrapMode.Clamp;
		rt.filterMode = FilterMode.Trilinear;
		rt.Create ();
	}

	Camera createMinimapCamera()
	{
		// An existing MinimapCamera object is reused and only retargeted, so it keeps its earlier
		// position and size.
		GameObject cameraObj = GameObject.Find("MinimapCamera");
		if( cameraObj != null )
		{
			Camera cam = cameraObj.GetComponent<Camera>();
			cam.targetTexture = renderTexture;
			cam.backgroundColor = backgroundColor;
			return cam;
		}

		GameObject mapCollisionObj = GameObject.Find( "MapCollider" );
		if ( mapCollisionObj == null ) 
		{
			// Without MapCollider no camera is made and null is returned.
			Debug.LogError( "GameUIMinimap: Could not find MapCollider object." );
			return null;
		}

		cameraObj = new GameObject( "MinimapCamera" );
		Camera camera = cameraObj.AddComponent<Camera>();
		// The camera is placed 2200 units above the collider's centre and pitched 90 degrees to
		// look straight down; with near 10 and far 1000 it sees heights from 2190 down to 1200.
		Vector3 pos = mapCollisionObj.collider.bounds.center;
		pos.y = 2200;
		camera.transform.position = pos;
		Quaternion rot = new Quaternion();
		rot.eulerAngles = new Vector3( 90f, 0, 0 );
		camera.transform.rotation = rot;

		// Using half the collider's depth as the orthographic size makes the map's full z extent
		// fill the texture height.
		camera.orthographicSize = mapCollisionObj.collider.bounds.extents.z;
		camera.orthographic = true;
		camera.nearClipPlane = 10;
		camera.farClipPlane = 1000;

		camera.clearFlags = CameraClearFlags.SolidColor;
		camera.backgroundColor = backgroundColor;
		// Only the SatelliteMap and MiniMap layers are rendered, and Update's raycast uses this
		// same mask.
		camera.cullingMask = (1 << LayerMask.NameToLayer("SatelliteMap")) | (1 << LayerMask.NameToLayer("MiniMap"));
		camera.enabled = false;
		camera.targetTexture = renderTexture;
		return camera;
	}

	void OnGameEventMessage (Message msg)
	{
		//add a mapevent for messages that have Position set and are not in camera view
		if( SatelliteCamera == null || msg.Position == null ) { return; }
		// Events already in satellite view get no ping; off-screen ones are stamped with Time.time
		// so customDraw can age them.
		Vector3 satPos = msg.Position.ToSatMapPosition( );
		if( !satPos.IsInCameraView( SatelliteCamera ) )
		{
			var newEvent = new MapEvent
			{
				satmapPosition = satPos,
				time = Time.time,
				type = msg.Type
			};
			_MapEvents.Add( newEvent );
		}
	}

}
