/*
 * Holds one country record as public auto-properties with inline defaults: the ulke_ bookkeeping
 * block followed by the country's code and text fields. Every string starts empty, and every
 * number except ulke_fileid starts at 0.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    public class Country_V16 : IEntity
    {
        #region Entity
        public Guid ulke_Guid { get; set; } = Guid.Empty;
        public Int16 ulke_DBCno { get; set; } = 0;
        public Int32 ulke_SpecRECNo { get; set; } = 0;
        public Boolean ulke_iptal { get; set; } = false;
        /// <summary>
        /// The file number comes from DosyaNumaralari.Ulkeler, imported by the using directive
        /// above. It is cast to short because the property is Int16, whereas the other two entities
        /// write a literal instead.
        /// </summary>
        public Int16 ulke_fileid { get; set; } = (short)DosyaNumaralari.Ulkeler;
        public Boolean ulke_hidden { get; set; } = false;
        public Boolean ulke_kilitli { get; set; } = false;
        public Boolean ulke_degisti { get; set; } = false;
        public Int32 ulke_CheckSum { get; set; } = 0;
        /// <summary>
        /// The creator and last-updater default to 0 here, while Company_V16 and CountResult_V16
        /// default theirs to 1.
        /// </summary>
        public Int16 ulke_create_user { get; set; } = 0;
        public DateTime ulke_create_date { get; set; } = DateTime.Now;
        public Int16 ulke_lastup_user { get; set; } = 0;
        public DateTime ulke_lastup_date { get; set; } = DateTime.Now;
        public String ulke_special1 { get; set; } = string.Empty;
        public String ulke_special2 { get; set; } = string.Empty;
        public String ulke_special3 { get; set; } = string.Empty;
        #endregion Entity
        public String ulke_ulkekodu { get; set; } = string.Empty;
        public String ulke_ulkeadi { get; set; } = string.Empty;
        public String ulke_ulkeingadi { get; set; } = string.Empty;
        public String ulke_ulkenumkodu { get; set; } = string.Empty;
        /// <summary>
        /// ulke_ulkesureleri and ulke_kgeciciulkekodu are the only numeric table fields. The other
        /// seven are strings, so numeric-looking codes such as ulke_ulkenumkodu keep any leading
        /// zeros.
        /// </summary>
        public Int16 ulke_ulkesureleri { get; set; } = 0;
        public String ulke_ebeyanulkenumkodu { get; set; } = string.Empty;
        public String ulke_efaturaulkekisakodu { get; set; } = string.Empty;
        public String ulke_kbsulkekodu { get; set; } = string.Empty;
        public Int16 ulke_kgeciciulkekodu { get; set; } = 0;
    }
}
