/*
 * A button standing for one unit: it shows the unit's side icon and name, with the unit's tooltip,
 * and draws the icon of the unit's attack role in RoleOverlayRect. With highlightOnUnitSelected it
 * follows the unit's selection: it is highlighted whenever the unit gets selected and not when it
 * gets deselected.
 */
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.GameConstants;

public class iGUIButtonUnit : iGUIButtonData
{
    public BaseUnit unit;
    public bool highlightOnUnitSelected = false;
    /// <summary>
    /// Where the role icon is drawn, placed as overlayRect is.
    /// </summary>
    public Rect RoleOverlayRect = new Rect(0.82f, 0.83f, 0.18f, 0.17f);

    private Texture _RoleIcon;

    public void setData(BaseUnit unit)
    {
        if (this.unit != null)
        {
            this.unit.OnSelectionChanged -= OnUnitSelectionChanged;
        }

        this.unit = unit;
        _RoleIcon = null;
        if (unit != null)
        {
            label = new GUIContent(unit.Name, unit.GetIconSide(), unit.GetTooltip());
            _RoleIcon = GetRoleIcon(unit);
            unit.OnSelectionChanged += OnUnitSelectionChanged;
            if (highlightOnUnitSelected)
            {
                setHighlighted(unit.IsSelected);
            }
        }
    }

    private void OnUnitSelectionChanged(BaseUnit selectedUnit)
    {
        if (highlightOnUnitSelected)
        {
            setHighlighted(selectedUnit.IsSelected);
        }
    }

    /// <summary>
    /// The icon of the first attack role the unit has: air, surface, land or submarine.
    /// </summary>
    private static Texture GetRoleIcon(BaseUnit unit)
    {
        GUIManager gui = GUIManager.Instance;
        if (gui == null)
            return null;
        if (unit.SupportsRole(Role.AirSuperiority) || unit.SupportsRole(Role.AirInterceptor))
            return gui.UnitRoleAirIcon;
        if (unit.SupportsRole(Role.AntiShip) || unit.SupportsRole(Role.USurfaceWarfare) || unit.SupportsRole(Role.MARITIME_PATROL))
            return gui.UnitRoleSurfaceIcon;
        if (unit.SupportsRole(Role.GroundAttack) || unit.SupportsRole(Role.StrikeUnit))
            return gui.UnitRoleLandIcon;
        if (unit.SupportsRole(Role.AntiSubmarine) || unit.SupportsRole(Role.SUBMARINE_PATROL))
            return gui.UnitRoleSubmarineIcon;
        return null;
    }

    protected override void afterDraw()
    {
        base.afterDraw();
        if (_RoleIcon != null)
        {
            GUI.DrawTexture(placeRect(RoleOverlayRect), _RoleIcon);
        }
    }

    void OnDestroy()
    {
        if (unit != null)
        {
            unit.OnSelectionChanged -= OnUnitSelectionChanged;
        }
    }
}
