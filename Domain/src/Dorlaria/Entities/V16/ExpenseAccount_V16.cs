/*
 * Holds one ExpenseAccount_V16 row as public auto-properties implementing IEntity. After the
 * shared housekeeping block come code and name strings, then six code strings, each with a
 * matching _ufrs_fark_ variant further down. OIV and tax settings and five numbered vergifonid
 * slots follow. Every value comes from an initialiser, and the OIV enum types come from
 * Domain.Dorlaria.Constants.
 */
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    public class ExpenseAccount_V16:IEntity
    {
        // ReSharper disable InconsistentNaming
        public Guid his_Guid { get; set; } = Guid.Empty;
        public short his_DBCno { get; set; } = 0;
        /// <summary>
        /// This is spelled his_Spec_Rec_no, with underscores that the SpecRECno columns of the
        /// other entities lack, so name-based mapping must use this exact spelling.
        /// </summary>
        public int his_Spec_Rec_no { get; set; } = 0;
        public bool his_iptal { get; set; } = false;
        public short his_fileid { get; set; } = 62;
        public bool his_hidden { get; set; } = false;
        public bool his_kilitli { get; set; } = false;
        public bool his_degisti { get; set; } = false;
        public int his_checksum { get; set; } = 0;
        public short his_create_user { get; set; } = 1;
        public DateTime his_create_date { get; set; } = DateTime.Now;
        public short his_lastup_user { get; set; } = 1;
        public DateTime his_lastup_date { get; set; } = DateTime.Now;
        public string his_special1 { get; set; } = string.Empty;
        public string his_special2 { get; set; } = string.Empty;
        public string his_special3 { get; set; } = string.Empty;
        public string his_kod { get; set; } = string.Empty;
        public string his_isim { get; set; } = string.Empty;
        public string his_yabanci_isim { get; set; } = string.Empty;
        public string his_tipkod { get; set; } = string.Empty;
        public string his_sinifkod { get; set; } = string.Empty;
        public string his_grupkod { get; set; } = string.Empty;
        public string his_muhkod { get; set; } = string.Empty;
        public string his_mal_yan_muhkod { get; set; } = string.Empty;
        public string his_kkeg_muhkod { get; set; } = string.Empty;
        public byte his_dovcinsi { get; set; } = 0;
        public string his_muh_sat_isk_kod { get; set; } = string.Empty;
        public string his_muh_aIiskmuhkod { get; set; } = string.Empty;
        public string his_ilavemasmuhkod { get; set; } = string.Empty;
        /// <summary>
        /// his_oivuygulama starts at Yok, his_oivturu at OIVYok and his_oivtutar at 0, so a new
        /// instance starts with both enums and the amount at these initial values.
        /// </summary>
        public OIVUygulama his_oivuygulama { get; set; } = OIVUygulama.Yok;
        public double his_oivtutar { get; set; } = 0;
        public OIVTuru his_oivturu { get; set; } = OIVTuru.OIVYok;
        public string his_ufrs_fark_muhkod { get; set; } = string.Empty;
        public string his_mal_yan_ufrs_fark_muhkod { get; set; } = string.Empty;
        public string his_kkeg_ufrs_fark_muhkod { get; set; } = string.Empty;
        public string his_muh_sat_isk_ufrs_fark_kod { get; set; } = string.Empty;
        public string his_muh_aIiskufrs_fark_muhkod { get; set; } = string.Empty;
        public string his_ilavemasufrs_fark_muhkod { get; set; } = string.Empty;
        public string his_birim_ad { get; set; } = string.Empty;
        public byte his_bsbayadahil { get; set; } = 0;
        /// <summary>
        /// These are five separately named short slots, all 0 by default, with no array behind
        /// them, so code that handles them must name each one.
        /// </summary>
        public short his_vergifonid_1 { get; set; } = 0;
        public short his_vergifonid_2 { get; set; } = 0;
        public short his_vergifonid_3 { get; set; } = 0;
        public short his_vergifonid_4 { get; set; } = 0;
        public short his_vergifonid_5 { get; set; } = 0;
        /// <summary>
        /// This is the only byte in this class with a non-zero default, which is 2.
        /// </summary>
        public byte his_KDV { get; set; } = 2;
        public byte his_kkegtipi { get; set; } = 0;

        // ReSharper restore InconsistentNaming
    }
}
