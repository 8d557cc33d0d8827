// Stand-in for SQL Server (not a real server): the ERP's database functions, written for the stand-in from what
// the app's callers read (see the stand-in inventory, section 2). They compute from the ERP tables; nothing is fixed.
// Scalar functions are SQLite functions on the database's connection; table-valued functions are T-SQL bodies that
// the translator puts in place of the call as a derived table (@__argN = the N-th argument).
using System.Globalization;

namespace SqlServerStandIn.Engine;

internal static class ErpFunctions
{
    const string DepotQuantities = @"
SELECT d.dep_no AS [msg_S_0873], d.dep_adi AS [msg_S_0874],
       CAST(ISNULL((SELECT SUM(CASE WHEN h.sth_tip IN (0, 2) AND h.sth_giris_depo_no = d.dep_no THEN h.sth_miktar ELSE 0 END)
                         - SUM(CASE WHEN h.sth_tip IN (1, 2) AND h.sth_cikis_depo_no = d.dep_no THEN h.sth_miktar ELSE 0 END)
                    FROM STOK_HAREKETLERI h WHERE h.sth_stok_kod = @__arg0), 0) AS float) AS [msg_S_0343\T]
FROM DEPOLAR d";

    static readonly Dictionary<string, string> TableFunctions = new(StringComparer.OrdinalIgnoreCase)
    {
        // quantity on hand of a stock per depot (unit 1): entries (giris/transfer in) minus exits (cikis/transfer out)
        ["fn_Stok_Depo_Dagilim"] = DepotQuantities,
        // the same per unit 1..4 of the stock; a negative factor means the unit holds |factor| of unit 1, a positive one 1/factor
        ["fn_Stok_Depo_Dagilim_BirimDetayli"] = @"
SELECT q.[msg_S_0873] AS [msg_S_0873], q.[msg_S_0874] AS [msg_S_0874], u.pntr AS [#msg_S_0010], u.ad AS [msg_S_0166\G],
       CAST(CASE WHEN u.k < 0 THEN q.[msg_S_0343\T] / (0 - u.k) WHEN u.k > 0 THEN q.[msg_S_0343\T] * u.k ELSE 0 END AS float) AS [msg_S_0343\T]
FROM (" + DepotQuantities + @") q
CROSS JOIN (SELECT 1 AS pntr, s.sto_birim1_ad AS ad, CAST(1 AS float) AS k FROM STOKLAR s WHERE s.sto_kod = @__arg0
            UNION ALL SELECT 2, s.sto_birim2_ad, ISNULL(s.sto_birim2_katsayi, 0) FROM STOKLAR s WHERE s.sto_kod = @__arg0 AND ISNULL(s.sto_birim2_ad, N'') <> N''
            UNION ALL SELECT 3, s.sto_birim3_ad, ISNULL(s.sto_birim3_katsayi, 0) FROM STOKLAR s WHERE s.sto_kod = @__arg0 AND ISNULL(s.sto_birim3_ad, N'') <> N''
            UNION ALL SELECT 4, s.sto_birim4_ad, ISNULL(s.sto_birim4_katsayi, 0) FROM STOKLAR s WHERE s.sto_kod = @__arg0 AND ISNULL(s.sto_birim4_ad, N'') <> N'') u",
        // purchase-condition sheet of a stock: one row per condition; price, and its effective (later of start/end) date
        ["fn_StokSatinAlmaSartiFoyu"] = @"
SELECT CASE WHEN s.sas_bitis_tarih > s.sas_basla_tarih THEN s.sas_bitis_tarih ELSE s.sas_basla_tarih END AS [msg_S_0264],
       CAST(ISNULL(s.sas_brut_fiyat, 0) AS float) AS [msg_S_0266\O]
FROM SATINALMA_SARTLARI s
WHERE s.sas_stok_kod = @__arg0 AND (@__arg1 IS NULL OR s.sas_basla_tarih <= @__arg1) AND (@__arg2 IS NULL OR s.sas_depo_no = @__arg2)",
        // account movements split into debit (cha_tip 0) and credit (cha_tip 1), in main, alternative (cha_altd_kur) and original (cha_d_kur) currency
        ["fn_CariTutarlar"] = @"
SELECT CAST(CASE WHEN h.cha_tip = 0 THEN h.cha_meblag ELSE 0 END AS float) AS [msg_S_0101\T],
       CAST(CASE WHEN h.cha_tip = 1 THEN h.cha_meblag ELSE 0 END AS float) AS [msg_S_0102\T],
       CAST(CASE WHEN h.cha_tip = 0 AND ISNULL(h.cha_altd_kur, 0) <> 0 THEN h.cha_meblag / h.cha_altd_kur ELSE 0 END AS float) AS [msg_S_0105\T],
       CAST(CASE WHEN h.cha_tip = 1 AND ISNULL(h.cha_altd_kur, 0) <> 0 THEN h.cha_meblag / h.cha_altd_kur ELSE 0 END AS float) AS [msg_S_0106\T],
       CAST(CASE WHEN h.cha_tip = 0 THEN CASE WHEN ISNULL(h.cha_d_kur, 0) <> 0 THEN h.cha_meblag / h.cha_d_kur ELSE h.cha_meblag END ELSE 0 END AS float) AS [msg_S_0109\T],
       CAST(CASE WHEN h.cha_tip = 1 THEN CASE WHEN ISNULL(h.cha_d_kur, 0) <> 0 THEN h.cha_meblag / h.cha_d_kur ELSE h.cha_meblag END ELSE 0 END AS float) AS [msg_S_0110\T]
FROM CARI_HESAP_HAREKETLERI h
WHERE h.cha_cari_cins = @__arg1 AND h.cha_kod = @__arg2",
        // account ledger between start and end (whole end day), with one carry-over row for the movements between the transfer date and the start
        ["fn_CariFoy"] = @"
SELECT h.cha_tarihi AS [msg_S_0089], h.cha_evrakno_seri AS [msg_S_0090], h.cha_evrakno_sira AS [msg_S_0091], h.cha_evrak_tip AS [msg_S_0094],
       CASE WHEN h.cha_vade > 19000101 THEN CONVERT(datetime, CONVERT(nvarchar(8), h.cha_vade)) ELSE h.cha_tarihi END AS [msg_S_0098],
       CAST(CASE WHEN h.cha_tip = 0 THEN h.cha_meblag ELSE 0 END AS float) AS [msg_S_0101\T],
       CAST(CASE WHEN h.cha_tip = 1 THEN h.cha_meblag ELSE 0 END AS float) AS [msg_S_0102\T]
FROM CARI_HESAP_HAREKETLERI h
WHERE h.cha_cari_cins = @__arg1 AND h.cha_kod = @__arg2
  AND (@__arg5 IS NULL OR h.cha_tarihi >= @__arg5) AND (@__arg6 IS NULL OR h.cha_tarihi < DATEADD(day, 1, CAST(@__arg6 AS date)))
UNION ALL
SELECT CAST(@__arg5 AS datetime), N'', 0, NULL, CAST(@__arg5 AS datetime), c.borc, c.alacak
FROM (SELECT COUNT(*) AS n,
             CAST(SUM(CASE WHEN h.cha_tip = 0 THEN h.cha_meblag ELSE 0 END) AS float) AS borc,
             CAST(SUM(CASE WHEN h.cha_tip = 1 THEN h.cha_meblag ELSE 0 END) AS float) AS alacak
      FROM CARI_HESAP_HAREKETLERI h
      WHERE h.cha_cari_cins = @__arg1 AND h.cha_kod = @__arg2 AND @__arg5 IS NOT NULL AND h.cha_tarihi < @__arg5
        AND (@__arg4 IS NULL OR h.cha_tarihi >= @__arg4)) c
WHERE c.n > 0",
    };

    /// <summary>Scalar functions: name, parameters (as the catalog lists them), return type.</summary>
    static readonly (string Name, string[] Params, string Returns)[] Scalars =
    {
        ("fn_VergiYuzde", new[] { "@VergiPntr tinyint" }, "float"),
        ("fn_KurBul", new[] { "@Tarih datetime", "@DovizCinsi tinyint", "@KurTipi tinyint" }, "float"),
        ("fn_StokBirimi", new[] { "@StokKodu nvarchar", "@BirimPntr tinyint" }, "nvarchar"),
        ("fn_StokIsmi", new[] { "@StokKodu nvarchar" }, "nvarchar"),
        ("fn_CarininIsminiBul", new[] { "@CariCins tinyint", "@CariKodu nvarchar" }, "nvarchar"),
        ("fn_TalepTemin", new[] { "@Tip tinyint" }, "nvarchar"),
        ("fn_SiparisCins", new[] { "@Cins tinyint" }, "nvarchar"),
        ("fn_VergiDairesiAdi", new[] { "@VergiDaireKodu nvarchar" }, "nvarchar"),
        ("fn_Evrak_Kalan_Miktar", new[] { "@Miktar float", "@TeslimMiktar float", "@Kapali bit" }, "float"),
        ("fn_SiparisNetTutar", new[] { "@Tutar float", "@Iskonto1 float", "@Iskonto2 float", "@Iskonto3 float", "@Iskonto4 float", "@Iskonto5 float", "@Iskonto6 float",
            "@Masraf1 float", "@Masraf2 float", "@Masraf3 float", "@Masraf4 float", "@Vergi float", "@MasrafVergi float", "@OtvVergi float", "@OtvTutari float",
            "@Vergisiz bit", "@DagitimTipi tinyint", "@DovizKuru float", "@AltDovizKuru float", "@TevkifatTuru tinyint" }, "float"),
        ("fn_StokHareketNetDeger", new[] { "@Tutar float", "@Iskonto1 float", "@Iskonto2 float", "@Iskonto3 float", "@Iskonto4 float", "@Iskonto5 float", "@Iskonto6 float",
            "@Masraf1 float", "@Masraf2 float", "@Masraf3 float", "@Masraf4 float", "@OtvTutari float", "@Tip tinyint", "@Secim1 tinyint", "@Secim2 tinyint",
            "@HarDovizKuru float", "@AltDovizKuru float", "@StokDovizKuru float" }, "float"),
    };

    static readonly Dictionary<string, string[]> TableFunctionParams = new(StringComparer.OrdinalIgnoreCase)
    {
        ["fn_Stok_Depo_Dagilim"] = new[] { "@StokKodu nvarchar" },
        ["fn_Stok_Depo_Dagilim_BirimDetayli"] = new[] { "@StokKodu nvarchar" },
        ["fn_StokSatinAlmaSartiFoyu"] = new[] { "@StokKodu nvarchar", "@Tarih datetime", "@DepoNo int" },
        ["fn_CariTutarlar"] = new[] { "@Firmalar nvarchar", "@CariCins tinyint", "@CariKodu nvarchar", "@GrupNo tinyint", "@p5 nvarchar", "@p6 nvarchar", "@p7 nvarchar", "@p8 nvarchar", "@p9 nvarchar" },
        ["fn_CariFoy"] = new[] { "@Firmalar nvarchar", "@CariCins tinyint", "@CariKodu nvarchar", "@GrupNo tinyint", "@DevirTarihi datetime", "@IlkTarih datetime", "@SonTarih datetime", "@p8 tinyint", "@p9 nvarchar" },
    };

    /// <summary>Records the functions in the catalog (OBJECT_ID, INFORMATION_SCHEMA.PARAMETERS).</summary>
    public static void RecordCatalog(Database db)
    {
        foreach (var (name, ps, ret) in Scalars)
            if (db.Scalar("SELECT COUNT(*) FROM __standin_functions WHERE name = @n", ("@n", name)) is long n && n == 0)
                Catalog.RecordFunction(db, name, "FN", null, ps.Select(Split), ret);
        foreach (var (name, ps) in TableFunctionParams)
            if (db.Scalar("SELECT COUNT(*) FROM __standin_functions WHERE name = @n", ("@n", name)) is long n && n == 0)
                Catalog.RecordFunction(db, name, "IF", null, ps.Select(Split), null);
    }

    static (string, string) Split(string p) { int i = p.IndexOf(' '); return (p.Substring(0, i), p.Substring(i + 1)); }

    public static void Register(Database db)
    {
        foreach (var (name, body) in TableFunctions) db.BuiltinTvfs[name] = Lexer.Tokenize(body);
        foreach (var (name, _, ret) in Scalars) db.BuiltinScalarTypes[name] = SqlTy.Parse(ret);
        var c = db.Conn;

        c.CreateFunction("fn_VergiYuzde", (object p) =>
            p is null or DBNull ? null : db.Scalar("SELECT vergi_yuzde FROM STANDIN_VERGI_ORANLARI WHERE vergi_pntr = @p", ("@p", p)) ?? 0.0, false);

        c.CreateFunction("fn_KurBul", (object[] a) =>
        {
            if (a.Length < 2 || a[1] is null or DBNull) return null;
            long currency = Convert.ToInt64(a[1], CultureInfo.InvariantCulture);
            if (currency == 0) return 1.0;
            var date = a[0] is null or DBNull ? DateTime.Now : Values.ToDate(a[0]).Value;
            long kind = a.Length > 2 && a[2] is long k ? k : 1;
            string col = kind switch { 2 => "kur_doviz_satis", 3 => "kur_efektif_alis", 4 => "kur_efektif_satis", _ => "kur_doviz_alis" };
            return db.Scalar($"SELECT {col} FROM STANDIN_DOVIZ_KURLARI WHERE kur_doviz_no = @c AND kur_tarih < @d ORDER BY kur_tarih DESC LIMIT 1",
                ("@c", currency), ("@d", Values.DateText(date.Date.AddDays(1))));
        }, false);

        c.CreateFunction("fn_StokBirimi", (object code, object pntr) =>
        {
            if (code is null or DBNull) return null;
            long n = pntr is long l ? l : 1;
            if (n < 1 || n > 4) return null;
            return db.Scalar($"SELECT sto_birim{n}_ad FROM STOKLAR WHERE sto_kod = @k", ("@k", code)) as string;
        }, false);

        c.CreateFunction("fn_StokIsmi", (object code) =>
            code is null or DBNull ? null : db.Scalar("SELECT sto_isim FROM STOKLAR WHERE sto_kod = @k", ("@k", code)) as string, false);

        c.CreateFunction("fn_CarininIsminiBul", (object kind, object code) =>
        {
            if (code is null or DBNull) return null;
            long k = kind is long l ? l : 0;
            string sql = k switch
            {
                1 => "SELECT TRIM(ifnull(cari_per_adi, '') || ' ' || ifnull(cari_per_soyadi, '')) FROM CARI_PERSONEL_TANIMLARI WHERE cari_per_kod = @k",
                2 => "SELECT ban_ismi FROM BANKALAR WHERE ban_kod = @k",
                4 => "SELECT kas_isim FROM KASALAR WHERE kas_kod = @k",
                5 => "SELECT his_isim FROM MASRAF_HESAPLARI WHERE his_kod = @k",
                _ => "SELECT cari_unvan1 FROM CARI_HESAPLAR WHERE cari_kod = @k"
            };
            return db.Scalar(sql, ("@k", code)) as string;
        }, false);

        c.CreateFunction("fn_TalepTemin", (object tip) => EnumName(typeof(SiparisTipiNames), tip), true);
        c.CreateFunction("fn_SiparisCins", (object cins) => EnumName(typeof(SiparisCinsiNames), cins), true);

        c.CreateFunction("fn_VergiDairesiAdi", (object code) =>
        {
            if (code is null or DBNull) return null;
            var own = db.Scalar("SELECT Vgd_adi FROM VERGI_DAIRELERI WHERE Vgd_orj_kod = @k", ("@k", code)) as string;
            if (own != null) return own;
            var baseName = BaseCatalog(db.Name);
            if (baseName.Equals(db.Name, StringComparison.OrdinalIgnoreCase)) return null;
            using var bc = db.Engine.OpenReadOnly(baseName);
            using var cmd = bc.CreateCommand();
            cmd.CommandText = "SELECT Vgd_adi FROM VERGI_DAIRELERI WHERE Vgd_orj_kod = @k";
            cmd.Parameters.AddWithValue("@k", code);
            return cmd.ExecuteScalar() as string;
        }, false);

        c.CreateFunction("fn_Evrak_Kalan_Miktar", (object qty, object delivered, object closed) =>
        {
            if (Values.IsTrue(closed is DBNull ? null : closed)) return 0.0;
            double r = D(qty) - D(delivered);
            return r > 0 ? r : 0.0;
        }, true);

        // net amount of an order line: gross - discounts + expenses (+ OTV) and, unless the line is tax-free, the taxes
        c.CreateFunction("fn_SiparisNetTutar", (object[] a) =>
        {
            if (a.Length < 19) return null;
            double net = D(a[0]) - D(a[1]) - D(a[2]) - D(a[3]) - D(a[4]) - D(a[5]) - D(a[6]) + D(a[7]) + D(a[8]) + D(a[9]) + D(a[10]) + D(a[14]);
            bool taxFree = Values.IsTrue(a[15] is DBNull ? null : a[15]);
            if (!taxFree) net += D(a[11]) + D(a[12]) + D(a[13]);
            return (object)net;
        }, true);

        // net value of a stock movement line in the stock's currency
        c.CreateFunction("fn_StokHareketNetDeger", (object[] a) =>
        {
            if (a.Length < 18) return null;
            double net = D(a[0]) - D(a[1]) - D(a[2]) - D(a[3]) - D(a[4]) - D(a[5]) - D(a[6]) + D(a[7]) + D(a[8]) + D(a[9]) + D(a[10]) + D(a[11]);
            double har = D(a[15]), stok = D(a[17]);
            if (har > 0 && stok > 0) net = net * har / stok;
            return (object)net;
        }, true);
    }

    static double D(object v) => v is null or DBNull ? 0 : Values.ToDouble(v);

    enum SiparisTipiNames : byte { Talep, Temin }
    enum SiparisCinsiNames : byte { NormalSiparis, KonsinyeSiparis, ProformaSiparis, DisTicaretSiparisi, FasonSiparisi, DahiliSarfSiparisi, DepolarArasiSiparis, SatinAlmaTalebi, UretimTalebi, IsEmirleri }

    static string EnumName(Type e, object v)
    {
        if (v is null or DBNull) return null;
        var n = Convert.ToInt64(Values.Coerce(v, SqlTy.BigInt), CultureInfo.InvariantCulture);
        return Enum.IsDefined(e, (byte)n) ? Enum.GetName(e, (byte)n) : n.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>The base catalog of a company catalog, as the app derives it (DorlariaDB_V16_2024 -> DorlariaDB_V16).</summary>
    public static string BaseCatalog(string name)
    {
        var parts = name.Split('_');
        if (parts.Length < 2) return name;
        if (name.StartsWith("DorlariaDesktop", StringComparison.OrdinalIgnoreCase)) return parts[0];
        return parts[0] + "_" + parts[1];
    }
}
