namespace RALRENOR.NavalWar.NWData.Util
{
    /// <summary>
    /// A point of the map projection (see MapProjection), in degree-sized units.
    /// </summary>
    public class ProjCoordinate
    {
        public ProjCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
