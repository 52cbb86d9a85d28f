/*
 * A button counting the radars (or, with sensorType Sonar, the sonars) of a unit or of the units
 * of a group: it reads "active/all", such as 1/3 for one active radar out of three.
 */
using System.Linq;
using iGUI;
using RALRENOR.NavalWar.NWComms.GameConstants;

public class iGUIButtonUnitSensors : iGUIButtonData
{
    public SensorType sensorType = SensorType.Radar;

    public void setData(Unit unit)
    {
        if (sensorType == SensorType.Sonar)
            setData("{0}/{1}", () => unit.ActiveSonarCount, () => unit.SonarCount);
        else
            setData("{0}/{1}", () => unit.ActiveRadarCount, () => unit.RadarCount);
    }

    public void setData(Group group)
    {
        if (sensorType == SensorType.Sonar)
            setData("{0}/{1}", () => group.Units.OfType<Unit>().Sum(u => u.ActiveSonarCount), () => group.Units.OfType<Unit>().Sum(u => u.SonarCount));
        else
            setData("{0}/{1}", () => group.Units.OfType<Unit>().Sum(u => u.ActiveRadarCount), () => group.Units.OfType<Unit>().Sum(u => u.RadarCount));
    }

    public void clearData()
    {
        clear();
    }
}
