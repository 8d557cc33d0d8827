using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    /// <summary>
    /// Tax office of the base catalog (VERGI_DAIRELERI): its official code, name and province.
    /// </summary>
    public class TaxOffice_V16 : IEntity
    {
        public Guid Vgd_Guid { get; set; } = Guid.Empty;
        public string Vgd_orj_kod { get; set; } = string.Empty;
        public string Vgd_adi { get; set; } = string.Empty;
        public string Vgd_Il { get; set; } = string.Empty;
        public DateTime Vgd_lastup_date { get; set; } = DateTime.Now;
    }
}
