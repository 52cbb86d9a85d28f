/*
 * Drives the move panel and the flight deck panel of the game GUI. The move panel places an
 * altitude label and turns a speed needle by interpolating the unit's values within the breakpoint
 * arrays moveAltitudes and moveSpeeds. Its buttons and checkbox groups pass choices to
 * OrderManager, either for each selected unit or for that unit's group when the group is selected.
 * updateFlightDeck calls clearFlightDeck first, then rebuilds the hangar and launch-queue buttons
 * from the carried units of the active carriers, filtered by class, role and readiness, and
 * subscribes to each carrier's add and remove events. Clicking a carried unit calls
 * setSelectedFlightDeckCarriedUnit, which fills live info fields, builds the weapon-load options
 * and keeps currentCarriedUnit, whose maximum operating range stays shown until another unit is
 * picked or the deck is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.GameConstants;
using System.Linq;
using RALRENOR.NavalWar.NWComms.Entities;

public partial class iGUICode_Game : MonoBehaviour {
		/*************************/
		/**<summary>Move panel start</summary>*/
		private void updateMovePanelIndicators(BaseUnit unit, bool animateMove) {
			// Null or non-player units leave the whole panel untouched, including both text
			// labels.
			if(unit == null || !unit.IsPlayerUnit) return;
			
			double currentAltitude = unit.HeightOverSeaLevelM;
			
			// The label follows whichever scale is in use: the height container when it is
			// enabled, otherwise the depth container. Its Y is copied only when it differs.
			iGUIContainer currentMoveContainer = moveHeightContainer.enabled ? moveHeightContainer : moveDepthContainer;
			if(moveAltitudeContainer.positionAndSize.y != currentMoveContainer.positionAndSize.y)
				moveAltitudeContainer.setY(currentMoveContainer.positionAndSize.y);
			
			if(moveAltitudes != null) {
				// moveAltitudes is read top to bottom as descending breakpoints. Interval i
				// matches when moveAltitudes[i] >= altitude >= moveAltitudes[i + 1]. If no
				// interval matches, the label keeps its position, but its text below is still
				// updated.
				for(int i = 0; i < moveAltitudes.Length - 1; i++) {
					if(currentAltitude <= moveAltitudes[i] && currentAltitude >= moveAltitudes[i + 1]) {
						float itemHeight = currentMoveContainer.items[0].getAbsoluteRect().height;
						float topInset = itemHeight/2;
						// (i + 1) * itemHeight - itemHeight / 2 is the centre of row i, and half
						// the label height is taken off so the label is centred on that row.
						// Adding (1 - percentage) * itemHeight slides it toward row i + 1.
						// Example: item height 20, label height 10, i = 1, breakpoints 1000 and 0,
						// altitude 250: 40 - 10 - 5 = 25, percentage 0.25, plus 0.75 * 20 = 40.
						float itemY = ((i + 1) * itemHeight) - topInset - moveAltitudeLbl.getAbsoluteRect().height/2;
						float altitudeLength = (float)(moveAltitudes[i] - moveAltitudes[i + 1]);
						float diff = (float)(currentAltitude - moveAltitudes[i + 1]);
						float percentage = diff/altitudeLength;
						itemY += (1 - percentage) * itemHeight;
						
						Rect nextPos = new Rect(moveAltitudeLbl.positionAndSize);
						nextPos.y = itemY;
						
						// The label moves only when the target Y differs. When not animating, any
						// running tween is stopped first so it cannot carry on and overwrite the
						// directly set position.
						if(moveAltitudeLbl.positionAndSize.y != itemY) {
							if(animateMove) {
								moveAltitudeLbl.moveTo(nextPos, 1);
							} else {
								iTween.Stop(moveAltitudeLbl.gameObject);
								moveAltitudeLbl.setY(itemY);
							}
						}
						break;
					}
				}
			}
			
			// Rounded to whole metres and followed by the localized unit suffix.
			moveAltitudeLbl.label.text = Mathf.RoundToInt((float)currentAltitude) + Language.Get("UNIT_TYPE_METERS_SHORT");
			
			
			//If changed, update movement speed indicator
			double currentSpeed = unit.ActualSpeedKph;
			
			if(moveSpeeds != null) {
				// moveSpeeds is read as ascending breakpoints. Each interval gets a 60 degree
				// sector, and the first sector starts at 30 degrees. Example: breakpoints {0, 20,
				// 40} and speed 30 give i = 1 and an angle of 30 + 60 + 0.5 * 60 = 120.
				for(int i = 0; i < moveSpeeds.Length - 1; i++) {
					if(currentSpeed <= moveSpeeds[i + 1] && currentSpeed >= moveSpeeds[i]) {
						float directionAngle = 30 + (i * 60);
						float speedLength = (float)(moveSpeeds[i + 1] - moveSpeeds[i]);
						float diff = (float)(currentSpeed - moveSpeeds[i]);
						float percentage = diff/speedLength;
						directionAngle += percentage * 60;
						
						// As with the altitude label, the needle turns only on a change, and the
						// running tween is stopped before a direct set.
						if(moveSpeedIndicatorImg.rotation != directionAngle) {
							if(animateMove) {
								moveSpeedIndicatorImg.rotateTo(directionAngle, 1);
							} else {
								iTween.Stop(moveSpeedIndicatorImg.gameObject);
								moveSpeedIndicatorImg.setRotation(directionAngle);
							}
						}
						break;
					}
				}
			}
			
			moveSpeedLbl.label.text = Mathf.RoundToInt((float)currentSpeed) + Language.Get("UNIT_TYPE_KPH_SHORT");
			// The unit is cast to Unit here, so the caller must pass a Unit. The localization key
			// is built from the name of the unit's UserDefinedSpeed value.
			moveSpeedTypeLbl.label.text = Language.Get("E_UnitSpeedType_" + ((Unit)unit).UserDefinedSpeed.ToString());
		}
	
		/// <summary>
		/// The default overload animates both indicators.
		/// </summary>
		private void updateMovePanelIndicators(BaseUnit unit) { updateMovePanelIndicators(unit, true); }
	
		public void moveReturnToFormationBtn_Click(iGUIButton caller) {
			List<Unit> activeUnits = getActiveUnits();
			
			foreach(Unit unit in activeUnits) {
				// Only grouped units that are not the group's main unit and have no formation
				// order yet are sent back to formation.
				if(unit.IsInGroup && !unit.HasFormationOrder && !unit.IsGroupMainUnit)
					OrderManager.Instance.ReturnToFormation(unit);
			}
		}
	
		public void moveReturnToBaseBtn_Click(iGUIButton caller) {
			IEnumerable<Unit> units = UnitManager.Instance.SelectedUnits.OfType<Unit>();
			
			// The second argument is true when the unit's group is selected as a whole.
			foreach(Unit unit in units)
				OrderManager.Instance.ReturnToBase(unit, unit.Group != null && unit.Group.IsSelected);
		}
	
		//Init state for all show routes methods
		public void moveWaypointToggleBtn_Init(iGUIToggleButton caller) {
			caller.value = false;
		}
		
		public void moveShowAllWaypointsTglBtn_Init(iGUIToggleButton caller) {
			caller.value = false;
		}
		
		public void moveShowAllWaypointsTglBtn_ValueChange(iGUIToggleButton caller) {
			// When the toggle is on, every player unit that supports Move shows its waypoints.
			// When it is off, only selected units show them.
			showUnitWaypoints(caller.value);
		}
		
		public void moveShowRangesTglBtn_ValueChange(iGUIToggleButton caller) {
			showOperatingRange(caller.value);
		}

		public void supportedSpeedTypesCheckboxGrp_ValueChange(iGUIColorStateCheckboxGroup caller) {
			// userData holds the speed types in the same order as the checkbox options, so
			// selectedIndex indexes the list directly. If userData is not such a list, nothing
			// happens.
			List<UnitSpeedType> unitSpeedTypes = caller.userData as List<UnitSpeedType>;
			if(unitSpeedTypes != null) {
				UnitSpeedType selectedSpeedType = unitSpeedTypes[caller.selectedIndex];
				foreach(Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>()) {
					// When the unit's group is selected, the order goes to the group instead of
					// the single unit.
					if(unit.Group != null && unit.Group.IsSelected)
						OrderManager.Instance.SetSpeed(unit.Group, selectedSpeedType);
					else
						OrderManager.Instance.SetSpeed(unit, selectedSpeedType);
				}
			}
		}

		public void elevationCheckboxGrp_ValueChange(iGUIColorStateCheckboxGroup caller) {
			// This follows the same pattern as the speed group, using HeightDepthPoints entries
			// kept in the same order as the options.
			List<HeightDepthPoints> heightDeptPoints = caller.userData as List<HeightDepthPoints>;
			if(heightDeptPoints != null) {
                HeightDepthPoints selectedHeightDeptPoint = heightDeptPoints[caller.selectedIndex];
				foreach(Unit unit in UnitManager.Instance.SelectedUnits.OfType<Unit>()) {
					if(unit.Group != null && unit.Group.IsSelected)
						OrderManager.Instance.SetElevation(unit.Group, selectedHeightDeptPoint);
					else
						OrderManager.Instance.SetElevation(unit, selectedHeightDeptPoint);
				}
			}
		}
		
		private void showUnitWaypoints(bool showAll) {
            foreach(Unit unit in UnitManager.Instance.PlayerUnits) {
                if(unit.SupportsOrder(OrderType.Move))
                    unit.ShowWaypoints(showAll || unit.IsSelected);
            }
		}
		
		/// <summary>
		/// Waypoints stay visible only for selected units whose mission is Attack or
		/// InterceptAmbush. All other player units hide theirs.
		/// </summary>
		private void hideUnitWaypoints() {
			foreach(Unit unit in UnitManager.Instance.PlayerUnits)
				unit.ShowWaypoints(unit.IsSelected && (unit.MissionType == MissionType.Attack || unit.MissionType == MissionType.InterceptAmbush));
		}
		
		private void showOperatingRange(bool show) {
			// Even when show is true, ranges appear only for selected player units.
			foreach(Unit unit in UnitManager.Instance.PlayerUnits)
				unit.ShowOperatingRange(show && unit.IsSelected);
		}
		
		private void hideOperatingRange() {
			foreach(Unit unit in UnitManager.Instance.PlayerUnits)
				unit.HideOperatingRange();
		}
		
		public void moveCloseBtn_Click(iGUIButton caller) {
			OrderManager.Instance.CurrentOrder = OrderManager.OrderType.None;
		}
		
		public void flightDeckBtn_Click(iGUIButton caller) {
			// The flight deck button toggles between the Launch order mode and no order.
			if(OrderManager.Instance.CurrentOrder != OrderManager.OrderType.Launch)
				OrderManager.Instance.CurrentOrder = OrderManager.OrderType.Launch;
			else
				OrderManager.Instance.CurrentOrder = OrderManager.OrderType.None;
		}
		
		public void flightDeckContainer_Enable(iGUIContainer caller) {
			// The filter lists are built before updateFlightDeck, which reads their selected
			// indexes and userData.
			unitCUHeightDepthBtn.setHighlighted(true);
			updateFlightDeckFilter();
			updateFlightDeck();
		}
		
		public void flightDeckContainer_Disable(iGUIContainer caller) {
			unitCUHeightDepthBtn.setHighlighted(false);
			
			// clearFlightDeck drops the event handlers and the buttons, so a disabled deck no
			// longer reacts to carrier changes.
			clearFlightDeck();
			
			foreach(iGUIButtonUnit button in selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
				button.passive = false;
		}
			
		private void OnCarriedUnitAdded(Unit carrier, CarriedUnit carriedUnit) {
			updateFlightDeck();
		}
		
		private void OnCarriedUnitRemoved(Unit carrier, CarriedUnit carriedUnit) {
			//Check if recently queued (order aknowledged by server)
			if(!carriedUnit.LaunchOrderSent)
				updateFlightDeck();
			else {
				//Not aknowledged yet
				bool removedFromQueue = false;
				foreach(iGUIContainer queue in flightDeckLaunchQueuesScrollView.items.OfType<iGUIContainer>()) {
					foreach(iGUIButtonUnit queueUnit in queue.items.OfType<iGUIButtonUnit>()) {
						if(queueUnit.unit == carriedUnit) {
							queue.removeElement(queueUnit);
							
							// A queue container left with no items is removed as well. The two
							// breaks stop the search after the first matching button.
							if(queue.itemCount == 0)
								flightDeckLaunchQueuesScrollView.removeElement(queue);
							
							removedFromQueue = true;
							break;
						}
					}
					if(removedFromQueue)
						break;
				}
			}
		}
		
		private void updateFlightDeck() {
			// clearFlightDeck sets currentCarriedUnit to null, so it is saved here. Its new button
			// can then be clicked again below, which keeps the same unit selected across a
			// rebuild.
			CarriedUnit updateFDCarriedUnit = currentCarriedUnit;
			
			clearFlightDeck();
			
			List<CarriedUnit> carriedUnits = new List<CarriedUnit>();
			//Get all carry units by filter
			UnitClass filterClass = null;
			// Index 0 of each filter drop-down means no filter, so the userData lists are offset
			// by one. For example, selectedIndex 3 picks unitClasses[2].
			if(flightDeckFilterTypeDrpDwnLst.selectedIndex != 0) {
				List<UnitClass> unitClasses = flightDeckFilterTypeDrpDwnLst.userData as List<UnitClass>;
				if(unitClasses != null)
					filterClass = unitClasses[flightDeckFilterTypeDrpDwnLst.selectedIndex - 1];
			}
				
            Role filterRole = Role.Undefined;
			if(flightDeckFilterRoleDrpDwnLst.selectedIndex != 0) {
				List<Role> roles = flightDeckFilterRoleDrpDwnLst.userData as List<Role>;
				if(roles != null)
					filterRole = roles[flightDeckFilterRoleDrpDwnLst.selectedIndex - 1];
			}
			
			List<Unit> activeUnits = getActiveUnits();
			
			foreach(Unit carrier in activeUnits) {
				// The class, role and ready filters must all pass. AddRange enumerates the query
				// at once, so the filter values are read right here.
				carriedUnits.AddRange(carrier.CarriedUnits.Where((cu) => (
					(filterClass == null || cu.Class == filterClass) && 
					(filterRole == Role.Undefined || cu.Info.RoleList.Contains(filterRole)) && 
					(!flightDeckFilterReadyTglBtn.value || cu.IsReady)
				)));
				
				//Register for add and remove
				carrier.OnCarriedUnitAdded += OnCarriedUnitAdded;
				// clearFlightDeck, called first, removes these handlers from every Unit in units
				// before they are added here again.
				carrier.OnCarriedUnitRemoved += OnCarriedUnitRemoved;
			}
			
			//Add hangar buttons
			foreach(CarriedUnit carriedUnit in carriedUnits) {
				iGUIButtonCarriedUnit hangarCarriedUnitBtn = null;
				
				// Units awaiting launch get a Deque button in the launch queue, and units whose
				// order has not been sent get a Queue button in the hangar. Units whose order was
				// sent get no button.
				if(carriedUnit.LaunchOrderAwaiting) {
					hangarCarriedUnitBtn = flightDeckLaunchQueueContainer.addElement<iGUIButtonCarriedUnit>();
					hangarCarriedUnitBtn.userData = FlightDeckQueueMode.Deque;
				} else if(!carriedUnit.LaunchOrderSent) {
					hangarCarriedUnitBtn = flightDeckHangarContainer.addElement<iGUIButtonCarriedUnit>();
					hangarCarriedUnitBtn.userData = FlightDeckQueueMode.Queue;
				}
					
				if(hangarCarriedUnitBtn != null) {
					hangarCarriedUnitBtn.setData(carriedUnit);
					hangarCarriedUnitBtn.fireClickEventOnDoubleClick = false;
					// Single clicks and double clicks are routed to separate callbacks.
					hangarCarriedUnitBtn.clickCallback = onCarriedUnitButtonClicked;
					hangarCarriedUnitBtn.doubleClickCallback = onCarriedUnitButtonDoubleClicked;
					
					if(carriedUnit == updateFDCarriedUnit)
						hangarCarriedUnitBtn.triggerEvent("Click");
				}
			}
			
			//De-/activate elevation buttons
			flightDeckSpeedPanel.passive = flightDeckLaunchQueueContainer.itemCount == 0;
			// The speed and elevation panels become usable only while the launch queue holds at
			// least one button.
			flightDeckElevationPanel.passive = flightDeckLaunchQueueContainer.itemCount == 0;
			
			flightDeckAutoSizeHangar();
			flightDeckAutoSizeLaunchQueue();
			
			//De-activate unit buttons without carrier functions
			foreach(iGUIButtonUnit button in selectedUnitsContainer.items.OfType<iGUIButtonUnit>()) {
				Unit unit = button.unit as Unit;
				// Buttons of selected units that cannot launch aircraft are made passive.
				// clearFlightDeck makes them active again.
				if(unit == null || !unit.SupportsOrder(OrderType.LaunchAircraft))
					button.passive = true;
			}
			
			//HACK: Initially simulate carriedunit click on first unit that can act as a carrier
			if(currentCarriedUnit == null && flightDeckHangarContainer.itemCount > 0)
				flightDeckHangarContainer.items[0].triggerEvent("Click");
		}
		
		private void flightDeckAutoSizeHangar() {
			flightDeckHangarScrollView.refreshRect();
		}
		
		private void flightDeckAutoSizeLaunchQueue() {
			flightDeckLaunchQueueScrollView.refreshRect();
		}
		
		/// <summary>
		/// Hides the shown range of the current unit and forgets it, unsubscribes, and empties both
		/// containers. It then resets the queue button to Queue mode and leaves the speed panel,
		/// the elevation panel and the queue button passive until a unit is picked.
		/// </summary>
		private void clearFlightDeck() {
			if(currentCarriedUnit != null) {
				currentCarriedUnit.ShowMaxOperatingRange(false);
				currentCarriedUnit = null;
			}
			
			foreach(Unit unit in units.OfType<Unit>()) {
				unit.OnCarriedUnitAdded -= OnCarriedUnitAdded;
				unit.OnCarriedUnitRemoved -= OnCarriedUnitRemoved;
			}
				
			flightDeckLaunchQueueContainer.removeAll();
			flightDeckHangarContainer.removeAll();
			
			flightDeckAutoSizeHangar();
			flightDeckAutoSizeLaunchQueue();
			
			clearFlightDeckCarriedUnitInfo();
			
			//Reset queue button
			setFlightDeckQueueButtonMode(FlightDeckQueueMode.Queue);
			
			//De-activate elevatoin buttons
			flightDeckSpeedPanel.passive = true;
			flightDeckElevationPanel.passive = true;
			flightDeckQueueBtn.passive = true;
			
			//Re-activate unit buttons
			foreach(iGUIButtonUnit button in selectedUnitsContainer.items.OfType<iGUIButtonUnit>())
				button.passive = false;
		}
		
		private void clearFlightDeckCarriedUnitInfo() {
			flightDeckCarriedUnitName.clear();
			flightDeckCarriedUnitHealth.clear();
			flightDeckCarriedUnitTimeUntilReady.clear();
			flightDeckCarriedUnitRange.clear();
			clearFlightDeckWeaponLoads();
		}
		
		/// <summary>
		/// This empties the scroll view of queue containers used by OnCarriedUnitRemoved, not
		/// flightDeckLaunchQueueContainer.
		/// </summary>
		private void clearLaunchQueue() { flightDeckLaunchQueuesScrollView.removeAll(); }
		
		private void clearFlightDeckWeaponLoads() {
			flightDeckWeaponLoadsChkGrp.removeAll();
			// userData is set to the selected carried unit in setSelectedFlightDeckCarriedUnit and
			// dropped here along with the options.
			flightDeckWeaponLoadsChkGrp.userData = null;
			
			flightDeckWeaponLoadsCheckboxGrp.removeAll();
			flightDeckWeaponLoadsCheckboxGrp.userData = null;
			flightDeckWeaponLoadsScrollView.refreshRect();
			
			clearFlightDeckWeaponLoadInfo();
		}
		
		/// <summary>
		/// All three stat labels return to empty white text and turn passive, and the weapon
		/// buttons are removed.
		/// </summary>
		private void clearFlightDeckWeaponLoadInfo() {
			flightDeckWeaponLoadRange.label.text = string.Empty;
			flightDeckWeaponLoadRange.labelColor = Color.white;
			flightDeckWeaponLoadRange.passive = true;
			flightDeckWeaponLoadStealth.label.text = string.Empty;
			flightDeckWeaponLoadStealth.labelColor = Color.white;
			flightDeckWeaponLoadStealth.passive = true;
			flightDeckWeaponLoadTime.label.text = string.Empty;
			flightDeckWeaponLoadTime.labelColor = Color.white;
			flightDeckWeaponLoadTime.passive = true;
			
			flightDeckWeaponLoadWeapons.removeAll();
		}
		
		public void setFlightDeckQueueButtonMode(FlightDeckQueueMode mode) {
			// userData holds the current mode, and null means no mode has been set yet. Setting
			// the same mode again does nothing.
			if(flightDeckQueueBtn.userData == null || (FlightDeckQueueMode)flightDeckQueueBtn.userData != mode) {
				if(flightDeckQueueBtn.userData != null) {
					//Swap button styles
					GUIStyleState normal = new GUIStyleState() { background = flightDeckQueueBtn.style.normal.background, textColor = flightDeckQueueBtn.style.normal.textColor };
					GUIStyleState hover = new GUIStyleState() { background = flightDeckQueueBtn.style.hover.background, textColor = flightDeckQueueBtn.style.hover.textColor };
					GUIStyleState active = new GUIStyleState() { background = flightDeckQueueBtn.style.active.background, textColor = flightDeckQueueBtn.style.active.textColor };
					
					flightDeckQueueBtn.style.normal = flightDeckQueueBtn.style.onNormal;
					flightDeckQueueBtn.style.hover = flightDeckQueueBtn.style.onHover;
					flightDeckQueueBtn.style.active = flightDeckQueueBtn.style.onActive;
					
					flightDeckQueueBtn.style.onNormal = normal;
					flightDeckQueueBtn.style.onHover = hover;
					flightDeckQueueBtn.style.onActive = active;
				}
				
				flightDeckQueueBtn.userData = mode;
				switch(mode) {
					case FlightDeckQueueMode.Queue:
						flightDeckQueueBtn.label.tooltip = Language.Get("FLIGHT_DECK_QUEUE_INFO");
						flightDeckQueueBtn.label.image = queueButtonTexture;
						break;
					case FlightDeckQueueMode.Deque:
						flightDeckQueueBtn.label.tooltip = Language.Get("FLIGHT_DECK_DEQUEUE_INFO");
						flightDeckQueueBtn.label.image = deQueueButtonTexture;
						break;
				}
			}
		}
		
		public void flightDeckPanel_MouseOver(iGUIContainer caller) {
			// While the mouse is over the flight deck, the game view is told that the mouse has
			// left it. On leaving, the game view gets the mouse back only if the action bar is not
			// under it.
			gameViewMouseOut();
		}
	
		public void flightDeckPanel_MouseOut(iGUIContainer caller) {
			if(!actionBarPanel.isMouseOver)
				gameViewMouseOver();
		}
		
		public void setSelectedFlightDeckCarriedUnit(CarriedUnit carriedUnit, bool multiSelect) {
			// Highlighting also runs for null, which clears the highlights when multiSelect is
			// false. Everything else needs a unit.
			highlightCarriedUnitButton(carriedUnit, multiSelect);
			
			if(carriedUnit != null) {
				flightDeckQueueBtn.passive = false;
				
				flightDeckCarriedUnitName.setData("{0}", carriedUnit.GetLabel);
				flightDeckCarriedUnitName.label.image = Resources.Load("GUI/Icons/icon_" + carriedUnit.ClassId) as Texture;
				// setData takes getters, so health (100 minus DamagePercent) and time until ready
				// stay current while shown.
				flightDeckCarriedUnitHealth.setData("{0}%", () => { return 100 - carriedUnit.DamagePercent; });
				flightDeckCarriedUnitTimeUntilReady.setData("{0}", () => { return carriedUnit.TimeUntilReady.ToShortString(); });

				// Ranges are shown in kilometres using Math.Round's default to-even rounding, so
				// 12500 m shows as 12.
				flightDeckCarriedUnitRange.setData("{0}KM ({1}KM)",
					() => { return Math.Round(carriedUnit.Info.MaxOperatingRangeM / 1000d); },
					() => { return Math.Round(carriedUnit.Info.MaxOperatingDistanceM / 1000d); }
				);
				
				//Weapon loads
				clearFlightDeckWeaponLoads();
				
				// marked gets the index of the load whose name equals the current load's name, and
				// a later match overrides an earlier one. Each load adds one option to both groups
				// in the same order.
				int marked = -1;
				for(int i = 0; i < carriedUnit.AvailableWeaponLoads.Count; i++) {
					UnitClassWeaponLoads weaponLoads = carriedUnit.AvailableWeaponLoads[i];
					
					bool active = weaponLoads.Name == carriedUnit.CurrentWeaponLoads.Name;
					if(active)
						marked = i;
					
					flightDeckWeaponLoadsChkGrp.addOption(weaponLoads.Name, active);
					flightDeckWeaponLoadsCheckboxGrp.addOption(GUIContent.none, active);
				}
				
				// Each height of the scroll view holds four options. Six loads give a group 1.5
				// view heights tall, and the font factor is divided by the same 1.5.
				float totalRowsCount = carriedUnit.AvailableWeaponLoads.Count/4f;
				flightDeckWeaponLoadsChkGrp.positionAndSize.height = totalRowsCount * flightDeckWeaponLoadsScrollView.rect.height;
				flightDeckWeaponLoadsCheckboxGrp.positionAndSize.height = totalRowsCount * flightDeckWeaponLoadsScrollView.rect.height;
				flightDeckWeaponLoadsChkGrp.setDynamicFontSize(0.0f, 0.11f/totalRowsCount);
				flightDeckWeaponLoadsChkGrp.userData = carriedUnit;
				flightDeckWeaponLoadsCheckboxGrp.userData = carriedUnit;
				// The load can't be changed while the unit is waiting in the launch queue.
				flightDeckWeaponLoadsCheckboxGrp.passive = carriedUnit.LaunchOrderAwaiting;
				
				float totalRowsCount2 = carriedUnit.AvailableWeaponLoads.Count;
				
				flightDeckWeaponLoadsScrollView.refreshRect();
				
				if(marked != -1) {
					// The step is the group's height divided by the number of loads, so the view
					// scrolls to the top of the marked option. For example, a height of 150 with
					// six loads and marked 2 scrolls to 50.
					float stepSize = flightDeckWeaponLoadsChkGrp.rect.height/totalRowsCount2;
					flightDeckWeaponLoadsScrollView.scrollTo(new Vector2(0, marked * stepSize), 0.1f);
				}
				
				setFlightDeckWeaponLoad(carriedUnit.CurrentWeaponLoads);
				
				// The previous unit's range is hidden before the new unit's range is shown.
				if(currentCarriedUnit != null)
					currentCarriedUnit.ShowMaxOperatingRange(false);
				
				currentCarriedUnit = carriedUnit;
				
				if(currentCarriedUnit != null)
					currentCarriedUnit.ShowMaxOperatingRange(true);
			}
		}
		
		private void highlightCarriedUnitButton(CarriedUnit carriedUnit, bool multiSelect) {
			foreach(iGUIButtonUnit hangarButton in flightDeckHangarContainer.items.OfType<iGUIButtonUnit>()) {
				// Without multiSelect, every other button is unhighlighted. With it, other buttons
				// keep their state. In both cases the matching button is highlighted in both
				// containers.
				if(!multiSelect && hangarButton.unit != carriedUnit)
					hangarButton.setHighlighted(false);
				else if(hangarButton.unit == carriedUnit)
					hangarButton.setHighlighted(true);
			}
			
			foreach(iGUIButtonUnit queueButton in flightDeckLaunchQueueContainer.items.OfType<iGUIButtonUnit>()) {
				if(!multiSelect && queueButton.unit != carriedUnit)
					queueButton.setHighlighted(false);
				else if(queueButton.unit == carriedUnit)
					queueButton.setHighlighted(true);
			}
		}
		
		public void setFlightDeckWeaponLoad(UnitClassWeaponLoads weaponLoads) {
			// Clearing first means a null load leaves the stat fields empty and passive.
			clearFlightDeckWeaponLoadInfo();
			
			if(weaponLoads != null) {
				int changeCruiseRange = weaponLoads.IncreasesCruiseRangePercent;
				flightDeckWeaponLoadRange.label.text = (changeCruiseRange > 0 ? "+" : string.Empty) + changeCruiseRange + "%";
				// Green with a leading + for gains, red for losses, white for zero.
				flightDeckWeaponLoadRange.labelColor = changeCruiseRange > 0 ? Color.green : changeCruiseRange < 0 ? Color.red : Color.white;
				flightDeckWeaponLoadRange.passive = false;
				
				// The sign is flipped so that a larger radar cross section reads as lost stealth.
				// An increase of 5 shows as -5 in red.
				int changeRadarCS = -weaponLoads.IncreasesRadarCrossSection;
				flightDeckWeaponLoadStealth.label.text = (changeRadarCS > 0 ? "+" : string.Empty) + changeRadarCS;
				flightDeckWeaponLoadStealth.labelColor = changeRadarCS > 0 ? Color.green : changeRadarCS < 0 ? Color.red : Color.white;
				flightDeckWeaponLoadStealth.passive = false;
				
				flightDeckWeaponLoadTime.label.text = weaponLoads.TimeToChangeLoadoutHour + Language.Get("UNIT_TYPE_HOURS_SHORT");
				flightDeckWeaponLoadTime.passive = false;
				
				foreach(UnitClassWeaponLoad weaponLoad in weaponLoads.WeaponLoads) {
					WeaponClass weaponClass = UnitySingleton<GameManager>.Instance.GetWeaponClass(weaponLoad.WeaponClassId);
					
					// Each weapon takes a third of the container height.
					iGUIButton weaponButton = flightDeckWeaponLoadWeapons.addElement<iGUIButton>(new Rect(0, 0, 1, 1/3f));
					weaponButton.style.alignment = TextAnchor.MiddleLeft;
					weaponButton.setDynamicFontSize(0.5f);
					// The load's own MaxAmmunition is shown when it is positive. Otherwise the
					// weapon class default is shown.
					weaponButton.label.text = weaponClass.WeaponClassShortName + " (" + (weaponLoad.MaxAmmunition > 0 ? weaponLoad.MaxAmmunition : weaponClass.MaxAmmunition) + ")";
					weaponButton.label.image = UnitySingleton<GUIManager>.Instance.GetWeaponIconBig(weaponClass);
				}
				
				// Filler buttons pad the list to at least three items.
				while(flightDeckWeaponLoadWeapons.itemCount < 3) {
					//Filler button (empty button for nicer view)
					iGUIButton fillerButton = flightDeckWeaponLoadWeapons.addElement<iGUIButton>(new Rect(0, 0, 1, 1));
					fillerButton.setType(iGUIButtonType.Filler);
				}
				
				flightDeckWeaponLoadWeapons.refreshRect();
			}
		}
}
