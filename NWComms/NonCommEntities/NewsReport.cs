using RALRENOR.NavalWar.NWComms.Entities;

namespace RALRENOR.NavalWar.NWComms.NonCommEntities
{
    /// <summary>
    /// A news article shown between campaign scenarios.
    /// </summary>
    public class NewsReport
    {
        public LocalizedText Header { get; set; } = new LocalizedText();
        public LocalizedText SubHeader { get; set; } = new LocalizedText();
        public LocalizedText Body { get; set; } = new LocalizedText();
        public string Image { get; set; }
        public NWDateTime Date { get; set; }
    }
}
