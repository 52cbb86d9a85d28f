using RALRENOR.NavalWar.NWComms.Entities;

namespace RALRENOR.NavalWar.NWComms.NonCommEntities
{
    /// <summary>
    /// One speech of a campaign dialog: who says it, and the text, whose sections '|' separates.
    /// </summary>
    public class DialogEntry
    {
        public string CharacterId { get; set; }
        public LocalizedText Text { get; set; } = new LocalizedText();
    }
}
