namespace RALRENOR.NavalWar.NWData.Units
{
    /// <summary>
    /// A sonobuoy dropped into the sea: it listens (or pings) with its sonar for its owner until
    /// its time to live runs out.
    /// </summary>
    public class Sonobuoy : BaseUnit
    {
    }
}
