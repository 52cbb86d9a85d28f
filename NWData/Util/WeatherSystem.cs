using RALRENOR.NavalWar.NWComms.Entities;

namespace RALRENOR.NavalWar.NWData.Util
{
    /// <summary>
    /// The weather over an area of sea: it limits take-offs, sonobuoys and the aim of weapons.
    /// </summary>
    public class WeatherSystem
    {
        public double TemperatureC { get; set; } = 4;

        public double WindSpeedMSec { get; set; } = 8;

        /// <summary>0 (calm) to 9 (phenomenal).</summary>
        public int SeaState { get; set; } = 3;

        public int CloudCover8ths { get; set; } = 4;

        public int TotalLightPercent { get; set; } = 100;

        public WeatherSystemInfo GetWeatherSystemInfo()
        {
            return new WeatherSystemInfo
            {
                TemperatureC = TemperatureC,
                WindSpeedMSec = WindSpeedMSec,
                SeaState = SeaState,
                CloudCover8ths = CloudCover8ths,
                TotalLightPercent = TotalLightPercent
            };
        }
    }
}
