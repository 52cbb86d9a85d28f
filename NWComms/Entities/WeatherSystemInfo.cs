namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// The weather where a unit is.
    /// </summary>
    public class WeatherSystemInfo
    {
        public double TemperatureC { get; set; }
        public double WindSpeedMSec { get; set; }
        public int SeaState { get; set; }
        public int CloudCover8ths { get; set; }
        public int TotalLightPercent { get; set; }
    }
}
