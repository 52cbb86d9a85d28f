namespace RALRENOR.NavalWar.NWComms.Entities
{
    /// <summary>
    /// A country that scenario players belong to.
    /// </summary>
    public class Country
    {
        public string Id { get; set; }
    }
}
