/*
 * Carries one row of a counting record as public auto-properties with inline defaults and no
 * methods, using the sym_ prefix for both the bookkeeping block and the row fields. Unlike the
 * other entities here, its row defaults are not all zero or empty: a new instance already holds
 * sym_depono 1, sym_evrakno 19, sym_satirno 1 and sym_miktar1 20.
 */
using QUASATEC.Core.Interfaces;

namespace Domain.Dorlaria.Entities.V16
{
    public class CountResult_V16 : IEntity
    {
        #region Entity

        public Guid sym_Guid { get; set; } = Guid.Empty;
        /// <summary>
        /// Int16, Int32, Boolean and String are the framework names for short, int, bool and
        /// string, so this block has the same types as the fir_ block in Company_V16.
        /// </summary>
        public Int16 sym_DBCno { get; set; } = 0;
        public Int32 sym_SpecRECno { get; set; } = 0;
        public Boolean sym_iptal { get; set; } = false;
        /// <summary>
        /// sym_fileid defaults to the literal 28, while Company_V16 uses 107; each entity carries
        /// its own fixed number.
        /// </summary>
        public Int16 sym_fileid { get; set; } = 28;
        public Boolean sym_hidden { get; set; } = false;
        public Boolean sym_kilitli { get; set; } = false;
        public Boolean sym_degisti { get; set; } = false;
        public Int32 sym_checksum { get; set; } = 0;
        public Int16 sym_create_user { get; set; } = 1;
        public DateTime sym_create_date { get; set; } = DateTime.Now;
        public Int16 sym_lastup_user { get; set; } = 1;
        public DateTime sym_lastup_date { get; set; } = DateTime.Now;
        public String sym_special1 { get; set; } = string.Empty;
        public String sym_special2 { get; set; } = string.Empty;
        public String sym_special3 { get; set; } = string.Empty;

        #endregion

        #region Table Fields  

        /// <summary>
        /// DateTime.Now.Date keeps only the date part, giving midnight of the current local day.
        /// The create and last-update stamps above keep the time of day.
        /// </summary>
        public DateTime sym_tarihi { get; set; } = DateTime.Now.Date;
        public Int32 sym_depono { get; set; } = 1;
        public Int32 sym_evrakno { get; set; } = 19;
        public Int32 sym_satirno { get; set; } = 1;
        public String sym_Stokkodu { get; set; } = string.Empty;
        public String sym_reyonkodu { get; set; } = string.Empty;
        public String sym_koridorkodu { get; set; } = string.Empty;
        public String sym_rafkodu { get; set; } = string.Empty;
        /// <summary>
        /// Of the five quantity fields only sym_miktar1 has a non-zero default, 20; sym_miktar2 to
        /// sym_miktar5 start at 0.
        /// </summary>
        public Double sym_miktar1 { get; set; } = 20;
        public Double sym_miktar2 { get; set; } = 0;
        public Double sym_miktar3 { get; set; } = 0;
        public Double sym_miktar4 { get; set; } = 0;
        public Double sym_miktar5 { get; set; } = 0;
        public Byte sym_birim_pntr { get; set; } = 1;
        public String sym_barkod { get; set; } = string.Empty;
        public Int32 sym_renkno { get; set; } = 0;
        public Int32 sym_bedenno { get; set; } = 0;
        public String sym_parti_kodu { get; set; } = string.Empty;
        public Int32 sym_lot_no { get; set; } = 0;
        public String sym_serino { get; set; } = string.Empty;

        #endregion
    }
}
