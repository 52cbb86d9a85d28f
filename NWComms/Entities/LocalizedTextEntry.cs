using System.Xml.Serialization;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A LocalizedText's text in one language.
    /// </summary>
    public class LocalizedTextEntry
    {
        /// <summary>Two-letter language code, such as en or de.</summary>
        [XmlAttribute]
        public string Language { get; set; }

        [XmlText]
        public string Text { get; set; }
    }
}
