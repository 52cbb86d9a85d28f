using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A text in several languages, as the data files hold it: &lt;Text Language="en"&gt;...&lt;/Text&gt;
    /// once per language.
    /// </summary>
    public class LocalizedText
    {
        [XmlElement("Text")]
        public List<LocalizedTextEntry> Texts { get; set; } = new List<LocalizedTextEntry>();

        /// <summary>
        /// The text in the current UI culture's language, else in English, else the first one;
        /// empty when there is none.
        /// </summary>
        public string GetLocalized()
        {
            LocalizedTextEntry entry = Find(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) ?? Find("en");
            if (entry == null && Texts.Count > 0)
                entry = Texts[0];
            return entry == null || entry.Text == null ? string.Empty : entry.Text;
        }

        LocalizedTextEntry Find(string language)
        {
            return Texts.Find(t => string.Equals(t.Language, language, System.StringComparison.OrdinalIgnoreCase));
        }

        public override string ToString()
        {
            return GetLocalized();
        }
    }
}
