namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// An offset from a position: metres right and forward of the reference's heading, and metres up.
    /// </summary>
    public class PositionOffset
    {
        public PositionOffset()
        {
        }

        public PositionOffset(double rightM, double forwardM, double upM)
        {
            RightM = rightM;
            ForwardM = forwardM;
            UpM = upM;
        }

        /// <summary>The offset distanceM away at bearingDeg, clockwise from straight ahead.</summary>
        public PositionOffset(double bearingDeg, double distanceM)
        {
            RightM = distanceM * System.Math.Sin(bearingDeg * System.Math.PI / 180);
            ForwardM = distanceM * System.Math.Cos(bearingDeg * System.Math.PI / 180);
        }

        public double RightM { get; set; }
        public double ForwardM { get; set; }
        public double UpM { get; set; }
    }
}
