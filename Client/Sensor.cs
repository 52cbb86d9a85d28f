/*
 * A sensor of a player unit, kept on a child object of the unit and updated from the SensorInfo
 * the server sends. It counts down its time until ready between updates and can draw its
 * reference range as a circle on the satellite map, which follows the unit while shown.
 */
using System;
using UnityEngine;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;

public class Sensor : MonoBehaviour
{
    public delegate void EventHandler(Sensor sensor);
    public event EventHandler OnUpdated;

    private SensorInfo _Info;
    private bool _ShowMaxRange;
    private VectorLine _MaxRangeLine;

    public Unit Owner { get; set; }

    public SensorInfo Info
    {
        get { return _Info; }
        set
        {
            _Info = value;
            if (Class == null || Class.Id != _Info.SensorClassId)
            {
                Class = UnitySingleton<GameManager>.Instance.GetSensorClass(_Info.SensorClassId);
            }
            TimeUntilReady = TimeSpan.FromSeconds(_Info.ReadyInSec);

            if (OnUpdated != null)
            {
                OnUpdated(this);
            }
        }
    }

    public SensorClass Class { get; private set; }

    public string Id
    {
        get { return _Info.Id; }
    }

    public string Name
    {
        get { return Class.SensorClassName; }
    }

    public string ShortName
    {
        get { return Class.SensorClassShortName; }
    }

    public bool IsActive
    {
        get { return _Info.IsActive; }
    }

    public bool IsRadar
    {
        get { return _Info.SensorType == SensorType.Radar; }
    }

    public bool IsSonar
    {
        get { return _Info.SensorType == SensorType.Sonar; }
    }

    public bool IsReady
    {
        get { return TimeUntilReady <= TimeSpan.Zero; }
    }

    public TimeSpan TimeUntilReady { get; private set; }

    /// <summary>
    /// A sensor that is not operational counts as wholly damaged.
    /// </summary>
    public int DamagePercent
    {
        get { return _Info.IsOperational ? 0 : 100; }
    }

    public double MaxRangeM
    {
        get { return Class != null ? Class.MaxRangeM : 0; }
    }

    public void ShowMaxRange(bool show)
    {
        if (_ShowMaxRange != show)
        {
            _ShowMaxRange = show;
            if (_ShowMaxRange)
            {
                CreateMaxRangeLine();
            }
            else
            {
                RemoveMaxRangeLine();
            }
        }
    }

    private void CreateMaxRangeLine()
    {
        RemoveMaxRangeLine();
        if (MaxRangeM > 0 && Owner != null && Owner.Position != null)
        {
            _MaxRangeLine = VectorGraphics.CreateSatMapCircle(Owner.Position, (float)MaxRangeM,
                GUIManager.Instance.RadarRangeMaterial, gameObject, true, "SensorRange");
        }
    }

    private void RemoveMaxRangeLine()
    {
        if (_MaxRangeLine != null)
        {
            Vector.DestroyLine(_MaxRangeLine);
            _MaxRangeLine = null;
        }
    }

    void Update()
    {
        if (TimeUntilReady > TimeSpan.Zero)
        {
            TimeUntilReady = TimeUntilReady.Subtract(TimeSpan.FromSeconds(Time.deltaTime * GameManager.Instance.RealTimeCompressionFactor));
        }

        if (_MaxRangeLine != null && Owner != null && Owner.Position != null)
        {
            _MaxRangeLine.vectorObject.transform.position = Owner.Position.ToSatMapVectorPosition();
        }
    }

    void OnDestroy()
    {
        RemoveMaxRangeLine();
    }
}
