using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using QUASATEC.Core.Utilities;

namespace Domain.Dorlaria.Constants;

/// <summary>
/// Shared constants and version detection for the accounting database. Its values are set once in
/// the static constructor.
/// </summary>
public static class DorlariaStatic
{
    /// <summary>
    /// Size of the tax arrays that rows are compared against.
    /// </summary>
    public const byte TaxLength = 20; //vergi dizilerinde karşılaştırma -1 ile başlar 20 satırlık(200-199 gibi)
    public const byte DiscountLength = 6; //İndirim dizilerinde karşılaştırma -1 ile başlar 6 satırlık(7-6 gibi)
    public const byte ExpenseLength = 4; //masraf dizilerinde karşılaştırma -1 ile başlar 4 satırlık(5-4 gibi)
    public static Dictionary<string, Dictionary<string, int>> DorlariaTypes { get; set; } //Tabloların (Table), Alanların(Field) ve Enuumerasyon tiplerinin (Type) bulunduğu Dictionary
    public static Dictionary<SenetCekTipi, string> DorlariaChequeAndBondPrefixes { get; set; } //Senet Çek Tipleri Cari Enum-Count Prefixleri (MİKRODA DA AYNI TABLO ALAN BULUNMUYOR C# DA DA etmiyoruz şimdilik)
    /// <summary>
    /// This is also the OLE Automation zero date, and it is used as the "unset" date.
    /// </summary>
    public static DateTime MinDate { get; set; } = new DateTime(1899, 12, 30);
    public static DateTime MillenniumDate { get; set; } = new DateTime(2000, 1, 1); //Complete Stored Proceduer'ı bulunan tabloların en eski kayıt tarihi otomatik olarak Min Date'e çekiyor

    // Dorlaria Version
    public static DorlariaVersions Version { get; set; } = DorlariaVersions.V16;

    //Complete Stored Proceduerlı Fatura, Sipariş ve Stok Fişlerinin Net Tutar Hesaplamalarındaki Parametre Sayıları ((Döküman ekleme stored proceduerları ("SP_Perform...")
    //Complete Stored Proceduerlı Fatura, Sipariş ve Stok Fişlerinin Net Tutar Hesaplamalarındaki Parametre Sayıları ((Miktar Stored Proceduerları ("SP_...Miktar...")
    //Complete Stored Proceduer'ı bulunan diğer tabloların (Ay Tahakkuk, Asorti vb.) parametre sayıları şimdilik implement edilmedi.
    public static int OrderNetAmountParameterCount { get; set; } = 5; //V17 versiyonu
    public static int LastEntryCostParameterCount { get; set; } = 20; //V17 versiyonu


    /// <summary>
    /// One shared lock for callers that need exclusive access to the measurement system.
    /// </summary>
    public static object LockObject { get; set; } = new();//ölçü sistemi thread safe yapılması için
    static DorlariaStatic()
    {
        // The version is set before anything else. Base connection string building depends on it.
        SetDorlariaVersion();
        DorlariaTypes ??= new();
        DorlariaChequeAndBondPrefixes ??= new Dictionary<SenetCekTipi, string>
        {
            { SenetCekTipi.MusteriCeki, "MC" },
            { SenetCekTipi.MusteriSenedi, "MS" },
            { SenetCekTipi.MusteriOdemeSozu, "MO" },
            { SenetCekTipi.MusteriHavaleSozu, "MH" },
            { SenetCekTipi.MusteriKrediKarti, "MK" },
            { SenetCekTipi.KendiCekimiz, "FC" },
            { SenetCekTipi.KendiSenedimiz, "FS" },
            { SenetCekTipi.KendiOdemeEmrimiz, "FO" },
            { SenetCekTipi.KendiHavaleEmrimiz, "FH" },
            { SenetCekTipi.KendiKrediKartimiz, "FK" }
        };
    }

    // Version control
    private static void SetDorlariaVersion()
    {
        try
        {
            // Reads configuration from the static constructor. Any error here leaves V16 in place,
            // because a throw would make the type unusable.
            var connectionString = ServiceTools.Configuration.GetConnectionString("DorlariaConnectionString");
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                Version = DorlariaVersions.V16;
                return;
            }

            var conn = new SqlConnectionStringBuilder(connectionString);
            var catalog = conn.InitialCatalog;

            // V17 kontrolü
            if (catalog.StartsWith("DorlariaDesktop", StringComparison.OrdinalIgnoreCase))
            {
                // A catalog whose name starts with "DorlariaDesktop" is treated as V17.
                Version = DorlariaVersions.V17;
            }
            else if (catalog.Contains("_V"))
            {
                // V16 kontrolü (örn: DorlariaDB_V16_2024 -> V16, DorlariaDB_V15_2023 -> V15)
                var versionStr = catalog.Substring(catalog.IndexOf("_V") + 2, 2);
                // The two characters after "_V" are taken as the version. For "Db_V15_2023" that
                // is "15", which is kept only if the enum defines it, otherwise V16 is used. A name
                // ending right after "_V" throws from Substring and falls to the catch.
                Version = Enum.TryParse<DorlariaVersions>(versionStr, out var parsed) && Enum.IsDefined(parsed) ? parsed : DorlariaVersions.V16;
            }
            else
            {
                Version = DorlariaVersions.V16;
            }
        }
        catch
        {
            Version = DorlariaVersions.V16;
        }
    }

    /// <summary>
    /// Returns the connection string pointed at the base catalog. If none is configured, it returns
    /// an empty string.
    /// </summary>
    public static string GetDorlariaBaseConnectionString()
    {
        var connectionString = ServiceTools.Configuration.GetConnectionString("DorlariaConnectionString");

        if (string.IsNullOrWhiteSpace(connectionString)) return string.Empty;

        var conn = new SqlConnectionStringBuilder(connectionString);

        // V17 ve V16'yı ayrı ayrı kontrol et
        if (Version == DorlariaVersions.V17)
        {
            // DorlariaDesktop4.1.0 -> DorlariaDesktop4.1.0 (zaten base)
            var split = conn.InitialCatalog.Split('_');
            // For V17, everything after the first underscore is dropped.
            conn.InitialCatalog = split[0]; // Sadece DorlariaDesktop4.1.0
        }
        else
        {
            // V16, V15 gibi versiyonlar için (DorlariaDB_V16_2024)
            var split = conn.InitialCatalog.Split('_');
            // For other versions the first two parts are kept, for example "DorlariaDB_V16_2024"
            // becomes "DorlariaDB_V16". A name without an underscore stays unchanged.
            conn.InitialCatalog = split.Length >= 2 ? $"{split[0]}_{split[1]}" : split[0]; // DorlariaDB_V16
        }

        return conn.ToString();
    }

}
/* Dorlaria Standart Constants */
