/*
 * Statistics of the current mission for the end screen and the achievements: units destroyed and
 * lost by kind, and the real and game time played since the last Reset.
 */
using System;
using UnityEngine;

public class GameStats
{
    float _RealTimeAtReset;

    public GameStats()
    {
        Reset();
    }

    #region Properties

    public int NumberOfAircraftDestroyed { get; private set; }
    public int NumberOfSurfaceShipsDestroyed { get; private set; }
    public int NumberOfSubmarinesDestroyed { get; private set; }
    public int NumberOfLandInstallationsDestroyed { get; private set; }

    public int NumberOfAircraftLost { get; private set; }
    public int NumberOfSurfaceShipsLost { get; private set; }
    public int NumberOfSubmarinesLost { get; private set; }
    public int NumberOfLandInstallationsLost { get; private set; }

    public TimeSpan RealTimePlayed
    {
        get { return TimeSpan.FromSeconds(Time.realtimeSinceStartup - _RealTimeAtReset); }
    }

    /// <summary>
    /// The game time from the start of the mission to now.
    /// </summary>
    public TimeSpan GameTimePlayed
    {
        get
        {
            GameManager gameManager = GameManager.Instance;
            return gameManager != null && gameManager.GameCurrentTime > gameManager.GameStartTime
                ? gameManager.GameCurrentTime - gameManager.GameStartTime
                : TimeSpan.Zero;
        }
    }

    #endregion

    public void Reset()
    {
        NumberOfAircraftDestroyed = NumberOfSurfaceShipsDestroyed = NumberOfSubmarinesDestroyed = NumberOfLandInstallationsDestroyed = 0;
        NumberOfAircraftLost = NumberOfSurfaceShipsLost = NumberOfSubmarinesLost = NumberOfLandInstallationsLost = 0;
        _RealTimeAtReset = Time.realtimeSinceStartup;
    }

    public void TargetDestroyed(DetectedUnit unit)
    {
        if (unit.IsAircraft)
            NumberOfAircraftDestroyed++;
        else if (unit.IsSurfaceShip)
            NumberOfSurfaceShipsDestroyed++;
        else if (unit.IsSubmarine)
            NumberOfSubmarinesDestroyed++;
        else if (unit.IsLandInstallation)
            NumberOfLandInstallationsDestroyed++;
    }

    public void UnitLost(BaseUnit unit)
    {
        if (unit.IsAircraft)
            NumberOfAircraftLost++;
        else if (unit.IsSurfaceShip)
            NumberOfSurfaceShipsLost++;
        else if (unit.IsSubmarine)
            NumberOfSubmarinesLost++;
        else if (unit.IsLandInstallation)
            NumberOfLandInstallationsLost++;
    }
}
