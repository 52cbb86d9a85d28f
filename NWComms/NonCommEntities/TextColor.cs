namespace RALRENOR.NavalWar.NWComms.NonCommEntities
{
    /// <summary>A colour, each part from 0 to 1.</summary>
    public class TextColor
    {
        public float r { get; set; } = 1;
        public float g { get; set; } = 1;
        public float b { get; set; } = 1;
    }
}
