/*
 * Streams terrain tiles around a geographic position. Setting Coordinate turns it into a tile
 * index through CoolViewManager and starts the UpdateTiles coroutine. That coroutine loads the
 * centre tile first, then its eight neighbours, kills enabled tiles outside that 3x3 block and
 * finally links adjacent Terrain edges. LoadTile fetches each tile's asset bundle with WWW, clones
 * its TerrainData and places the result relative to MainTilePosition, which the centre tile sets.
 * Only one update coroutine runs at a time; a coordinate that arrives meanwhile is parked in
 * _DirtyCoordinate and checked between neighbour loads, while _Tiles keeps tile records across
 * updates so loaded tiles are reused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameWorldPosition : MonoBehaviour {
	
	public Transform			TerrainTileParent;
	public OceanSimple			SimpleOcean;
	
	
	[System.Serializable]
	internal class Tile {
		public string Name;
		public GameObject TileGameObject;
		public WWW LoaderObject;
		public Vector2 TileObject;
		public string Path;

		public bool Enabled;

		/// <summary>
		/// Clears Enabled at once, so GetTerrainObjectFromTile and the neighbour pass treat the
		/// tile as gone even when destruction is deferred; Tile is not a MonoBehaviour, so the
		/// deferred path runs its coroutine on CoolViewManager.
		/// </summary>
		public void Kill( bool waitForEndOfFrame ) {
			Enabled = false;

			if ( waitForEndOfFrame ) {
				UnitySingleton<CoolViewManager>.Instance.StartCoroutine( KillCoroutine() );
			} else {
				DoKill();
			}
		}

		IEnumerator KillCoroutine() {
			yield return new WaitForEndOfFrame();
			DoKill();
		}
		
		void DoKill() {
			Enabled = false;

			if ( TileGameObject != null ) {
				Destroy( TileGameObject );
				TileGameObject = null;
			}
			
			// The bundle is unloaded, together with its loaded objects, only when the download had
			// finished; an unfinished loader is just dropped.
			if ( LoaderObject != null ) {
				if ( LoaderObject.isDone && LoaderObject.assetBundle != null ) {
					LoaderObject.assetBundle.Unload( true );
				}
				
				LoaderObject = null;
            }
        }

		public void SetPixelError(float pixelError) {
			if ( TileGameObject != null ) {
				TileGameObject.GetComponent<Terrain>().heightmapPixelError = pixelError;
			}
        }

		public void SetMaximumLOD( int maxLOD ) {
			if ( TileGameObject != null ) {
				TileGameObject.GetComponent<Terrain>().heightmapMaximumLOD = maxLOD;
			}
		}

		public void SetCastShadows( bool shadows ) {
			if ( TileGameObject != null ) {
				TileGameObject.GetComponent<Terrain>().castShadows = shadows;
			}
		}
    }

	public Coordinate		_coord = new Coordinate( 60.4000, 5.301000 ); // Norway

	public Coordinate Coordinate {
		get { 
			return _coord; 
		}
		// Only a changed value triggers DoUpdateTiles; assigning _coord directly bypasses the
		// update.
		set { 
			if ( _coord != value ) {
				_coord = value;
				DoUpdateTiles( _coord );
			}
		}
    }

	/// <summary>
	/// World position of the centre tile; every neighbour is placed at its offset plus this value,
	/// so the centre tile must be placed first.
	/// </summary>
	[SerializeField]
	Vector3					_MainTilePosition = Vector3.zero;
	
	public Vector3 MainTilePosition {
		get {
			return _MainTilePosition;	
		}
		set {
			_MainTilePosition = value;
		}
	}
	
	/// <summary>
	/// Guard against UpdateTiles running twice; DoUpdateTiles clears it before starting a new run.
	/// </summary>
	bool					_Loading = false;
	
	[SerializeField]
	bool					_Dirty = true;
	
	public bool Dirty {
		get { 
			return _Dirty;
		}
		set {
			Debug.Log( "Dirty being set to " + value );
			_Dirty = value;
		}
    }

	/// <summary>
	/// Tile index of the last centre tile; UpdateTiles returns early when the new centre equals it.
	/// </summary>
	[SerializeField]
	Vector2					_LastTile = Vector2.zero;
	Coordinate				_DirtyCoordinate;

	Coroutine				_UpdateTileCoroutine = null;

	CoolViewManager			_CoolViewManagerInstance;
	
	Dictionary<string, Tile> _Tiles = new Dictionary<string, Tile>();
	
	/// <summary>
	/// Names and indices of the current 3x3 block, used to decide which old tiles to kill.
	/// </summary>
	Dictionary<string, Vector2> _CurrentTiles = new Dictionary<string, Vector2>();
	
	/// <summary>
	/// The same names in load order, row by row from offset (-1,-1) to (1,1).
	/// </summary>
	List<string>			_TileNames = new List<string>();
	
	void OnEnable() {
		_CoolViewManagerInstance = UnitySingleton<CoolViewManager>.Instance;
	}

	void Start() {
		_CoolViewManagerInstance = UnitySingleton<CoolViewManager>.Instance;
	}

	/// <summary>
	/// Kills every tile immediately rather than at end of frame, because the coroutines that could
	/// still use them are stopped first.
	/// </summary>
	public void Reset() {
		StopAllCoroutines();
		_UpdateTileCoroutine = null;
		_LastTile = Vector2.zero;

		foreach ( Tile t in _Tiles.Values ) {
			t.Kill( false );
		}

		_Tiles.Clear();

		Resources.UnloadUnusedAssets();
    }

	public IEnumerator UpdateTiles( Coordinate coordinate ) { 
		if ( _Loading ) {
			Debug.LogWarning( "Trying to update terrain tiles while loading" );
			yield return null;
		} else {
			_Loading = true;

			Coordinate OrthoCord = CoordinateHelper.ToOrthoProjectedCoordinate( coordinate );
			Vector2 pixelValue = _CoolViewManagerInstance.CalculatePixelvalue( OrthoCord );
			Vector2 tile = _CoolViewManagerInstance.CalculateTile( pixelValue );
			Vector2 tilePosition = CalculateTilePosition( pixelValue, tile );

			// Same centre tile as last time: nothing to reload, so the run ends and clears its
			// coroutine handle.
			if ( tile == _LastTile ) {
				_Loading = false;
				_UpdateTileCoroutine = null;
				yield break;
			}

			_CurrentTiles.Clear();
			_TileNames.Clear();

			// The centre tile loads first with isMain, because it sets MainTilePosition, which
			// every neighbour's placement adds to.
			yield return StartCoroutine( LoadTile( tile, tilePosition.x, tilePosition.y, true ) );

			if ( _Tiles.ContainsKey( GetName( tile ) ) ) {
				Tile t = _Tiles[ GetName(tile) ];

				if ( t.Enabled ) {
					tilePosition.x = t.TileGameObject.transform.position.x;
					tilePosition.y = t.TileGameObject.transform.position.z;

					if (!_CoolViewManagerInstance.OverClouds) {
						SimpleOcean.ObjectToFollow = t.TileGameObject.transform;
					}
				}
            }
			
			// Remove old tiles
			int yCount = -1;
			int xCount = -1;
			// xCount runs -1, 0, 1 and then wraps while yCount goes up, giving (-1,-1), (0,-1),
			// (1,-1), (-1,0) … (1,1); the centre (0,0) is included so it counts as current.
			for ( int i = 0; i < 9; i++ ) {
				if ( xCount >= 2 ) {
					yCount++;
					xCount = -1;
				}
				
				Vector2 tileObject = Vector2.zero;
				tileObject = GetNeighboringTile( tile, xCount, yCount );

				_CurrentTiles.Add( GetName( tileObject ), tileObject );
				_TileNames.Add( GetName( tileObject ) );
				
				if ( tileObject == tile ) {
					xCount++;
					continue;
				} else {
					xCount++;
				}
			}
			
			foreach( KeyValuePair< string, Tile > tileObject in _Tiles ) {
				if ( !_CurrentTiles.ContainsKey( GetName( tileObject.Value.TileObject ) ) && tileObject.Value.Enabled ) {
					// Destruction waits for end of frame, but Enabled drops at once, so these
					// tiles are skipped by the neighbour linking below.
					tileObject.Value.Kill( true );
				}
			}
			
			// Recorded before the neighbour loads so UpdatePixelValue compares pending coordinates
			// against the new centre.
			_LastTile = _CoolViewManagerInstance.CurrentTile = tile;
			
			// Load new tiles
			for ( int i = 0; i < _TileNames.Count; i++ ) {
				// A coordinate parked by DoUpdateTiles restarts the update only when it is more
				// than one tile from the new centre, with _Loading cleared so the new run passes
				// its guard; a move of at most one tile is dropped, since that tile is already in
				// this block.
				if ( _Dirty ) {
					_Dirty = false;
					if ( UpdatePixelValue( _DirtyCoordinate ) ) {
						yield return new WaitForEndOfFrame();
						_Loading = false;

						_UpdateTileCoroutine = StartCoroutine( UpdateTiles( _DirtyCoordinate ) );

						yield break;
					}
				}

				Vector2 tileVector = _CurrentTiles[ _TileNames[ i ] ];
					
				// Offset in tiles times tile size: tile (6,4) with centre (5,4) and width 1000
				// gives (1000, 0), which LoadTile adds to MainTilePosition. The centre tile is
				// already enabled here, so LoadTile only repositions it at offset zero.
				Vector2 position = CalculateTilePosition( (int)( tileVector.x - _LastTile.x ), (int)(tileVector.y - _LastTile.y ) );
				yield return StartCoroutine( LoadTile( tileVector, position.x, position.y, false ) );
			}

			yield return Resources.UnloadUnusedAssets();

			// Links each enabled terrain to its four neighbours; a neighbour that is missing or
			// disabled is passed as null.
			foreach ( KeyValuePair< string, Tile > terrainTile in _Tiles ) {
				if ( terrainTile.Value.Enabled ) {
					Vector2 leftTile = terrainTile.Value.TileObject + new Vector2(-1, 0);
					Vector2 topTile = terrainTile.Value.TileObject + new Vector2(0, 1);
					Vector2 rightTile = terrainTile.Value.TileObject + new Vector2(1, 0);
					Vector2 bottomTile = terrainTile.Value.TileObject + new Vector2(0, -1);
					
					Terrain left = GetTerrainObjectFromTile(leftTile);
					Terrain top = GetTerrainObjectFromTile(topTile);
					Terrain right = GetTerrainObjectFromTile(rightTile);
					Terrain bottom = GetTerrainObjectFromTile(bottomTile);
					Terrain thisTerrain = GetTerrainObjectFromTile(terrainTile.Value.TileObject);
					
					thisTerrain.SetNeighbors(left, top, right, bottom);
				}
			}
			
			// This also clears a dirty flag set after the load loop, so that coordinate is not
			// applied by this run.
			_Dirty = false;
			_Loading = false;

			_UpdateTileCoroutine = null;
		}
	}
	
	/// <summary>
	/// Reuses an existing tile record or creates one keyed by the tile name.
	/// </summary>
	public IEnumerator LoadTile( Vector2 tile, float x, float y, bool isMain ) {
		string path = GetTilePath( tile );
		string name = GetName( tile );
		
		Tile newTile = null;
		
		if ( _Tiles.ContainsKey( name ) ) {
			newTile = _Tiles[ name ];
		} else {
			newTile = new Tile() {
				TileObject = tile,
				Name = name,
				Path = path,
			};
			
			_Tiles.Add( name, newTile );
		}
		
		// A download starts only when the tile is neither enabled nor already loading. Failed
		// paths leave LoaderObject set and Enabled false, so later calls skip the tile until Kill
		// clears it.
		if ( !newTile.Enabled && newTile.LoaderObject == null ) {
			newTile.LoaderObject = new WWW( path );
			if ( newTile.LoaderObject != null ) {

				newTile.LoaderObject.threadPriority = ThreadPriority.High;

				yield return newTile.LoaderObject;

				bool isDone = false;

				try {
					isDone = newTile.LoaderObject.isDone;
				} catch( System.Exception e ) {
					Debug.LogError( "Error loading terrain.\n" + e.Message );
					yield break;
				}
				
				if ( isDone ) {
					AssetBundleRequest terrainLoader = null;
					try {
						// The bundle's asset must carry the tile's own name, such as H5V4.
						terrainLoader = newTile.LoaderObject.assetBundle.LoadAsync( name, typeof( TerrainData ) );
					} catch ( System.Exception e ) {
						Debug.LogError( "Error loading terrain.\n" + e.Message );
						terrainLoader = null;
					}

					if ( terrainLoader != null ) {
						yield return terrainLoader;
					}
					
					if ( terrainLoader != null ) {
						UnityEngine.Object obj = terrainLoader.asset;
						if ( obj is TerrainData ) {
							yield return new WaitForEndOfFrame();

							TerrainData thisTerrain = obj as TerrainData;
							// Works on a clone of the bundle's TerrainData, so the splats and size
							// set next leave the bundle asset unchanged.
							TerrainData newTerrain = Instantiate( thisTerrain ) as TerrainData;

							newTerrain.splatPrototypes = GetSplatPrototypes();
							newTerrain.size = _CoolViewManagerInstance.TerrainTileSize;

							newTile.TileGameObject = Terrain.CreateTerrainGameObject( newTerrain );
							newTile.TileGameObject.layer = LayerMask.NameToLayer( "Terrain" );

							if ( isMain ) {
								Transform tileTransform = newTile.TileGameObject.transform;
                                // For the centre tile, x and y are its offsets from
                                // CalculateTilePosition: with width 1000 and x 300, world x is
                                // -(1000 - 300) = -700; the result becomes MainTilePosition.
                                Vector3 mainTilePosition = new Vector3(
									(_CoolViewManagerInstance.TerrainTileSize.x - x) * -1,
									_CoolViewManagerInstance.TerrainWaterHeight,
									(_CoolViewManagerInstance.TerrainTileSize.z - y) * -1);
								MainTilePosition = mainTilePosition;
								tileTransform.position = mainTilePosition;
							} else {
								newTile.TileGameObject.transform.position =
									new Vector3( x + _MainTilePosition.x, _CoolViewManagerInstance.TerrainWaterHeight, y + _MainTilePosition.z );
                            }
								
							newTile.TileGameObject.name = name;

							newTile.TileGameObject.transform.parent = TerrainTileParent;
							
							newTile.SetPixelError( _CoolViewManagerInstance.TerrainPixelError );
							newTile.SetMaximumLOD( _CoolViewManagerInstance.TerrainMaximumLOD );
							newTile.SetCastShadows( _CoolViewManagerInstance.TerrainCastShadows );
							
							newTile.Path = path;
							newTile.Enabled = true;
							
							yield break;
						}
					}
				} else {
					Debug.LogWarning("Failed loading terrain file: " + name);
				}				
			} else {
				Debug.LogError( "Failed to read terrain file: " + path );
			}
		} else {
			// An already loaded centre tile keeps its place and hands its position to
			// MainTilePosition; a tile still downloading has no GameObject and is left alone.
			if ( newTile.TileGameObject != null ) {
				if ( isMain ) {
					MainTilePosition = newTile.TileGameObject.transform.position;
				} else { 
					newTile.TileGameObject.transform.position =
						new Vector3( x + _MainTilePosition.x, _CoolViewManagerInstance.TerrainWaterHeight, y + _MainTilePosition.z );
				}
			}
		}
	}

	public Transform GetMainTile() {
		if ( _Tiles.ContainsKey( GetName( _CoolViewManagerInstance.CurrentTile ) ) ) {
			return _Tiles[ GetName( _CoolViewManagerInstance.CurrentTile ) ].TileGameObject.transform;
		}

		return null;
	}

	/// <summary>
	/// Clears the load guard, then either parks the coordinate for the running update to pick up
	/// between tile loads or starts a new run.
	/// </summary>
	void DoUpdateTiles( Coordinate coordinate ) {
		_Loading = false;

		if ( _UpdateTileCoroutine != null ) {
			_Dirty = true;
			_DirtyCoordinate = coordinate;
        } else {
			UpdatePixelValue( coordinate );
			_Dirty = false;
			_UpdateTileCoroutine = StartCoroutine( UpdateTiles( coordinate ) );
        }
    }

	/// <summary>
	/// Returns true, and stores the new pixel value in CoolViewManager, only when the coordinate's
	/// tile is more than one tile from CurrentTile.
	/// </summary>
	bool UpdatePixelValue( Coordinate coordinate ) {
		Coordinate OrthoCord = CoordinateHelper.ToOrthoProjectedCoordinate( coordinate );
		Vector2 pixelValue = _CoolViewManagerInstance.CalculatePixelvalue( OrthoCord );
		Vector2 calculatedTile = _CoolViewManagerInstance.CalculateTile( pixelValue );
		
		if ( GetTileDistance( calculatedTile, _CoolViewManagerInstance.CurrentTile ) > 1 ) {
			_CoolViewManagerInstance.CurrentPixelValue = pixelValue;
			return true;
		}

		return false;
	}

	Vector2 CalculateTilePosition(int horizontalOffset, int verticalOffset) {
		return new Vector2( 
			_CoolViewManagerInstance.TerrainTileSize.x * horizontalOffset,
			_CoolViewManagerInstance.TerrainTileSize.z * verticalOffset);
	}

	/// <summary>
	/// Offset inside the tile: pixel x 5300, TileCountX 10, tile x 5 and width 1000 give 5300 - (10
	/// - 5) * 1000 = 300.
	/// </summary>
	Vector2 CalculateTilePosition( Vector2 pixelValue, Vector2 tileObject ) {
		return new Vector2(
				pixelValue.x - (_CoolViewManagerInstance.TileCountX-tileObject.x) * _CoolViewManagerInstance.TerrainTileSize.x,
				pixelValue.y - (_CoolViewManagerInstance.TileCountY-tileObject.y) * _CoolViewManagerInstance.TerrainTileSize.z );

	}
	
	Vector2 GetNeighboringTile( Vector2 tile, int horizontalOffset, int verticalOffset ) {
		return new Vector2 ( tile.x + horizontalOffset, tile.y + verticalOffset );
	}
	
	string GetTilePath( Vector2 tile ) {
		string path = UnitySingleton<CoolViewManager>.Instance.GetTerrainTilePath();
		path += "H" + tile.x + "V" + tile.y + ".unity3d";
		return path;
	}
	
	string GetName( Vector2 tile ) {
		return "H" + tile.x + "V" + tile.y;
	}
	
	/// <summary>
	/// Takes the larger axis difference: (3,4) to (5,5) gives max(2, 1) = 2, so diagonal neighbours
	/// are at distance 1.
	/// </summary>
	int GetTileDistance( Vector2 a, Vector2 b ) {
		return ( int ) Mathf.Max( Mathf.Abs( a.x - b.x ), Mathf.Abs( a.y - b.y ) );
	}
	
	Terrain GetTerrainObjectFromTile( Vector2 tile) {
		string key = GetName( tile );
			
		if ( _Tiles.ContainsKey( key ) ) {
			
			Tile terrain = _Tiles[ key ];
			
			if ( terrain.Enabled ) {
				return terrain.TileGameObject.GetComponent<Terrain>();
			}
		}
		return null;
    }

	/// <summary>
	/// Builds new SplatPrototype objects from the manager's list on every call, so each tile's
	/// TerrainData gets its own.
	/// </summary>
	SplatPrototype[] GetSplatPrototypes() {
		SplatPrototype[] splatPrototypes = new SplatPrototype[ _CoolViewManagerInstance.SplatPrototypes.Count ];
		for ( int i = 0; i < splatPrototypes.Length; i++ ) {
			SplatPrototype splatPrototype = new SplatPrototype() {
				texture = _CoolViewManagerInstance.SplatPrototypes[ i ].Texture,
				tileOffset = _CoolViewManagerInstance.SplatPrototypes[ i ].TileOffset,
				tileSize = _CoolViewManagerInstance.SplatPrototypes[ i ].TileSize,
			};
			splatPrototypes[ i ] = splatPrototype;
		}
		return splatPrototypes;
    }

	/// <summary>
	/// Runs over every record; the Tile setters skip records without a GameObject.
	/// </summary>
	public void SetPixelError( int pixelError ) {
		foreach ( Tile t in _Tiles.Values ) {
			t.SetPixelError( pixelError );
		}
	}
	
	public void SetMaximumLOD( int maxLOD ) {
		foreach ( Tile t in _Tiles.Values ) {
			t.SetMaximumLOD( maxLOD );
		}
	}
	
	public void SetCastShadows( bool shadows ) {
		foreach ( Tile t in _Tiles.Values ) {
			t.SetCastShadows( shadows );
		}
	}
}
