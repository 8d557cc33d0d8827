/*
 * Holds one district row as public auto-properties implementing IEntity: the shared sixteen-column
 * housekeeping block followed by three code and name strings. Every string defaults to empty and
 * both user numbers default to 0.
 */
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    public class District_V16:IEntity
    {
        public Guid ilceler_Guid { get; set; } = Guid.Empty;
        public short ilceler_DBCno { get; set; } = 0;
        public int ilceler_SpecRECNo { get; set; } = 0;
        public bool ilceler_iptal { get; set; } = false;
        public short ilceler_fileid { get; set; } = 657;
        public bool ilceler_hidden { get; set; } = false;
        public bool ilceler_kilitli { get; set; } = false;
        public bool ilceler_degisti { get; set; } = false;
        public int ilceler_CheckSum { get; set; } = 0;
        public short ilceler_create_user { get; set; } = 0;
        public DateTime ilceler_create_date { get; set; } = DateTime.Now;
        public short ilceler_lastup_user { get; set; } = 0;
        public DateTime ilceler_lastup_date { get; set; } = DateTime.Now;
        public string ilceler_special1 { get; set; } = string.Empty;
        public string ilceler_special2 { get; set; } = string.Empty;
        public string ilceler_special3 { get; set; } = string.Empty;
        /// <summary>
        /// All three strings start empty, so a fresh instance matches no real code or name until
        /// they are set.
        /// </summary>
        public string ilceler_ilkodu { get; set; } = string.Empty;
        public string ilceler_ilceadi { get; set; } = string.Empty;
        public string ilceler_ilcekodu { get; set; } = string.Empty;
    }
}
