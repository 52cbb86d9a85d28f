namespace RALRENOR.NavalWar.NWComms
{
    public enum LogLevel
    {
        Info,
        Warn,
        Error
    }
}
