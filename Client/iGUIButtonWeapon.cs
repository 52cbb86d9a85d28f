/*
 * A button standing for the weapons of one class on a unit or group: it shows the weapon's icon
 * and short (or, without useShortName, full) name with the rounds left in all of them, and its
 * background tells their state: NormalBackgroundColor, DamagedBackgroundColor while any of them is
 * not ready, DestroyedBackgroundColor when none has rounds left.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;

public class iGUIButtonWeapon : iGUIButtonData
{
    public Color NormalBackgroundColor = Color.white;
    public Color DamagedBackgroundColor = Color.yellow;
    public Color DestroyedBackgroundColor = Color.red;
    public bool useShortName = true;

    public WeaponClass weaponClass;
    /// <summary>
    /// The unit of the first weapon.
    /// </summary>
    public Unit ownerUnit;

    private List<Weapon> _Weapons;

    public void setData(List<Weapon> weapons)
    {
        _Weapons = weapons;
        weaponClass = weapons[0].Class;
        ownerUnit = weapons[0].Owner;
        string name = useShortName ? weaponClass.WeaponClassShortName : weaponClass.WeaponClassName;
        label = new GUIContent(name, GUIManager.Instance != null ? GUIManager.Instance.GetWeaponIconBig(weaponClass) : null,
                               weaponClass.WeaponClassName);
        setData("{0} ({1})", () => name, () => _Weapons.Sum(w => w.AmmunitionRemaining));
    }

    public void clearData()
    {
        clear();
        label = new GUIContent();
        _Weapons = null;
        weaponClass = null;
        ownerUnit = null;
    }

    internal override void draw()
    {
        if (_Weapons != null)
        {
            if (_Weapons.All(w => w.AmmunitionRemaining <= 0))
                backgroundColor = DestroyedBackgroundColor;
            else if (_Weapons.Any(w => w.ReadyInSec > 0))
                backgroundColor = DamagedBackgroundColor;
            else
                backgroundColor = NormalBackgroundColor;
        }
        base.draw();
    }
}
