/*
 * Holds a T-SQL script as a C# string constant. Running the script installs a scalar SQL Server
 * function that returns a per-unit purchase cost for a stock code as of a given date. The function
 * tries its sources in a fixed order and stops at the first nonzero price. It first checks
 * purchase-condition rows for the given warehouse, then those for warehouse 0. Next it takes the
 * latest qualifying stock movement into the given warehouse, and last it compares the newest
 * promotional, normal and movement prices across all warehouses. The purchase-condition steps run
 * only when @SatinalmaSarti is 1, and the function returns 0 when every source is empty.
 */
namespace DataAccess.Dorlaria.EF;

/// <summary>
/// Holds SQL scripts that are run against the Dorlaria database as raw text.
/// </summary>
internal class Functions
{
    public const string LastEntryCost = @"IF OBJECT_ID(N'dbo.AldaraSonGirisMaliyeti', N'FN') IS NULL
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
END";
}
