/*
 * Defines the Entity Framework Core context for a SQL Server database whose tables are reached
 * through V16 entity classes. Constructing a context first runs raw SQL that creates a scalar cost
 * function in the database when none exists. Model building reads the connection string from
 * configuration and registers database functions. It then passes each entity its table name, key
 * selector, that connection string and a static column cache shared by all instances, and adds
 * alternate keys, unique indexes and relationships to stock codes. The configuration must be
 * assigned before model building, because OnModelCreating reads it.
 */
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Repositories;
using System.Collections.Generic;

namespace DataAccess.Dorlaria.EF
{
    /// <summary>
    /// Each entity gets its table name from a MapEntity call in OnModelCreating rather than from
    /// its property name, and the constructor requires both options and configuration.
    /// </summary>
    public class DorlariaDbContext: DbContext
    {
        /// <summary>
        /// Static, so one dictionary outlives each context and is shared by every instance;
        /// OnModelCreating passes it to each MapEntity call along with the connection string.
        /// </summary>
        private static readonly Dictionary<string, List<string>> _tableColumnsCache = new();
        /// <summary>
        /// Assigned only in OnModelCreating, before the first MapEntity call there, and null until
        /// then.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Set by the constructor and read by OnModelCreating to get the connection string.
        /// </summary>
        protected IConfiguration Configuration { get; set; }

        /// <summary>
        /// Each set below has a matching MapEntity call in OnModelCreating that supplies its table
        /// name and key selector; Stock_V16 is keyed by its code rather than a GUID.
        /// </summary>
        public DbSet<Company_V16> Companies { get; set; }
        public DbSet<Branch_V16> Branches { get; set; }
        public DbSet<Depot_V16> Depots { get; set; }
        public DbSet<Stock_V16> Stocks { get; set; }
        public DbSet<BarcodeDefinition_V16> BarcodeDefinitions { get; set; }
        public DbSet<SalePriceListDefinition_V16> SalePriceListDefinitions { get; set; }
        public DbSet<SalePriceList_V16> SalePriceLists { get; set; }
        public DbSet<StockPriceChanges_V16> StockPriceChanges { get; set; }
        public DbSet<CurrentAccount_V16> CurrentAccounts { get; set; }
        public DbSet<CurrentAccountAddress_V16> CurrentAccountAddresses { get; set; }
        public DbSet<CurrentAccountTransaction_V16> CurrentAccountTransactions { get; set; }
        public DbSet<StockTransaction_V16> StockTransactions { get; set; }
        public DbSet<CurrentEmployee_V16> CurrentEmployees { get; set; }
        public DbSet<Bank_V16> Banks { get; set; }
        public DbSet<StockCurrentDiscountDefinition_V16> StockCurrentDiscountDefinitions { get; set; }
        public DbSet<Safe_V16> Safes { get; set; }
        public DbSet<ExpenseAccount_V16> ExpenseAccounts { get; set; }
        public DbSet<PaymentPlan_V16> PaymentPlans { get; set; }
        public DbSet<ResponsibilityCenter_V16> ResponsibilityCenters { get; set; }
        public DbSet<CountResult_V16> CountResults { get; set; }
        public DbSet<EInvoiceProcess_V16> EInvoiceProcesses { get; set; }
        public DbSet<PaymentOrder_V16> PaymentOrders { get; set; }
        public DbSet<Project_V16> Projects { get; set; }
        public DbSet<Order_V16> Orders { get; set; }
        public DbSet<DepotOrder_V16> DepotOrder { get; set; }
        public DbSet<EtiketBas_V16> EtiketBas { get; set; }

        public DorlariaDbContext(DbContextOptions<DorlariaDbContext> options, IConfiguration configuration) : base(options)
        {
            Configuration = configuration;
            // The function tries one source after another until one gives a non-zero cost. With
            // @SatinalmaSarti=1 it takes the newest promotional (sas_evrtipi=1) and normal (0)
            // purchase-condition rows for the stock and depot, newest meaning the later of start
            // and end date. The promotional price wins if its end date is the sentinel literal or
            // is not older than the normal one; otherwise the normal price is used only when its
            // date is on or after @Tarih or is the sentinel. A zero result retries with depot 0,
            // then the latest purchase movement into the depot, then conditions and movements
            // across all depots, taking the newest of those three.
            Database.ExecuteSqlRaw(@"IF OBJECT_ID(N'dbo.AldaraSonGirisMaliyeti', N'FN') IS NULL
BEGIN
    EXEC('CREATE FUNCTION dbo.AldaraSonGirisMaliyeti
    (
       	@StokKodu NVARCHAR(25),
       	@Tarih DATETIME,
       	@VergiDahil BIT,
       	@DepoNo INT,
        @SatinalmaSarti INT=1,
		@FaturaBagli BIT=1
    )
    RETURNS FLOAT
    WITH ENCRYPTION
    AS
    BEGIN
       	DECLARE @ReturnValue FLOAT;

        DECLARE @SonAlisTarihi DATETIME;
        DECLARE @SonAlisFiyati FLOAT;
        DECLARE @SonPromosyonSatinAlmaTarihi DATETIME;
        DECLARE @SonPromosyonSatinAlmaFiyati FLOAT;
        DECLARE @SonNormalSatinAlmaTarihi DATETIME;
        DECLARE @SonNormalSatinAlmaFiyati FLOAT;

        IF(@SatinalmaSarti=1)
        BEGIN
            SELECT TOP 1 @SonPromosyonSatinAlmaTarihi=SAS.sas_bitis_tarih,
                  		     @SonPromosyonSatinAlmaFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SAS.sas_net_alis_kdvli,0) ELSE ISNULL(SAS.sas_brut_fiyat,0) END)
            FROM dbo.SATINALMA_SARTLARI SAS
            WHERE SAS.sas_evrtipi=1 AND SAS.sas_stok_kod=@StokKodu AND (SAS.sas_bitis_tarih<=@Tarih OR SAS.sas_basla_tarih<=@Tarih) AND sas_depo_no=@DepoNo
            ORDER BY (CASE WHEN SAS.sas_bitis_tarih>SAS.sas_basla_tarih THEN SAS.sas_bitis_tarih ELSE SAS.sas_basla_tarih END) DESC;

            SELECT TOP 1 @SonNormalSatinAlmaTarihi=SAS.sas_bitis_tarih,
                     					@SonNormalSatinAlmaFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SAS.sas_net_alis_kdvli,0) ELSE ISNULL(SAS.sas_brut_fiyat,0) END)
            FROM dbo.SATINALMA_SARTLARI SAS
            WHERE SAS.sas_evrtipi=0 AND SAS.sas_stok_kod=@StokKodu AND (SAS.sas_bitis_tarih<=@Tarih OR SAS.sas_basla_tarih<=@Tarih) AND sas_depo_no=@DepoNo
            ORDER BY (CASE WHEN SAS.sas_bitis_tarih>SAS.sas_basla_tarih THEN SAS.sas_bitis_tarih ELSE SAS.sas_basla_tarih END) DESC;

            IF @SonPromosyonSatinAlmaTarihi=''18991230'' OR (@SonPromosyonSatinAlmaTarihi>=ISNULL(@SonNormalSatinAlmaTarihi,''18991230''))
               	SET @ReturnValue=COALESCE(@SonPromosyonSatinAlmaFiyati,0);
            ELSE
            BEGIN
               	IF (ISNULL(@SonNormalSatinAlmaTarihi,''18991230'')>=@Tarih) OR (@SonNormalSatinAlmaTarihi=''18991230'')
               	SET @ReturnValue=COALESCE(@SonNormalSatinAlmaFiyati,0)
            END

            IF ISNULL(@ReturnValue,0)=0
            BEGIN
               	SELECT TOP 1 @SonPromosyonSatinAlmaTarihi=SAS.sas_bitis_tarih,
                     					@SonPromosyonSatinAlmaFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SAS.sas_net_alis_kdvli,0) ELSE ISNULL(SAS.sas_brut_fiyat,0) END)
               	FROM dbo.SATINALMA_SARTLARI SAS
               	WHERE SAS.sas_evrtipi=1 AND SAS.sas_stok_kod=@StokKodu AND (SAS.sas_bitis_tarih<=@Tarih OR SAS.sas_basla_tarih<=@Tarih) AND sas_depo_no=0
               	ORDER BY (CASE WHEN SAS.sas_bitis_tarih>SAS.sas_basla_tarih THEN SAS.sas_bitis_tarih ELSE SAS.sas_basla_tarih END) DESC;

               	SELECT TOP 1 @SonNormalSatinAlmaTarihi=SAS.sas_bitis_tarih,
                     					@SonNormalSatinAlmaFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SAS.sas_net_alis_kdvli,0) ELSE ISNULL(SAS.sas_brut_fiyat,0) END)
               	FROM dbo.SATINALMA_SARTLARI SAS
               	WHERE SAS.sas_evrtipi=0 AND SAS.sas_stok_kod=@StokKodu AND (SAS.sas_bitis_tarih<=@Tarih OR SAS.sas_basla_tarih<=@Tarih) AND sas_depo_no=0
               	ORDER BY (CASE WHEN SAS.sas_bitis_tarih>SAS.sas_basla_tarih THEN SAS.sas_bitis_tarih ELSE SAS.sas_basla_tarih END) DESC;

               	IF @SonPromosyonSatinAlmaTarihi=''18991230'' OR (@SonPromosyonSatinAlmaTarihi>=ISNULL(@SonNormalSatinAlmaTarihi,''18991230''))
                  		SET @ReturnValue=COALESCE(@SonPromosyonSatinAlmaFiyati,0);
               	ELSE
               	BEGIN
                  		IF (ISNULL(@SonNormalSatinAlmaTarihi,''18991230'')>=@Tarih) OR (@SonNormalSatinAlmaTarihi=''18991230'')
                  		SET @ReturnValue=COALESCE(@SonNormalSatinAlmaFiyati,0)
               	END
            END
        END

        IF ISNULL(@ReturnValue,0)=0
        BEGIN
           	SELECT TOP 1 @SonAlisTarihi=SH_ALIS.sth_tarih,
                 					@SonAlisFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SH_ALIS.sth_tutar-SH_ALIS.sth_iskonto1-SH_ALIS.sth_iskonto2-SH_ALIS.sth_iskonto3-SH_ALIS.sth_iskonto4-SH_ALIS.sth_iskonto5-SH_ALIS.sth_iskonto6+SH_ALIS.sth_vergi,0)
                 										ELSE ISNULL(SH_ALIS.sth_tutar-SH_ALIS.sth_iskonto1-SH_ALIS.sth_iskonto2-SH_ALIS.sth_iskonto3-SH_ALIS.sth_iskonto4-SH_ALIS.sth_iskonto5-SH_ALIS.sth_iskonto6,0) END)/NULLIF(SH_ALIS.sth_miktar,0)
           	FROM dbo.STOK_HAREKETLERI SH_ALIS
           	WHERE SH_ALIS.sth_stok_kod=@StokKodu AND SH_ALIS.sth_tarih<=@Tarih AND SH_ALIS.sth_tip=0 AND SH_ALIS.sth_cins IN (0,1,13,16,11,10,3,7,8) AND
                 			SH_ALIS.sth_normal_iade=0 AND SH_ALIS.sth_evraktip IN (3,13,12,6,7) AND (@FaturaBagli=0 OR sth_fat_uid<>''00000000-0000-0000-0000-000000000000'') AND
							SH_ALIS.sth_giris_depo_no=@DepoNo
           	ORDER BY SH_ALIS.sth_tarih DESC, SH_ALIS.sth_lastup_date DESC;

           	SET @ReturnValue=COALESCE(@SonAlisFiyati,0);
        END

        IF ISNULL(@ReturnValue,0)=0
        BEGIN
           	SELECT TOP 1 @SonPromosyonSatinAlmaTarihi=SAS.sas_bitis_tarih,
                 				 @SonPromosyonSatinAlmaFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SAS.sas_net_alis_kdvli,0) ELSE ISNULL(SAS.sas_brut_fiyat,0) END)
           	FROM dbo.SATINALMA_SARTLARI SAS
           	WHERE SAS.sas_evrtipi=1 AND SAS.sas_stok_kod=@StokKodu AND (SAS.sas_bitis_tarih<=@Tarih OR SAS.sas_basla_tarih<=@Tarih)
           	ORDER BY (CASE WHEN SAS.sas_bitis_tarih>SAS.sas_basla_tarih THEN SAS.sas_bitis_tarih ELSE SAS.sas_basla_tarih END) DESC;

           	SELECT TOP 1 @SonNormalSatinAlmaTarihi=SAS.sas_bitis_tarih,
                 				 @SonNormalSatinAlmaFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SAS.sas_net_alis_kdvli,0) ELSE ISNULL(SAS.sas_brut_fiyat,0) END)
           	FROM dbo.SATINALMA_SARTLARI SAS
           	WHERE SAS.sas_evrtipi=0 AND SAS.sas_stok_kod=@StokKodu AND (SAS.sas_bitis_tarih<=@Tarih OR SAS.sas_basla_tarih<=@Tarih)
           	ORDER BY (CASE WHEN SAS.sas_bitis_tarih>SAS.sas_basla_tarih THEN SAS.sas_bitis_tarih ELSE SAS.sas_basla_tarih END) DESC;

           	SELECT TOP 1 @SonAlisTarihi=SH_ALIS.sth_tarih,
                 				 @SonAlisFiyati=(CASE WHEN @VergiDahil=1 THEN ISNULL(SH_ALIS.sth_tutar-SH_ALIS.sth_iskonto1-SH_ALIS.sth_iskonto2-SH_ALIS.sth_iskonto3-SH_ALIS.sth_iskonto4-SH_ALIS.sth_iskonto5-SH_ALIS.sth_iskonto6+SH_ALIS.sth_vergi,0)
                 									  ELSE ISNULL(SH_ALIS.sth_tutar-SH_ALIS.sth_iskonto1-SH_ALIS.sth_iskonto2-SH_ALIS.sth_iskonto3-SH_ALIS.sth_iskonto4-SH_ALIS.sth_iskonto5-SH_ALIS.sth_iskonto6,0) END)/NULLIF(SH_ALIS.sth_miktar,0)
           	FROM dbo.STOK_HAREKETLERI SH_ALIS
           	WHERE SH_ALIS.sth_stok_kod=@StokKodu AND SH_ALIS.sth_tarih<=@Tarih AND SH_ALIS.sth_tip=0 AND SH_ALIS.sth_cins IN (0,1,13,16,11,10,3,7,8) AND
              		  SH_ALIS.sth_normal_iade=0 AND SH_ALIS.sth_evraktip IN (3,13,12,6,7) AND (@FaturaBagli=0 OR sth_fat_uid<>''00000000-0000-0000-0000-000000000000'')
           	ORDER BY SH_ALIS.sth_tarih DESC, SH_ALIS.sth_lastup_date DESC;

           	IF @SonPromosyonSatinAlmaTarihi=''18991230'' OR (@SonPromosyonSatinAlmaTarihi>=ISNULL(@SonNormalSatinAlmaTarihi,''18991230'') AND @SonPromosyonSatinAlmaTarihi>=ISNULL(@SonAlisTarihi,''18991230''))
              		SET @ReturnValue=COALESCE(@SonPromosyonSatinAlmaFiyati,@SonAlisFiyati,0);
           	ELSE IF @SonNormalSatinAlmaTarihi=''18991230'' OR @SonNormalSatinAlmaTarihi>=ISNULL(@SonAlisTarihi,''18991230'')
              		SET @ReturnValue=COALESCE(@SonNormalSatinAlmaFiyati,@SonAlisFiyati,0);
           	ELSE
              		SET @ReturnValue=COALESCE(@SonAlisFiyati,@SonNormalSatinAlmaFiyati,0);
        END

        RETURN ISNULL(@ReturnValue,0);
    END')
END");
        }

        /// <summary>
        /// Left empty: the provider and connection come only from the options passed to the
        /// constructor, and the connection string read in OnModelCreating goes to MapEntity, not to
        /// provider setup.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
        }

        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // The factory ignores its argument and returns a new convention, which is added to the
            // convention set for every model this context builds.
            configurationBuilder.Conventions.Add(_ => new BlankTriggerAddingConvention());
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {

            // Read when the model is built. EF Core caches the built model per context type by
            // default, so this usually runs once per process. GetConnectionString yields null when
            // the key is absent.
            _connectionString = Configuration.GetConnectionString("DorlariaConnectionString");
            modelBuilder.RegisterDbFunctions<DorlariaFunctions>();

            //firma
            modelBuilder.MapEntity<Company_V16>("FIRMALAR", x => x.fir_Guid, _connectionString, _tableColumnsCache);
            // An alternate key makes fir_sirano required and unique in the model and lets
            // relationships target it; EF Core refuses to change an alternate-key value on a
            // tracked entity.
            modelBuilder.Entity<Company_V16>().HasAlternateKey(x => x.fir_sirano);

            //sube
            modelBuilder.MapEntity<Branch_V16>("SUBELER", x => x.Sube_Guid,_connectionString, _tableColumnsCache);
            // The branch number is unique only within its company. EF Core does not check unique
            // indexes on SaveChanges, so duplicates are rejected only by a matching database
            // constraint.
            modelBuilder.Entity<Branch_V16>().HasIndex(e => new { e.Sube_bag_firma, e.Sube_no }).IsUnique();

            //depo
            modelBuilder.MapEntity<Depot_V16>("DEPOLAR", x => x.dep_Guid,_connectionString, _tableColumnsCache);
            // dep_no becomes an alternate key, under the same rule as fir_sirano.
            modelBuilder.Entity<Depot_V16>().HasAlternateKey(x => x.dep_no);

            //stok
            modelBuilder.MapEntity<Stock_V16>("STOKLAR", x => x.sto_kod,_connectionString, _tableColumnsCache);

            //barkod tanımları
            modelBuilder.MapEntity<BarcodeDefinition_V16>("BARKOD_TANIMLARI", x => x.bar_Guid,_connectionString, _tableColumnsCache);
            // bar_kodu is the alternate key, separate from the GUID key given to MapEntity.
            modelBuilder.Entity<BarcodeDefinition_V16>().HasAlternateKey(x => x.bar_kodu);
            // STOKLAR is keyed by sto_kod, so bar_stokkodu points straight at that primary key
            // code; one stock has many barcodes.
            modelBuilder.Entity<BarcodeDefinition_V16>().HasOne(x => x.Stock).WithMany(x => x.BarcodeDefinitions).HasForeignKey(x => x.bar_stokkodu).HasPrincipalKey(x => x.sto_kod);

            //stok satis fiyat liste tanimlari
            modelBuilder.MapEntity<SalePriceListDefinition_V16>("STOK_SATIS_FIYAT_LISTE_TANIMLARI", x => x.sfl_Guid,_connectionString, _tableColumnsCache);
            // sfl_sirano is made an alternate key so the price-list relationship below can use it
            // as its principal key.
            modelBuilder.Entity<SalePriceListDefinition_V16>().HasAlternateKey(x => x.sfl_sirano);

            //stok satış fiyatlari
            modelBuilder.MapEntity<SalePriceList_V16>("STOK_SATIS_FIYAT_LISTELERI", x => x.sfiyat_Guid,_connectionString, _tableColumnsCache);
            // At most one price exists for each combination of stock, list, depot, unit and
            // payment plan.
            modelBuilder.Entity<SalePriceList_V16>().HasIndex(e => new { e.sfiyat_stokkod, e.sfiyat_listesirano, e.sfiyat_deposirano, e.sfiyat_birim_pntr, e.sfiyat_odemeplan }).IsUnique();
            // Price rows join their list definition by sequence number, not by GUID.
            modelBuilder.Entity<SalePriceList_V16>().HasOne(x => x.SalePriceListDefinition).WithMany(x => x.SalePriceLists).HasForeignKey(x => x.sfiyat_listesirano).HasPrincipalKey(x => x.sfl_sirano);

            //stok fiyat değişiklikleri
            modelBuilder.MapEntity<StockPriceChanges_V16>("STOK_FIYAT_DEGISIKLIKLERI", x => x.fid_Guid,_connectionString, _tableColumnsCache);
            // A later HasKey replaces any primary key set earlier for this entity, so EF Core
            // identifies these rows by fid_stok_kod, which is also the foreign key to STOKLAR
            // below.
            modelBuilder.Entity<StockPriceChanges_V16>().HasKey(x => x.fid_stok_kod);
            // Uniqueness is declared over stock code, document series and row number together.
            modelBuilder.Entity<StockPriceChanges_V16>().HasIndex(e => new { e.fid_stok_kod, e.fid_evrak_seri_no, e.fid_evrak_satir_no }).IsUnique();
            modelBuilder.Entity<StockPriceChanges_V16>().HasOne(x => x.Stock_V16).WithMany(x => x.StockPriceChanges).HasForeignKey(x => x.fid_stok_kod).HasPrincipalKey(x => x.sto_kod);

            //current account
            modelBuilder.MapEntity<CurrentAccount_V16>("CARI_HESAPLAR", x => x.cari_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<CurrentAccount_V16>().HasAlternateKey(x => x.cari_kod);

            //current account addresses
            modelBuilder.MapEntity<CurrentAccountAddress_V16>("CARI_HESAP_ADRESLERI", x => x.adr_Guid,_connectionString, _tableColumnsCache);
            // Address numbers are unique per account code; no relationship to CARI_HESAPLAR is
            // configured here.
            modelBuilder.Entity<CurrentAccountAddress_V16>().HasIndex(e => new { e.adr_cari_kod, e.adr_adres_no }).IsUnique();
            //current account transactions
            modelBuilder.MapEntity<CurrentAccountTransaction_V16>("CARI_HESAP_HAREKETLERI", x => x.cha_Guid,_connectionString, _tableColumnsCache);
            // A transaction row is identified by document type, series, sequence and row number
            // together.
            modelBuilder.Entity<CurrentAccountTransaction_V16>().HasIndex(e => new { e.cha_evrak_tip, e.cha_evrakno_seri, e.cha_evrakno_sira, e.cha_satir_no }).IsUnique();

            //stock txns
            modelBuilder.MapEntity<StockTransaction_V16>("STOK_HAREKETLERI", x => x.sth_Guid,_connectionString, _tableColumnsCache);
            // Stock movements use the same four-part identity; these STOK_HAREKETLERI rows are the
            // ones the cost function reads.
            modelBuilder.Entity<StockTransaction_V16>().HasIndex(e => new { e.sth_evraktip, e.sth_evrakno_seri, e.sth_evrakno_sira, e.sth_satirno }).IsUnique();

            //current employee
            modelBuilder.MapEntity<CurrentEmployee_V16>("CARI_PERSONEL_TANIMLARI", x => x.cari_per_Guid,_connectionString, _tableColumnsCache);
            // Like the later mappings for banks, safes, expense accounts, payment plans,
            // responsibility centres and projects, the code column is an alternate key beside the
            // GUID.
            modelBuilder.Entity<CurrentEmployee_V16>().HasAlternateKey(x => x.cari_per_kod);

            //bank
            modelBuilder.MapEntity<Bank_V16>("BANKALAR", x => x.ban_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<Bank_V16>().HasAlternateKey(x => x.ban_kod);

            //stok cari iskonto tanimlari
            modelBuilder.MapEntity<StockCurrentDiscountDefinition_V16>("STOK_CARI_ISKONTO_TANIMLARI", x => x.isk_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<StockCurrentDiscountDefinition_V16>().HasIndex(e => new { e.isk_stok_kod, e.isk_cari_kod, e.isk_uygulama_odeme_plani }).IsUnique();

            //safe
            modelBuilder.MapEntity<Safe_V16>("KASALAR", x => x.kas_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<Safe_V16>().HasAlternateKey(x => x.kas_kod);

            //expense account
            modelBuilder.MapEntity<ExpenseAccount_V16>("MASRAF_HESAPLARI", x => x.his_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<ExpenseAccount_V16>().HasAlternateKey(x => x.his_kod);

            //payment plan
            modelBuilder.MapEntity<PaymentPlan_V16>("ODEME_PLANLARI", x => x.odp_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<PaymentPlan_V16>().HasAlternateKey(x => x.odp_no);

            //responsibility center
            modelBuilder.MapEntity<ResponsibilityCenter_V16>("SORUMLULUK_MERKEZLERI", x => x.som_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<ResponsibilityCenter_V16>().HasAlternateKey(x => x.som_kod);

            //COUNT RESULTS
            modelBuilder.MapEntity<CountResult_V16>("SAYIM_SONUCLARI", x => x.sym_Guid,_connectionString, _tableColumnsCache);
            // Count rows are unique by date, depot, document number and row.
            modelBuilder.Entity<CountResult_V16>().HasIndex(e => new { e.sym_tarihi, e.sym_depono, e.sym_evrakno, e.sym_satirno }).IsUnique();

            //E INVOICE PROCESS
            modelBuilder.MapEntity<EInvoiceProcess_V16>("E_FATURA_ISLEMLERI", x => x.efi_Guid,_connectionString, _tableColumnsCache);

            //PAYMENT ORDER
            modelBuilder.MapEntity<PaymentOrder_V16>("ODEME_EMIRLERI", x => x.sck_Guid,_connectionString, _tableColumnsCache);
            // Payment orders are unique by type and reference number.
            modelBuilder.Entity<PaymentOrder_V16>().HasIndex(e => new { e.sck_tip, e.sck_refno }).IsUnique();

            //PROJECTS
            modelBuilder.MapEntity<Project_V16>("PROJELER", x => x.pro_Guid,_connectionString, _tableColumnsCache);
            modelBuilder.Entity<Project_V16>().HasAlternateKey(x => x.pro_kodu);

            //ORDERS 
            modelBuilder.MapEntity<Order_V16>("SIPARISLER", x => x.sip_Guid,_connectionString, _tableColumnsCache);
            // Orders add sip_cins to the document identity, so the same series and sequence can
            // repeat across different type and kind values.
            modelBuilder.Entity<Order_V16>().HasIndex(e => new { e.sip_tip, e.sip_cins, e.sip_evrakno_seri, e.sip_evrakno_sira, e.sip_satirno }).IsUnique();

            //DEPOT ORDERS 
            modelBuilder.MapEntity<DepotOrder_V16>("DEPOLAR_ARASI_SIPARISLER", x => x.ssip_Guid,_connectionString, _tableColumnsCache);
            // This identity has no type column: it is made of series, sequence and row only.
            modelBuilder.Entity<DepotOrder_V16>().HasIndex(e => new { e.ssip_evrakno_seri, e.ssip_evrakno_sira, e.ssip_satirno }).IsUnique();

            //ETIKETBAS
            modelBuilder.MapEntity<EtiketBas_V16>("ETIKETBAS", x => x.Etkb_Guid, _connectionString, _tableColumnsCache);
            // The last mapping uses the same series, sequence and row uniqueness.
            modelBuilder.Entity<EtiketBas_V16>().HasIndex(e => new { e.Etkb_evrakno_seri, e.Etkb_evrakno_sira, e.Etkb_satirno }).IsUnique();

        }
    }
}
