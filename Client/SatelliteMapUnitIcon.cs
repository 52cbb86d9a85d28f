/*
 * Serializable pair of float layer values; multiplying by a float returns a new instance with both
 * values scaled.
 */
using UnityEngine;

[System.Serializable]
public class SatelliteMapUnitIcon {
	public float UnitLayer;
	public float GroupLayer;
	
	public static SatelliteMapUnitIcon operator*(SatelliteMapUnitIcon lhs, float rhs) {
		return new SatelliteMapUnitIcon(){ UnitLayer = lhs.UnitLayer * rhs, GroupLayer = lhs.GroupLayer * rhs };
	}
}
