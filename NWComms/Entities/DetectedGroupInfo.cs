using System.Collections.Generic;

namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A group of detected enemy units.
    /// </summary>
    public class DetectedGroupInfo : IMarshallable
    {
        public CommsMarshaller.ObjectTokens ObjectTypeToken
        {
            get { return CommsMarshaller.ObjectTokens.MarshallableDetectedGroupInfo; }
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public List<string> DetectedUnitIds { get; set; } = new List<string>();
    }
}
