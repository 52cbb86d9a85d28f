using RALRENOR.NavalWar.NWComms.Entities;

namespace RALRENOR.NavalWar.NWComms.NonCommEntities
{
    /// <summary>
    /// A person who speaks in campaign dialogs: name, portrait and the colour of the person's text.
    /// </summary>
    public class DialogCharacter
    {
        public string Id { get; set; }
        public LocalizedText Name { get; set; } = new LocalizedText();
        public string Image { get; set; }
        public TextColor TextColor { get; set; } = new TextColor();
    }
}
