/*
 * Fills one battle report row from a Message that carries a BattleDamageReport. The row's
 * background colour shows which side did the damage, and the row shows the time, attacker, weapon
 * and defender icons with tooltips, the hit outcome, and either a destroyed marker or icons for
 * damaged components. The message can arrive before or after iGUI has built the panel.
 * setBattleReport renders at once only when rootPanel exists; otherwise Start renders from the
 * stored message. setEnabled and setOrder likewise store their values so rootPanel_Init can apply
 * them when the panel is created.
 */
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

public class iGUISmartPrefab_BattleReportItem : MonoBehaviour
{
    [HideInInspector]
    public iGUILabel damagedFireLbl;
    [HideInInspector]
    public iGUILabel damagedHangarLbl;
    [HideInInspector]
    public iGUILabel damagedSensorLbl;
    [HideInInspector]
    public iGUILabel damagedWeaponLbl;
    [HideInInspector]
    public iGUIContainer damagedComponentsContainer;
    [HideInInspector]
    public iGUILabel destroyedIconLbl;
    [HideInInspector]
    public iGUIContainer destroyedIconContainer;
    [HideInInspector]
    public iGUILabel healthLbl;
    [HideInInspector]
    public iGUIImage defenderImg;
    [HideInInspector]
    public iGUILabel eventLbl;
    [HideInInspector]
    public iGUIImage weaponImg;
    [HideInInspector]
    public iGUIImage attackerImg;
    [HideInInspector]
    public iGUILabel timeLbl;
    [HideInInspector]
    public iGUIPanel rootPanel;

    /// <summary>
    /// Kept so Start can render it later and so a click on either unit image can call GoTo on it.
    /// </summary>
    public Message battleReport;

    /// <summary>
    /// Stored values that rootPanel_Init applies. An order of -1 means no order was set, and the
    /// panel's own order is left alone.
    /// </summary>
    private bool reportEnabled = true;
    private int order = -1;

    public void setBattleReport(Message message)
    {
        battleReport = message;
        
        // A null rootPanel means the iGUI elements are not built yet, so every label below would
        // be null; Start renders the stored message instead.
        if (rootPanel != null)
        {
            setBattleReportData(battleReport);
        }
    }

    private void Start()
    {
        if (battleReport != null)
        {
            setBattleReportData(battleReport);
        }
    }

    /// <summary>
    /// Returns without touching any label when the message has no damage report, so such rows keep
    /// their prefab defaults.
    /// </summary>
    private void setBattleReportData(Message message)
    {
        if (message.BattleDamageReport == null) return;

        System.DateTime time = message.Time;
        BattleDamageReport damageReport = message.BattleDamageReport;

        // The attack counts as friendly only when the inflicting player id equals the local
        // player's id. This decides which lookup finds each unit and which colours and icons are
        // used.
        bool friendlyAttack = damageReport.PlayerInflictingDamageId == UnitySingleton<GameManager>.Instance.PlayerInfo.Id;

        BaseUnit attackerUnit = null;
        BaseUnit defenderUnit = null;

        // A friendly attacker is one of the player's own units and its target is a detected unit;
        // otherwise the roles are swapped. Either lookup may return null, and the fallbacks below
        // handle that case.
        if (friendlyAttack)
        {
            attackerUnit = UnitManager.Instance.GetPlayerUnit(damageReport.PlatformInflictingDamageId);
            defenderUnit = UnitManager.Instance.GetDetectedUnit(damageReport.TargetPlatformId);
        }
        else
        {
            attackerUnit = UnitManager.Instance.GetDetectedUnit(damageReport.PlatformInflictingDamageId);
            defenderUnit = UnitManager.Instance.GetPlayerUnit(damageReport.TargetPlatformId);
        }

        if (friendlyAttack)
        {
            rootPanel.style.normal.background = UnitySingleton<GUIManager>.Instance.BattleReportBackgroundGreen;
        }
        else
        {
            rootPanel.style.normal.background = UnitySingleton<GUIManager>.Instance.BattleReportBackgroundRed;
        }



        // Uses a 24-hour hour:minute format, so a quarter past two in the afternoon reads "14:15".
        // The tooltip adds the day name, date and year.
        timeLbl.label.text = time.ToString("HH:mm");
        timeLbl.label.tooltip = time.ToString("ddd, dd MMM yyyy HH:mm");

        // A live unit gives its own icon and name. Otherwise the icon comes from the class id in
        // the report, and the name comes from the report's stored unit name. If that is empty too,
        // the tooltip shows the localized DET_CLASS_UNKNOWN text, upper-cased and in brackets.
        if (attackerUnit != null)
        {
            attackerImg.image = attackerUnit.GetIconSide();
            attackerImg.label.tooltip = attackerUnit.Name;
        }
        else
        {
            UnitClass attackerUnitClass = UnitySingleton<GameManager>.Instance.GetUnitClass(damageReport.PlatformInflictingDamageClassId);
            if (attackerUnitClass != null)
            {
                attackerImg.image = UnitySingleton<GUIManager>.Instance.GetUnitIconSide(attackerUnitClass.UnitModelFileName);
            }
            else
            {
                attackerImg.image = null;
            }

            if (!string.IsNullOrEmpty(damageReport.PlatformInflictingDamageUnitName))
            {
                attackerImg.label.tooltip = damageReport.PlatformInflictingDamageUnitName;
            }
            else
            {
                attackerImg.label.tooltip = string.Format("[{0}]", Language.Get("DET_CLASS_UNKNOWN").ToUpper());
            }
        }

        


        // An unknown weapon class id leaves no image and the same bracketed unknown tooltip.
        WeaponClass weaponClass = UnitySingleton<GameManager>.Instance.GetWeaponClass(damageReport.WeaponClassId);
        if (weaponClass != null)
        {
            weaponImg.image = UnitySingleton<GUIManager>.Instance.GetWeaponIconBig(weaponClass);
            weaponImg.label.tooltip = weaponClass.WeaponClassName;
        }
        else
        {
            weaponImg.image = null;
            weaponImg.label.tooltip = string.Format("[{0}]", Language.Get("DET_CLASS_UNKNOWN").ToUpper());
        }




        // The icon is chosen by GUIManager from the whole report. The text is the damage percent,
        // so 35 shows as "35%".
        eventLbl.label.image = UnitySingleton<GUIManager>.Instance.GetBattleReportEventIcon(damageReport);
        eventLbl.label.text = string.Format("{0}%", damageReport.DamagePercent);

        // Checks run in a fixed order: out of fuel, then soft kill, then miss, then damage. A
        // missile that ran out of fuel therefore reports that, whatever IsTargetHit says.
        if (damageReport.IsMissileOutOfFuel)
        {
            eventLbl.label.tooltip = Language.Get("BATTLE_INFO_OUT_OF_FUEL");
        }
        else if (damageReport.IsProjectileSoftKilled)
        {
            eventLbl.label.tooltip = Language.Get("BATTLE_INFO_SOFT_KILLED");
        }
        else if (!damageReport.IsTargetHit)
        {
            eventLbl.label.tooltip = Language.Get("BATTLE_INFO_MISSED");
        }
        else
        {
            eventLbl.label.tooltip = string.Format("{0}% {1}", damageReport.DamagePercent, Language.Get("BATTLE_INFO_DAMAGE"));
        }

        // Uses the same fallback chain as the attacker, but with the target's id, class and stored
        // name.
        if (defenderUnit != null)
        {
            defenderImg.image = defenderUnit.GetIconSide();
            defenderImg.label.tooltip = defenderUnit.Name;
        }
        else
        {
            UnitClass defenderUnitClass = UnitySingleton<GameManager>.Instance.GetUnitClass(damageReport.TargetPlatformClassId);
            if (defenderUnitClass != null)
            {
                defenderImg.image = UnitySingleton<GUIManager>.Instance.GetUnitIconSide(defenderUnitClass.UnitModelFileName);
            }
            else
            {
                defenderImg.image = null;
            }

            if (!string.IsNullOrEmpty(damageReport.TargetPlatformUnitName))
            {
                defenderImg.label.tooltip = damageReport.TargetPlatformUnitName;
            }
            else
            {
                defenderImg.label.tooltip = string.Format("[{0}]", Language.Get("DET_CLASS_UNKNOWN").ToUpper());
            }
        }

        

        // Only one of the two containers is kept. The other is destroyed rather than disabled.
        if (damageReport.IsTargetPlatformDestroyed)
        {
            destroyedIconContainer.setEnabled(true);
            damagedComponentsContainer.destroy();

            // The icon reflects the side. When our attack destroyed the target, the
            // enemy-destroyed icon is shown; otherwise the icon for our own lost unit is shown.
            if (friendlyAttack)
            {
                destroyedIconLbl.label.image = Resources.Load("Icons/unit_destroyed_enemy") as Texture;
                destroyedIconLbl.label.tooltip = Language.Get("BATTLE_INFO_TARGET_DESTROYED");
            }
            else
            {
                destroyedIconLbl.label.image = Resources.Load("Icons/unit_destroyed_V4") as Texture;
                destroyedIconLbl.label.tooltip = Language.Get("BATTLE_INFO_UNIT_DESTROYED");
            }
        }
        else
        {
            // All four component labels start disabled. Each one is enabled only when the critical
            // damage list holds an entry of its type, so an empty list shows the container with no
            // icons.
            damagedComponentsContainer.setEnabled(true);
            destroyedIconContainer.destroy();

            damagedWeaponLbl.setEnabled(false);
            // The weapon and sensor tooltips start with a heading, and each matching entry appends
            // its own line, so two damaged weapons give two lines. The hangar and fire tooltips
            // are set inside their cases instead, so the last entry of that type wins.
            damagedWeaponLbl.label.tooltip = Language.Get("BATTLE_INFO_WEAPON_DAMAGED");

            damagedSensorLbl.setEnabled(false);
            damagedSensorLbl.label.tooltip = Language.Get("BATTLE_INFO_SENSOR_DAMAGED");

            damagedHangarLbl.setEnabled(false);

            damagedFireLbl.setEnabled(false);

            
            foreach (var damage in damageReport.CriticalDamageList)
            {
                // The stored number is cast to CriticalDamageType. Values with no case below are
                // skipped.
                switch ((CriticalDamageType)damage.CriticalDamageComponentType)
                {
                    case CriticalDamageType.Weapon:
                        {
                            damagedWeaponLbl.label.tooltip += "\n" + damage.ComponentGUITooltip;

                            // Repair time is converted from seconds to whole minutes, so 200 s
                            // becomes 3.33 and shows as 3. A zero or negative value adds no time.
                            if (damage.ReadyInSec > 0)
                            {
                                damagedWeaponLbl.label.tooltip += string.Format(" ({0} {1})", Mathf.RoundToInt((float)damage.ReadyInSec / 60f), Language.Get("UNIT_TYPE_MINUTES"));
                            }
                            damagedWeaponLbl.setEnabled(true);
                            break;
                        }
                    case CriticalDamageType.Sensor:
                        {
                            damagedSensorLbl.label.tooltip += "\n" + damage.ComponentGUITooltip;

                            if (damage.ReadyInSec > 0)
                            {
                                damagedSensorLbl.label.tooltip += string.Format(" ({0} {1})", Mathf.RoundToInt((float)damage.ReadyInSec / 60f), Language.Get("UNIT_TYPE_MINUTES"));
                            }
                            damagedSensorLbl.setEnabled(true);
                            break;
                        }
                    case CriticalDamageType.Hangar:
                        {
                            damagedHangarLbl.label.tooltip = Language.Get("BATTLE_INFO_HANGAR_DAMAGED");

                            if (damage.ReadyInSec > 0)
                            {
                                damagedHangarLbl.label.tooltip += string.Format(" ({0} {1})", Mathf.RoundToInt((float)damage.ReadyInSec / 60f), Language.Get("UNIT_TYPE_MINUTES"));
                            }

                            damagedHangarLbl.setEnabled(true);
                            break;
                        }
                    case CriticalDamageType.Fire:
                        {
                            // The fire level picks both the icon and the localization key, built
                            // as "E_FireLevel_" followed by the level.
                            damagedFireLbl.label.image = UnitySingleton<GUIManager>.Instance.GetFireLevelIcon(damage.FireLevel);

                            damagedFireLbl.label.tooltip = Language.Get("E_FireLevel_" + damage.FireLevel.ToString());

                            if (damage.ReadyInSec > 0)
                            {
                                damagedFireLbl.label.tooltip += string.Format(" ({0} {1})", Mathf.RoundToInt((float)damage.ReadyInSec / 60f), Language.Get("UNIT_TYPE_MINUTES"));
                            }

                            damagedFireLbl.setEnabled(true);
                            break;
                        }
                }
            }
        }
    }
    /// <summary>
    /// Applies the state now if the panel exists, and always stores it so rootPanel_Init can apply
    /// it later.
    /// </summary>
    public void setEnabled( bool enabled )
    {
        if ( rootPanel != null )
        {
            rootPanel.setEnabled( enabled );
        }

        reportEnabled = enabled;
    }

    public void setOrder( int order )
    {
        if ( rootPanel != null )
        {
            rootPanel.setOrder( order );
        }

        this.order = order;
    }

    /// <summary>
    /// Runs when iGUI creates the panel. It pushes the order and enabled state that were stored
    /// before the panel existed.
    /// </summary>
    public void rootPanel_Init( iGUIPanel caller )
    {
        if ( order != -1 )
            caller.order = order;

        caller.enabled = reportEnabled;
    }

    /// <summary>
    /// Both unit images share one click handler, so clicking either one jumps to the same report.
    /// </summary>
    public void attackerImg_Init( iGUIImage caller )
    {
        caller.clickCallback = onUnitImageClicked;
    }

    public void defenderImg_Init( iGUIImage caller )
    {
        caller.clickCallback = onUnitImageClicked;
    }

    public void onUnitImageClicked( iGUIElement caller )
    {
        if ( battleReport != null )
        {
            battleReport.GoTo();
        }
    }
}
