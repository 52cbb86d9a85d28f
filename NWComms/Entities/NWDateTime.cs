using System;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A date and time of the game world, kept as plain fields so that data files and messages
    /// can carry it.
    /// </summary>
    public class NWDateTime
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public int Hour { get; set; }
        public int Minute { get; set; }
        public int Second { get; set; }

        public NWDateTime()
        {
        }

        public NWDateTime(DateTime dateTime)
        {
            Year = dateTime.Year;
            Month = dateTime.Month;
            Day = dateTime.Day;
            Hour = dateTime.Hour;
            Minute = dateTime.Minute;
            Second = dateTime.Second;
        }

        /// <summary>The date and time; DateTime.MinValue while no date is set.</summary>
        public DateTime GetDateTime()
        {
            if (Year < 1)
                return DateTime.MinValue;
            return new DateTime(Year, Math.Max(Month, 1), Math.Max(Day, 1), Hour, Minute, Second);
        }

        public override string ToString()
        {
            return GetDateTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
