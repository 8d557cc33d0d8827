/*
 * Holds one row of city data as settable properties with fixed defaults, tagged with its database
 * object name. Apart from the header fields shared in form with the other entities here, it
 * carries five strings, all starting empty.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Attributes;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    [DatabaseObject("TBLILLER")]
    public class City_V16 : IEntity
    {
        public Guid iller_Guid { get; set; } = Guid.Empty;
        public short iller_DBCno { get; set; } = 0;
        public int iller_SpecRECNo { get; set; } = 0;
        public bool iller_iptal { get; set; } = false;
        /// <summary>
        /// The default is DosyaNumaralari.Ulkeler cast to short, the same cast pattern the other
        /// entities use, with this member.
        /// </summary>
        public short iller_fileid { get; set; } = (short)DosyaNumaralari.Ulkeler;
        public bool iller_hidden { get; set; } = false;
        public bool iller_kilitli { get; set; } = false;
        public bool iller_degisti { get; set; } = false;

        public int iller_CheckSum { get; set; } = 0;
        /// <summary>
        /// Creator and last updater default to 0 here, where the other entities use non-zero
        /// defaults.
        /// </summary>
        public short iller_create_user { get; set; } = 0;
        public DateTime iller_create_date { get; set; } = DateTime.Now;
        public short iller_lastup_user { get; set; } = 0;
        public DateTime iller_lastup_date { get; set; } = DateTime.Now;
        public string iller_special1 { get; set; } = string.Empty;
        public string iller_special2 { get; set; } = string.Empty;
        public string iller_special3 { get; set; } = string.Empty;

        public string iller_ilkodu { get; set; } = string.Empty;

        public string iller_iladi { get; set; } = string.Empty;

        public string iller_bolgekodu { get; set; } = string.Empty;

        public string iller_e_beyankod { get; set; } = string.Empty;

        public string iller_ulke { get; set; } = string.Empty;

    }
}
