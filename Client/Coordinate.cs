/*
 * Holds a latitude and longitude as floats, narrowing double and PositionInfo inputs by a cast. It
 * has value equality: Equals, == and GetHashCode all compare the two floats exactly.
 */
using UnityEngine;
using System;
using RALRENOR.NavalWar.NWComms.Entities;

[Serializable]
public class Coordinate
{
	public float Latitude;
	public float Longitude;

	public Coordinate(float lat, float lng)
	{
		Latitude = lat;
		Longitude = lng;
	}

	public Coordinate(double lat, double lng)
	{
		Latitude = (float)lat;
		Longitude = (float)lng;
	}

	public Coordinate(PositionInfo position)
	{
		Latitude = (float)position.Latitude;
		Longitude = (float)position.Longitude;
	}

	/// <summary>
	/// Tests a square box, not a true distance: both differences must be strictly below the limit.
	/// Example: this (10, 20), other (10.4, 20.6), limit 0.5 gives latDif 0.4 and lngDif 0.6, so
	/// the result is false.
	/// </summary>
	public bool IsInDistanceOf(Coordinate compareTo, float distanceInLatOrLng)
	{
		float latDif = Mathf.Abs(compareTo.Latitude - Latitude);
		float lngDif = Mathf.Abs(compareTo.Longitude - Longitude);

		if (latDif < distanceInLatOrLng && lngDif < distanceInLatOrLng)
			return true;

		return false;
	}

	public override string ToString()
	{
		return string.Format("Latitude: {0} - Longitude: {1}", Latitude, Longitude);
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
			return false;

		Coordinate coord = obj as Coordinate;
		if ((System.Object)coord == null)
			return false;

		return (Latitude == coord.Latitude) && (Longitude == coord.Longitude);
	}

	public override int GetHashCode()
	{
		return Latitude.GetHashCode() ^ Longitude.GetHashCode();
	}

	public static bool operator ==(Coordinate lhs, Coordinate rhs)
	{
		// If either side is null, the result is true only when both are null, so comparing with
		// null never dereferences.
		if ((System.Object)lhs == null || (System.Object)rhs == null)
			return (System.Object)lhs == (System.Object)rhs;

		return (lhs.Latitude == rhs.Latitude) && (lhs.Longitude == rhs.Longitude);
	}

	public static bool operator !=(Coordinate lhs, Coordinate rhs)
	{
		return !(lhs == rhs);
	}
}
