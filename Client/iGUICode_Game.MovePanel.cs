/*
 * Swaps the satellite map and the 3D orbit-camera view between the main and small viewports,
 * routes mouse hover between HUD panels and the game view, and drives the movement order panel.
 * The maximize handler exchanges camera rects and depths together with the two mouse-handler
 * rects, so input areas follow the cameras. Hover handlers flip isMouseOverGUI, the orbit camera
 * and the cursor, and panel MouseOut handlers give control back to the game view only when no
 * neighbouring panel still has the pointer. The height, depth and speed toggles act as radio
 * groups that send orders through OrderManager, and the two update methods rebuild them from
 * supported and selected lists while filling moveAltitudes and moveSpeeds index-aligned with the
 * toggles.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using iGUI;
using RALRENOR.NavalWar.NWComms;

public partial class iGUICode_Game : MonoBehaviour {
	/// <summary>
	/// Exchanges the two views in one step and flips activeView, so repeated clicks alternate. In
	/// the SatelliteMap case the satellite camera takes the orbit camera's rect and depth, and the
	/// orbit, effects and terrain-and-unit cameras take the satellite camera's old rect. The
	/// CoolView case does the reverse, with the satellite camera taking the orbit camera's old rect
	/// and depth.
	/// </summary>
	public void maximizeSmallViewBtn_Click(iGUIButton caller) {
		switch(activeView) {
		case GameView.SatelliteMap:
			Rect satelliteRect=satelliteCamera.rect;
			float satelliteDepth=satelliteCamera.depth;

			satelliteCamera.rect=coolViewCamera.rect;
			satelliteCamera.depth=coolViewCamera.depth;

			var smallCamera=coolViewCamera;
			var smallViewRect=satelliteRect;
			effectsCamera.rect=smallViewRect;
			
			var mainViewRect=smallViewRect;
			terrainAndUnitCamera.rect=mainViewRect;

			smallCamera.rect = mainViewRect;
			var smallDepth=satelliteDepth;
			// Both the terrain-and-unit camera and the orbit camera get the satellite camera's old
			// depth, and the increment below then lifts the terrain camera one step higher. Unity
			// renders higher-depth cameras later, so it draws over the orbit camera in the shared
			// rect.
			terrainAndUnitCamera.depth = smallDepth;
			smallCamera.depth = smallDepth;
			terrainAndUnitCamera.depth++;

			activeView=GameView.CoolView;

			centerPanel.style.normal.background=centerPanelSquareTexture;

			// The mouse-handler rects are swapped in the same way as the cameras, so each handler
			// stays over the viewport it belongs to.
			Rect tmpRect=smallGameViewMouseHandler.positionAndSize;
			smallGameViewMouseHandler.setPositionAndSize(satelliteMapMouseHandler.positionAndSize);
			satelliteMapMouseHandler.setPositionAndSize(tmpRect);
        		coolViewCompass.SetCompassSize(iGUICompass.Size.Big);
			measurerContainer.setPositionAndSize (new Rect (0.01f, 0.9f, 0.2f, 0.1f));
			break;
		case GameView.CoolView:
			var mainCameraRect=coolViewCamera.rect;
			var mainCameraDepth=coolViewCamera.depth;

			coolViewCamera.rect=satelliteCamera.rect;
			coolViewCamera.depth=satelliteCamera.depth;

			// The effects and terrain-and-unit cameras always follow the orbit camera's new rect,
			// and the terrain camera again sits one depth above it.
			effectsCamera.rect=satelliteCamera.rect;
			
			terrainAndUnitCamera.rect=satelliteCamera.rect;
			terrainAndUnitCamera.depth=satelliteCamera.depth;
			terrainAndUnitCamera.depth++;

			satelliteCamera.rect=mainCameraRect;
			satelliteCamera.depth=mainCameraDepth;

			activeView=GameView.SatelliteMap;

			centerPanel.style.normal.background=centerPanelScreenTexture;

			var tmpPositionAndSize=satelliteMapMouseHandler.positionAndSize;
			satelliteMapMouseHandler.setPositionAndSize(smallGameViewMouseHandler.positionAndSize);
			smallGameViewMouseHandler.setPositionAndSize(tmpPositionAndSize);
        		coolViewCompass.SetCompassSize(iGUICompass.Size.Small);
			measurerContainer.setPositionAndSize (new Rect (0.01f, 0.97f, 0.1f, 0.05f));
			break;
		}

		// Runs after either swap so the satellite mouse area, the satellite controller's zoom and
		// CameraManager all pick up the satellite camera's new viewport.
		satelliteMapMouseHandler.refreshRect();
		((SateliteController)satelliteCamera.GetComponent(typeof(SateliteController))).UpdateZoomFactor();
		UnitySingleton<CameraManager>.Instance.SateliteControllerZoomed ();
	}

	/// <summary>
	/// When the 3D view is disabled while it fills the main view, the views are swapped back first.
	/// Making the button passive then stops the player from maximizing it again.
	/// </summary>
	public void Set3DViewEnabled(bool enabled) {
		if (!enabled && activeView == GameView.CoolView) {
			maximizeSmallViewBtn_Click (this.maximizeSmallViewBtn);
		}
		maximizeSmallViewBtn.passive = !enabled;
	}

	/// <summary>
	/// Called when the pointer moves onto a GUI panel. It marks the GUI as hovered, switches off
	/// the orbit camera when the 3D view is the main view, and restores the default cursor in both
	/// views.
	/// </summary>
	void gameViewMouseOut() {
		isMouseOverGUI=true;
		switch(activeView) {
		case GameView.SatelliteMap:
			break;
		case GameView.CoolView:
			OrbitCam orbitCam=coolViewCamera.GetComponent<OrbitCam>();
			if(orbitCam!=null) {
				orbitCam.Enabled=false;
			}
			break;
		}
		UnitySingleton<GUIManager>.Instance.ResetMouseCursor ();
	}

	/// <summary>
	/// Reverse of gameViewMouseOut. The satellite view gets its own cursor, while the 3D view only
	/// re-enables the orbit camera and leaves the cursor as it is.
	/// </summary>
	void gameViewMouseOver() {
		isMouseOverGUI=false;
		switch(activeView) {
		case GameView.SatelliteMap:
			UnitySingleton<GUIManager>.Instance.SetMouseCursor (satelliteMouseCursor);
			break;
		case GameView.CoolView:
			OrbitCam orbitCam=coolViewCamera.GetComponent<OrbitCam>();
			if(orbitCam!=null) {
				orbitCam.Enabled=true;
			}
			break;
		}
	}
	
	/// <summary>
	/// The maximize swap moves this handler together with the orbit camera's viewport, so hovering
	/// it enables the orbit camera whichever view is active.
	/// </summary>
	public void smallGameViewMouseHandler_MouseOver(iGUIContainer caller) {
		isMouseOverGUI=false;
		OrbitCam orbitCam=coolViewCamera.GetComponent<OrbitCam>();
		if(orbitCam!=null) {
			orbitCam.Enabled=true;
		}
		UnitySingleton<GUIManager>.Instance.ResetMouseCursor();
	}
	
	/// <summary>
	/// Leaving the 3D area returns the pointer to the satellite map, so the orbit camera is
	/// switched off and the satellite cursor is shown.
	/// </summary>
	public void smallGameViewMouseHandler_MouseOut(iGUIContainer caller) {
		isMouseOverGUI=true;
		OrbitCam orbitCam=coolViewCamera.GetComponent<OrbitCam>();
		if(orbitCam!=null) {
			orbitCam.Enabled=false;
		}
		UnitySingleton<GUIManager>.Instance.SetMouseCursor (satelliteMouseCursor);
	}

	/// <summary>
	/// Entering any bottom-panel region counts as leaving the game view.
	/// </summary>
	public void bottomPanelLeftMouseHandler_MouseOver(iGUIContainer caller) {
		gameViewMouseOut();
	}
	
	/// <summary>
	/// The game view gets input back only if the pointer has not moved into the action bar or info
	/// panel (when they are enabled) or into the centre region. Without these checks, moving
	/// between adjacent regions would briefly re-enable game-view input. The left region checks
	/// only the centre region.
	/// </summary>
	public void bottomPanelLeftMouseHandler_MouseOut(iGUIContainer caller) {
		if(!actionBarPanel.enabled || !actionBarPanel.isMouseOver) {
			if(!infoPanel.enabled || !infoPanel.isMouseOver) {
				if(!bottomPanelCenterMouseHandler.isMouseOver) {
					gameViewMouseOver();
				}
			}
		}
	}
	
	public void bottomPanelCenterMouseHandler_MouseOver(iGUIContainer caller) {
		gameViewMouseOut();
	}
	
	/// <summary>
	/// The centre region borders both side regions, so it checks the left and right handlers as
	/// well as the action bar and info panel.
	/// </summary>
	public void bottomPanelCenterMouseHandler_MouseOut(iGUIContainer caller) {
		if(!actionBarPanel.enabled || !actionBarPanel.isMouseOver) {
			if(!infoPanel.enabled || !infoPanel.isMouseOver) {
				if(!bottomPanelLeftMouseHandler.isMouseOver && !bottomPanelRightMouseHandler.isMouseOver) {
					gameViewMouseOver();
				}
			}
		}
	}
	
	public void bottomPanelRightMouseHandler_MouseOver(iGUIContainer caller) {
		gameViewMouseOut();
	}
	
	/// <summary>
	/// Mirrors the left-region check and tests only the centre region among the bottom handlers.
	/// </summary>
	public void bottomPanelRightMouseHandler_MouseOut(iGUIContainer caller) {
		if(!actionBarPanel.enabled || !actionBarPanel.isMouseOver) {
			if(!infoPanel.enabled || !infoPanel.isMouseOver) {
				if(!bottomPanelCenterMouseHandler.isMouseOver) {
					gameViewMouseOver();
				}
			}
		}
	}

	public void actionBarPanel_MouseOver(iGUIPanel caller) {
		gameViewMouseOut();
	}
	
	/// <summary>
	/// The game view regains input only when the pointer is over none of the bottom panel or the
	/// enabled order sub-panels that can sit over the action bar. A disabled panel never blocks the
	/// handback.
	/// </summary>
	public void actionBarPanel_MouseOut(iGUIPanel caller) {
		if(!bottomPanel.isMouseOver) {
			if(!flightDeckContainer.enabled || !flightDeckContainer.isMouseOver) {
				if(!sensorsPanel.enabled || !sensorsPanel.isMouseOver) {
					if(!formationPanel.enabled || !formationPanel.isMouseOver) {
						if(!battlePanel.enabled || !battlePanel.isMouseOver) {
							if(!movementPanel.enabled || !movementPanel.isMouseOver) {
								if(!battlePanel.enabled || !battlePanel.isMouseOver) {
									if(!specialOrdersPanel.enabled || !specialOrdersPanel.isMouseOver) {
										gameViewMouseOver();
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles the Move order. A second click while Move is current clears it back to None.
	/// </summary>
	public void movePlannerBtn_Click(iGUIButton caller) {
		if(UnitySingleton<OrderManager>.Instance.CurrentOrder==OrderManager.OrderType.Move) {
			UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.None;
		} else {
			UnitySingleton<OrderManager>.Instance.CurrentOrder = OrderManager.OrderType.Move;
		}
	}
	
	public void movementPanel_Enable(iGUIPanel caller) {
		updateMovePlanner();
		unitETABtn.setHighlighted(true);
	}

	/// <summary>
	/// Tears down what the panel shows for its unit. The unit kept in movementPanel.userData is
	/// unsubscribed from OnPositionUpdated before userData is cleared, so that unit's position
	/// updates stop refreshing the indicators. Every selected-unit button is made clickable again.
	/// </summary>
	public void movementPanel_Disable(iGUIPanel caller) {
		unitETABtn.setHighlighted(false);
		hideUnitWaypoints();
		hideOperatingRange();
		var prevUnit=movementPanel.userData as Unit;
		if(prevUnit!=null) {
			prevUnit.OnPositionUpdated-=updateMovePanelIndicators;
		}
		movementPanel.userData=null;

		foreach(var selectedUnitButton in selectedUnitsContainer.items.OfType<iGUIButtonUnit>()) {
			selectedUnitButton.passive=false;
		}
	}
	
	/// <summary>
	/// Ties each toggle, by index, to a height level running from Atmosphere at index 0 down to
	/// Ground at index 5. updateMoveHeightDepthPanel and moveHeightTglBtn_ValueChange cast userData
	/// to these values, so the order must match the container. A wrong item count logs an error and
	/// assigns nothing.
	/// </summary>
	public void moveHeightContainer_Init(iGUIStyleContainer caller) {
		
		if(caller.itemCount!=6) {
			Debug.LogError("moveHeightContainer should have 6 items!");
			return;
		}
		
		caller.items[0].userData=GameConstants.HeightDepthPoints.Atmosphere;
		caller.items[1].userData=GameConstants.HeightDepthPoints.Orbital;
		caller.items[2].userData=GameConstants.HeightDepthPoints.HighAltitude;
		caller.items[3].userData=GameConstants.HeightDepthPoints.MediumAltitude;
		caller.items[4].userData=GameConstants.HeightDepthPoints.LowAltitude;
		caller.items[5].userData=GameConstants.HeightDepthPoints.Ground;
	}
	
	/// <summary>
	/// Same index mapping for depth, running from Surface at index 0 down to DeepFloor at index 6.
	/// </summary>
	public void moveDepthContainer_Init(iGUIStyleContainer caller) {
		
		if(caller.itemCount!=7) {
			Debug.LogError("moveDepthContainer should have 7 items!");
			return;
		}
		
		caller.items[0].userData=GameConstants.HeightDepthPoints.Surface;
		caller.items[1].userData=GameConstants.HeightDepthPoints.ThermalLayer;
		caller.items[2].userData=GameConstants.HeightDepthPoints.UpperLayer;
		caller.items[3].userData=GameConstants.HeightDepthPoints.Littoral;
		caller.items[4].userData=GameConstants.HeightDepthPoints.MidLayer;
		caller.items[5].userData=GameConstants.HeightDepthPoints.BottomLayer;
		caller.items[6].userData=GameConstants.HeightDepthPoints.DeepFloor;
	}
	
	/// <summary>
	/// Only slot 0 is fixed to Stopped. Slots 1 to 5 are reassigned for each unit type in
	/// updateMoveSpeedPanel.
	/// </summary>
	public void moveSpeedPanel_Init(iGUIPanel caller) {
		caller.items[0].userData=GameConstants.UnitSpeedType.Stopped;
	}
	
	/// <summary>
	/// Makes the toggles behave as a radio group: it clears every toggle in the container, then
	/// locks the clicked one on as read-only so it cannot be unpressed. The overlay shows the first
	/// active unit's side icon.
	/// </summary>
	public void moveHeightTglBtn_ValueChange(iGUIToggleButton caller) {
		for(var itemIdx=0;itemIdx<caller.container.itemCount;itemIdx++) {
			var item=caller.container.items[itemIdx] as iGUIToggleButton;
			if(item!=null) {
				item.value=false;
				item.readOnly=false;
				item.showOverlay=false;
				item.overlayTex=null;
			}
		}

		caller.value=true;
		caller.readOnly=true;
		caller.overlayTex=getActiveUnits()[0].GetIconSide();
		caller.showOverlay=true;
		// For each selected unit whose group is also selected, the order goes to the group. This
		// happens once per selected member, so a group with three selected members receives three
		// SetElevation calls.
		var heightPoint=(GameConstants.HeightDepthPoints)caller.userData;
		foreach(var unit in UnitManager.Instance.SelectedUnits.OfType<Unit>()) {
			if(unit.Group!=null && unit.Group.IsSelected) {
				UnitySingleton<OrderManager>.Instance.SetElevation(unit.Group,heightPoint);
			} else {
				UnitySingleton<OrderManager>.Instance.SetElevation(unit,heightPoint);
			}
		}
	}
	
	/// <summary>
	/// Same radio-group and group-or-unit order dispatch as the height toggles, but for speed and
	/// without an overlay icon.
	/// </summary>
	public void moveSpeedTglBtn_ValueChange(iGUIToggleButton caller) {
		for(var itemIdx=0;itemIdx<caller.container.itemCount;itemIdx++) {
			var item=caller.container.items[itemIdx] as iGUIToggleButton;
			if(item!=null) {
				item.value=false;
				item.readOnly=false;
			}
		}

		caller.value=true;
		caller.readOnly=true;
		var speedType=(GameConstants.UnitSpeedType)caller.userData;
		foreach(var unit in UnitManager.Instance.SelectedUnits.OfType<Unit>()) {
			if(unit.Group!=null && unit.Group.IsSelected) {
				UnitySingleton<OrderManager>.Instance.SetSpeed(unit.Group,speedType);
			} else {
				UnitySingleton<OrderManager>.Instance.SetSpeed(unit,speedType);
			}
		}
	}
	
	/// <summary>
	/// Builds the height or depth selector for the selected group's main unit, or else for the
	/// selected unit. supportedHeightDepthPoints decides which toggles are clickable.
	/// selectedHeightDepthPoints maps each level currently in use to a unit, whose icon marks that
	/// toggle.
	/// </summary>
	void updateMoveHeightDepthPanel(List<GameConstants.HeightDepthPoints> supportedHeightDepthPoints,Dictionary<GameConstants.HeightDepthPoints,BaseUnit> selectedHeightDepthPoints) {
		BaseUnit currUnit=CurrentSelectedUnit;
		if(CurrentSelectedGroup!=null) {
			currUnit=CurrentSelectedGroup.MainUnit;
		}
		if(currUnit==null) {
			moveHeightBackgroundPnl.setEnabled(false);
			moveHeightContainer.setEnabled(false);
			moveDepthBackgroundPnl.setEnabled(false);
			moveDepthContainer.setEnabled(false);
			moveAltitudeLbl.setEnabled(false);
		} else if(currUnit.IsSurfaceShip) {
			for(var i=0;i<moveHeightContainer.itemCount;i++) {
				moveHeightContainer.items[i].label.text=string.Empty;
				moveHeightContainer.items[i].passive=true;
				var isSurfaceItem=i==moveHeightContainer.itemCount-1;
				var item=moveHeightContainer.items[i] as iGUIToggleButton;
				item.showOverlay=isSurfaceItem;
				item.value=isSurfaceItem;
				if(isSurfaceItem) {
					item.overlayTex=currUnit.GetIconSide();
				} else {
					item.overlayTex=null;
				}
			}
			moveHeightBackgroundPnl.setEnabled(true);
			moveHeightContainer.setEnabled(true);
			moveDepthBackgroundPnl.setEnabled(false);
			moveDepthContainer.setEnabled(false);
			moveAltitudeLbl.setEnabled(false);
			moveAltitudes=new double[] {};
		} else if(currUnit.IsSubmarine) {
			// Levels the unit cannot use are made passive. The value lines below check each toggle
			// whose level is held by at least one selected unit.
			moveDepthContainer.items[0].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.Surface);
			moveDepthContainer.items[1].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.ThermalLayer);
			moveDepthContainer.items[2].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.UpperLayer);
			moveDepthContainer.items[3].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.Littoral);
			moveDepthContainer.items[4].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.MidLayer);
			moveDepthContainer.items[5].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.BottomLayer);
			moveDepthContainer.items[6].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.DeepFloor);
			
			((iGUIToggleButton)moveDepthContainer.items[0]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.Surface);
			((iGUIToggleButton)moveDepthContainer.items[1]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.ThermalLayer);
			((iGUIToggleButton)moveDepthContainer.items[2]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.UpperLayer);
			((iGUIToggleButton)moveDepthContainer.items[3]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.Littoral);
			((iGUIToggleButton)moveDepthContainer.items[4]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.MidLayer);
			((iGUIToggleButton)moveDepthContainer.items[5]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.BottomLayer);
			((iGUIToggleButton)moveDepthContainer.items[6]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.DeepFloor);
			// One value per depth toggle in item order, from Surface (0) down to DeepFloor
			// (-5000).
			moveAltitudes=new double[] {0,-10,-50,-100,-700,-1000,-5000};

			for(var i=0;i<moveDepthContainer.itemCount;i++) {
				// Labels count down from the surface by index: Surface shows "-0" and Littoral at
				// index 3 shows "-3". Passive items get no label.
				moveDepthContainer.items[i].label.text=moveDepthContainer.items[i].passive?string.Empty:"-"+i.ToString();
			}

			for(var i=0;i<moveDepthContainer.itemCount;i++) {
				var item=moveDepthContainer.items[i] as iGUIToggleButton;
				item.showOverlay=item.value;
				// A checked toggle is locked only when exactly one level is in use, so the sole
				// level cannot be deselected. With units spread over two levels, both stay
				// clickable.
				item.readOnly=item.value && selectedHeightDepthPoints.Count==1;
				var heightDepthPoint=(GameConstants.HeightDepthPoints)item.userData;
				if(selectedHeightDepthPoints.ContainsKey(heightDepthPoint)) {
					item.overlayTex=selectedHeightDepthPoints[heightDepthPoint].GetIconSide();
				} else {
					item.overlayTex=null;
				}
			}
			
			moveHeightBackgroundPnl.setEnabled(false);
			moveHeightContainer.setEnabled(false);
			moveDepthBackgroundPnl.setEnabled(true);
			moveDepthContainer.setEnabled(true);
			moveAltitudeLbl.setEnabled(true);
		} else {
			moveHeightContainer.items[0].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.Atmosphere);
			moveHeightContainer.items[1].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.Orbital);
			moveHeightContainer.items[2].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.HighAltitude);
			moveHeightContainer.items[3].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.MediumAltitude);
			moveHeightContainer.items[4].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.LowAltitude);
			moveHeightContainer.items[5].passive=!supportedHeightDepthPoints.Contains(GameConstants.HeightDepthPoints.Ground);
			
			((iGUIToggleButton)moveHeightContainer.items[0]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.Atmosphere);
			((iGUIToggleButton)moveHeightContainer.items[1]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.Orbital);
			((iGUIToggleButton)moveHeightContainer.items[2]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.HighAltitude);
			((iGUIToggleButton)moveHeightContainer.items[3]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.MediumAltitude);
			((iGUIToggleButton)moveHeightContainer.items[4]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.LowAltitude);
			((iGUIToggleButton)moveHeightContainer.items[5]).value=selectedHeightDepthPoints.ContainsKey(GameConstants.HeightDepthPoints.Ground);
			
			// One value per height toggle in item order. For player units, index 0 (Atmosphere) is
			// replaced with the class's highest operating height.
			moveAltitudes=new double[] {1000000,10500,7500,2000,100,10};
			if(currUnit!=null && currUnit.IsPlayerUnit) {
				moveAltitudes[0]=currUnit.Class.HighestOperatingHeightM;
			}

			for(var i=0;i<moveHeightContainer.itemCount;i++) {
				var item=moveHeightContainer.items[i];
				var heightDepthPoint=(GameConstants.HeightDepthPoints)item.userData;
				// Labels count up from the ground: with 6 items, Ground at index 5 shows "+1" and
				// Atmosphere at index 0 shows "+6". Tooltips use the localisation key
				// "E_HeightDepthPoints_" followed by the level name.
				moveHeightContainer.items[i].label.text=item.passive?string.Empty:"+"+(moveHeightContainer.itemCount-i);
				moveHeightContainer.items[i].label.tooltip=item.passive?string.Empty:Language.Get("E_HeightDepthPoints_"+heightDepthPoint);
			}

			for(var i=0;i<moveHeightContainer.itemCount;i++) {
				var item=moveHeightContainer.items[i] as iGUIToggleButton;
				item.showOverlay=item.value;
				item.readOnly=item.value && selectedHeightDepthPoints.Count==1;
				var heightDepthPoint=(GameConstants.HeightDepthPoints)item.userData;
				if(selectedHeightDepthPoints.ContainsKey(heightDepthPoint)) {
					item.overlayTex=selectedHeightDepthPoints[heightDepthPoint].GetIconSide();
				} else {
					item.overlayTex=null;
				}
			}
			
			moveHeightBackgroundPnl.setEnabled(true);
			moveHeightContainer.setEnabled(true);
			moveDepthBackgroundPnl.setEnabled(false);
			moveDepthContainer.setEnabled(false);
			moveAltitudeLbl.setEnabled(true);
		}
	}
	
	/// <summary>
	/// Fills the six speed toggles and moveSpeeds for the selected group's main unit, or else the
	/// selected unit. For no unit or a detection, it returns without touching the panel.
	/// </summary>
	void updateMoveSpeedPanel(List<GameConstants.UnitSpeedType> supportedSpeedTypes,List<GameConstants.UnitSpeedType> selectedSpeedTypes) {
		BaseUnit currUnit=CurrentSelectedUnit;
		if(CurrentSelectedGroup!=null) {
			currUnit=CurrentSelectedGroup.MainUnit;
		}
		if(currUnit==null || currUnit.IsDetection) {
			return;
		} else {
			// Aircraft get Loiter through Max in slots 1 to 5, and other units get Slow through
			// Military. Slot 0 stays Stopped from moveSpeedPanel_Init, so the same slot index
			// means a different speed per unit type.
			if(currUnit.IsAircraft) {
				moveSpeedPanel.items[1].userData=GameConstants.UnitSpeedType.Loiter;
				moveSpeedPanel.items[2].userData=GameConstants.UnitSpeedType.Cruise;
				moveSpeedPanel.items[3].userData=GameConstants.UnitSpeedType.AboveCruise;
				moveSpeedPanel.items[4].userData=GameConstants.UnitSpeedType.Military;
				moveSpeedPanel.items[5].userData=GameConstants.UnitSpeedType.Max;
			} else {
				moveSpeedPanel.items[1].userData=GameConstants.UnitSpeedType.Slow;
				moveSpeedPanel.items[2].userData=GameConstants.UnitSpeedType.Loiter;
				moveSpeedPanel.items[3].userData=GameConstants.UnitSpeedType.Cruise;
				moveSpeedPanel.items[4].userData=GameConstants.UnitSpeedType.AboveCruise;
				moveSpeedPanel.items[5].userData=GameConstants.UnitSpeedType.Military;
			}
			moveSpeeds=new double[6];
			for(var i=0;i<6;i++) {
				var itemBtn=(iGUIToggleButton)moveSpeedPanel.items[i];
				var speedType=(GameConstants.UnitSpeedType)itemBtn.userData;
				itemBtn.label.tooltip=Language.Get("E_UnitSpeedType_"+speedType);
				// Unsupported speeds are hidden through enabled, unlike the height toggles, which
				// are made passive. The lock rule is the same: a checked toggle is read-only only
				// when it is the only selected speed.
				itemBtn.enabled=supportedSpeedTypes.Contains(speedType);
				itemBtn.value=selectedSpeedTypes.Contains(speedType);
				itemBtn.readOnly=itemBtn.value && selectedSpeedTypes.Count==1;
				// Speeds come from the unit class. For example, with CruiseSpeedKph 60 and
				// MinSpeedKph 4, AboveCruise gives 60, Cruise gives 30 and Loiter gives 10,
				// because Loiter never drops below 10. Slow is fixed at 5 and Stopped at 0.
				switch(speedType) {
				case GameConstants.UnitSpeedType.Max:
					moveSpeeds[i]=currUnit.Class.MaxSpeedKph;
					break;
				case GameConstants.UnitSpeedType.Military:
					moveSpeeds[i]=currUnit.Class.MilitaryMaxSpeedKph;
					break;
				case GameConstants.UnitSpeedType.AboveCruise:
					moveSpeeds[i]=currUnit.Class.CruiseSpeedKph;
					break;
				case GameConstants.UnitSpeedType.Cruise:
					moveSpeeds[i]=currUnit.Class.CruiseSpeedKph/2f;
					break;
				case GameConstants.UnitSpeedType.Loiter:
					moveSpeeds[i]=Mathf.Max(10,(float)currUnit.Class.MinSpeedKph);
					break;
				case GameConstants.UnitSpeedType.Slow:
					moveSpeeds[i]=5;
					break;
				case GameConstants.UnitSpeedType.Stopped:
					moveSpeeds[i]=0.0f;
					break;
				default:
					moveSpeeds[i]=currUnit.Class.CruiseSpeedKph;
					break;
				}
			}
		}
	}
}
