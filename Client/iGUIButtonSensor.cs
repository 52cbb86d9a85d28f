/*
 * A button standing for one sensor: it shows the sensor's short name (with its full name as
 * tooltip), and its background tells its state: NormalBackgroundColor, DamagedBackgroundColor
 * while it is not ready, DestroyedBackgroundColor when it is not operational.
 */
using UnityEngine;
using iGUI;

public class iGUIButtonSensor : iGUIButtonData
{
    public Color NormalBackgroundColor = Color.white;
    public Color DamagedBackgroundColor = Color.yellow;
    public Color DestroyedBackgroundColor = Color.red;

    public Sensor sensor;

    public void setData(Sensor sensor)
    {
        this.sensor = sensor;
        label = new GUIContent(sensor.ShortName, sensor.Name);
    }

    internal override void draw()
    {
        if (sensor != null)
        {
            if (!sensor.Info.IsOperational)
                backgroundColor = DestroyedBackgroundColor;
            else if (!sensor.IsReady)
                backgroundColor = DamagedBackgroundColor;
            else
                backgroundColor = NormalBackgroundColor;
        }
        base.draw();
    }
}
