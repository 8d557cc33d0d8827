using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Aldara.Tests;

/// <summary>Stock, barcode, quantity and warehouse-balance jobs of StockController on ERP rows put into the stand-in.</summary>
[Collection("app")]
public sealed class StockTests
{
    private readonly AppFixture app;

    public StockTests(AppFixture app)
    {
        this.app = app;
        lock (typeof(StockTests))
        {
            if (Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM STOKLAR WHERE sto_kod = N'STKT-A'")) > 0) return;
            app.Insert("DEPOLAR", new() { ["dep_no"] = 1, ["dep_adi"] = "Merkez" });
            app.Insert("DEPOLAR", new() { ["dep_no"] = 61, ["dep_adi"] = "STKT Depo" });
            app.Sql(@"
INSERT INTO STOKLAR (sto_Guid, sto_kod, sto_isim, sto_birim1_ad, sto_birim1_katsayi, sto_birim2_ad, sto_birim2_katsayi, sto_perakende_vergi, sto_toptan_vergi, sto_reyon_kodu, sto_lastup_date)
VALUES (NEWID(), N'STKT-A', N'Stok Test A', N'ADET', 1, N'KOLI', -12, 2, 3, N'R1', '2024-03-01'),
       (NEWID(), N'STKT-B', N'Stok Test B', N'KG', 1, N'', 0, 2, 3, N'R2', '2020-01-01');
UPDATE STOKLAR SET sto_kisa_ismi = N'', sto_yabanci_isim = N'', sto_birim3_ad = N'', sto_birim4_ad = N'', sto_sat_cari_kod = N'', sto_mensei = N'', sto_kategori_kodu = N'', sto_urun_sorkod = N'', sto_altgrup_kod = N'', sto_anagrup_kod = N'', sto_uretici_kodu = N'', sto_sektor_kodu = N'', sto_muhgrup_kodu = N'', sto_ambalaj_kodu = N'', sto_marka_kodu = N'', sto_model_kodu = N'', sto_renk_kodu = N'', sto_beden_kodu = N'', sto_sezon_kodu = N'', sto_hammadde_kodu = N'', sto_prim_kodu = N'', sto_kalkon_kodu = N'', sto_paket_kodu = N'', sto_pozisyonbayrak_kodu = N'',
    sto_birim3_katsayi = 0, sto_birim4_katsayi = 0, sto_satis_dursun = 0, sto_malkabul_dursun = 0, sto_detay_takip = 0, sto_pasif_fl = 0, sto_min_stok = 0, sto_max_stok = 0, sto_create_date = '2020-01-01' WHERE sto_kod LIKE N'STKT-%';
UPDATE STOKLAR SET sto_satis_dursun = 1, sto_altgrup_kod = N'AG1' WHERE sto_kod = N'STKT-A';
INSERT INTO STOK_HAREKETLERI (sth_Guid, sth_stok_kod, sth_tarih, sth_tip, sth_miktar, sth_giris_depo_no, sth_cikis_depo_no)
VALUES (NEWID(), N'STKT-A', '2024-01-10', 0, 30, 1, 0),
       (NEWID(), N'STKT-A', '2024-01-12', 1, 6, 0, 1),
       (NEWID(), N'STKT-A', '2024-01-13', 2, 4, 61, 1);
INSERT INTO BARKOD_TANIMLARI (bar_Guid, bar_DBCno, bar_SpecRECno, bar_iptal, bar_fileid, bar_hidden, bar_kilitli, bar_degisti, bar_checksum, bar_create_user, bar_create_date, bar_lastup_user,
    bar_special1, bar_special2, bar_special3, bar_partikodu, bar_lotno, bar_serino_veya_bagkodu, bar_barkodtipi, bar_icerigi, bar_master, bar_bedenpntr, bar_renkpntr, bar_baglantitipi,
    bar_har_uid, bar_asortitanimkodu, bar_kodu, bar_stokkodu, bar_birimpntr, bar_lastup_date)
SELECT NEWID(), 0, 0, 0, 0, 0, 0, 0, 0, 1, '2020-01-01', 1, N'', N'', N'', N'', 0, N'', 0, 0, 0, 0, 0, 0, '00000000-0000-0000-0000-000000000000', N'', k, s, 1, d
FROM (SELECT N'STKT-BAR1' AS k, N'STKT-A' AS s, '2024-03-01' AS d UNION ALL SELECT N'STKT-BAR2', N'STKT-B', '2020-01-01'
    UNION ALL SELECT N'STKT-BARY', N'STKT-B', '2041-01-01' UNION ALL SELECT N'STKT-BARX', N'STKT-B', '2041-01-01') x;");
        }
    }

    private static IEnumerable<string> Codes(JsonElement page, string name = "StokKodu") =>
        page.GetProperty("items").EnumerateArray().Select(x => x.GetProperty(name).GetString());

    [Fact]
    public async Task GetStockByCode_returns_the_stock_and_an_unknown_code_is_refused()
    {
        var stock = await app.Get("/v1/Stock/GetStockByCode?code=STKT-A");
        Assert.Equal("Stok Test A", stock.GetProperty("StokIsmi").GetString());
        Assert.Equal(-12, stock.GetProperty("Birim2Katsayi").GetDouble());
        Assert.True(stock.GetProperty("SatisDursun").GetBoolean());
        Assert.False(stock.GetProperty("MalKabulDursun").GetBoolean());
        Assert.True(stock.GetProperty("AktifPasif").GetBoolean());
        var missing = await app.Client(1, "admin", "Admin").GetAsync("/v1/Stock/GetStockByCode?code=STKT-NONE");
        Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
        Assert.Contains("Stok bulunamadı.", await missing.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task GetStockWithDetailByCode_returns_the_detail_codes_and_refuses_an_unknown_code()
    {
        var stock = await app.Get("/v1/Stock/GetStockWithDetailByCode?code=STKT-A");
        Assert.Equal("R1", stock.GetProperty("ReyonKodu").GetString());
        Assert.Equal("AG1", stock.GetProperty("AltGrupKodu").GetString());
        Assert.Contains("Stok bulunamadı.", (await app.Get("/v1/Stock/GetStockWithDetailByCode?code=STKT-NONE", HttpStatusCode.BadRequest)).ToString());
    }

    [Fact]
    public async Task GetStocks_pages_every_stock()
    {
        Assert.Contains(Codes(await app.Get("/v1/Stock/GetStocks?PageSize=1000")), x => x == "STKT-B");
    }

    [Fact]
    public async Task GetStocksWithDetail_pages_every_stock_with_its_detail_codes()
    {
        var detail = await app.Get("/v1/Stock/GetStocksWithDetail?PageSize=1000");
        Assert.Contains(detail.GetProperty("items").EnumerateArray(), x => x.GetProperty("StokKodu").GetString() == "STKT-A" && x.GetProperty("ReyonKodu").GetString() == "R1");
    }

    [Fact]
    public async Task GetStocksByLastUpdate_returns_only_stocks_changed_after_the_date()
    {
        var stocks = Codes(await app.Get("/v1/Stock/GetStocksByLastUpdate?PageSize=1000&lastUpdate=2023-01-01")).ToList();
        Assert.Contains("STKT-A", stocks);
        Assert.DoesNotContain("STKT-B", stocks);
    }

    [Fact]
    public async Task GetStocksWithDetailByLastUpdate_returns_only_stocks_changed_after_the_date()
    {
        var detail = Codes(await app.Get("/v1/Stock/GetStocksWithDetailByLastUpdate?PageSize=1000&lastUpdate=2023-01-01")).ToList();
        Assert.Contains("STKT-A", detail);
        Assert.DoesNotContain("STKT-B", detail);
    }

    [Fact]
    public async Task GetBarcodesByLastUpdate_returns_only_barcodes_changed_after_the_date()
    {
        var barcodes = Codes(await app.Get("/v1/Stock/GetBarcodesByLastUpdate?PageSize=1000&lastUpdate=2023-01-01"), "Barkod").ToList();
        Assert.Contains("STKT-BAR1", barcodes);
        Assert.DoesNotContain("STKT-BAR2", barcodes);
        var pages = new[] { 0, 1 }.Select(async i => Codes(await app.Get($"/v1/Stock/GetBarcodesByLastUpdate?Page={i}&PageSize=1&lastUpdate=2040-12-31"), "Barkod").Single());
        Assert.Equal(new[] { "STKT-BARX", "STKT-BARY" }, await Task.WhenAll(pages));
    }

    [Fact]
    public async Task GetQuantityInSelfDepot_reads_the_callers_depot_from_the_movements()
    {
        var quantity = await app.Get("/v1/Stock/GetQuantityInSelfDepot?stockCode=STKT-A");
        Assert.Equal(1, quantity.GetProperty("DepoNo").GetInt32());
        Assert.Equal(20, quantity.GetProperty("Miktar").GetDouble());
        Assert.Equal("ADET", quantity.GetProperty("Birim").GetString());
    }

    [Fact]
    public async Task GetQuantityInDepots_lists_each_depot()
    {
        var rows = (await app.Get("/v1/Stock/GetQuantityInDepots?stockCode=STKT-A")).EnumerateArray().ToList();
        Assert.Contains(rows, x => x.GetProperty("DepoNo").GetInt32() == 1 && x.GetProperty("Miktar").GetDouble() == 20);
        Assert.Contains(rows, x => x.GetProperty("DepoNo").GetInt32() == 61 && x.GetProperty("Miktar").GetDouble() == 4);
    }

    [Fact]
    public async Task GetQuantityInDepotsWithUnits_converts_to_each_unit()
    {
        var rows = (await app.Get("/v1/Stock/GetQuantityInDepotsWithUnits?stockCode=STKT-A")).EnumerateArray().ToList();
        Assert.Contains(rows, x => x.GetProperty("DepoNo").GetInt32() == 61 && x.GetProperty("BirimPntr").GetByte() == 1 && x.GetProperty("Miktar").GetDouble() == 4);
        Assert.Contains(rows, x => x.GetProperty("DepoNo").GetInt32() == 1 && x.GetProperty("Birim").GetString() == "KOLI" && Math.Abs(x.GetProperty("Miktar").GetDouble() - 1.667) < 0.001);
    }

    [Fact]
    public async Task GetBarcodeByCode_returns_the_barcode_and_an_unknown_one_is_refused()
    {
        Assert.Equal("STKT-A", (await app.Get("/v1/Stock/GetBarcodeByCode?code=STKT-BAR1")).GetProperty("StokKodu").GetString());
        var missing = await app.Client(1, "admin", "Admin").GetAsync("/v1/Stock/GetBarcodeByCode?code=STKT-NOBAR");
        Assert.Contains("Barkod bulunamadı.", await missing.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task GetBarcodes_pages_every_barcode()
    {
        var barcodes = Codes(await app.Get("/v1/Stock/GetBarcodes?PageSize=1000"), "Barkod").ToList();
        Assert.Contains("STKT-BAR1", barcodes);
        Assert.Contains("STKT-BAR2", barcodes);
    }

    [Fact]
    public async Task AddBarcode_writes_the_row_and_refuses_a_duplicate_or_an_unknown_stock()
    {
        var client = app.Client(1, "admin", "Admin");
        var response = await client.PostAsJsonAsync("/v1/Stock/AddBarcode", new { StokKodu = "STKT-B", Barkod = "STKT-BAR3", BarkodIcerigi = 0, BarkodTipi = 0, BirimPntr = 1 });
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        Assert.Equal("STKT-B", app.Scalar("SELECT bar_stokkodu FROM BARKOD_TANIMLARI WHERE bar_kodu = N'STKT-BAR3'"));

        var duplicate = await client.PostAsJsonAsync("/v1/Stock/AddBarcode", new { StokKodu = "STKT-A", Barkod = "STKT-BAR1", BarkodIcerigi = 0, BarkodTipi = 0, BirimPntr = 1 });
        Assert.Contains("Barkod zaten mevcut.", await duplicate.Content.ReadAsStringAsync());
        var noStock = await client.PostAsJsonAsync("/v1/Stock/AddBarcode", new { StokKodu = "STKT-NONE", Barkod = "STKT-BAR4", BarkodIcerigi = 0, BarkodTipi = 0, BirimPntr = 1 });
        Assert.Contains("Stok bulunamadı.", await noStock.Content.ReadAsStringAsync());
        var badUnit = await client.PostAsJsonAsync("/v1/Stock/AddBarcode", new { StokKodu = "STKT-A", Barkod = "STKT-BAR5", BarkodIcerigi = 0, BarkodTipi = 0, BirimPntr = 9 });
        Assert.Contains("Birim değeri 1 ila 4", await badUnit.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task AddStock_writes_the_stock_and_refuses_an_existing_code_or_an_empty_name()
    {
        var client = app.Client(1, "admin", "Admin");
        var response = await client.PostAsJsonAsync("/v1/Stock/AddStock", new Dictionary<string, object> { ["StokKodu"] = "STKT-NEW ", ["Stokİsmi"] = "Yeni Stok", ["Birim1Adi"] = "ADET", ["ToptanVergiPntr"] = 3, ["PerakendeVergiPntr"] = 2 });
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        Assert.Equal("Yeni Stok", app.Scalar("SELECT sto_isim FROM STOKLAR WHERE sto_kod = N'STKT-NEW'"));

        var existing = await client.PostAsJsonAsync("/v1/Stock/AddStock", new Dictionary<string, object> { ["StokKodu"] = "STKT-A", ["Stokİsmi"] = "X", ["Birim1Adi"] = "ADET", ["ToptanVergiPntr"] = 3, ["PerakendeVergiPntr"] = 2 });
        Assert.Contains("Stok zaten mevcut.", await existing.Content.ReadAsStringAsync());
        var noName = await client.PostAsJsonAsync("/v1/Stock/AddStock", new Dictionary<string, object> { ["StokKodu"] = "STKT-NEW2", ["Stokİsmi"] = "", ["Birim1Adi"] = "ADET", ["ToptanVergiPntr"] = 3, ["PerakendeVergiPntr"] = 2 });
        Assert.Contains("Stok ismi girilmesi zorunludur", await noName.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task GetWarehouseBalance_sums_carry_over_entries_and_exits_of_a_depot()
    {
        var rows = (await app.Get("/v1/Stock/GetWarehouseBalance?DepotNo=1&StockCode=STKT-A&StartDate=2024-01-11&EndDate=2024-01-31")).EnumerateArray().ToList();
        var row = Assert.Single(rows, x => x.GetProperty("stockCode").GetString() == "STKT-A");
        Assert.Equal(30, row.GetProperty("transfer").GetDouble());
        Assert.Equal(0, row.GetProperty("input").GetDouble());
        Assert.Equal(6, row.GetProperty("output").GetDouble());
        Assert.Equal(24, row.GetProperty("remainder").GetDouble());
        var refused = await app.Client(1, "admin", "Admin").GetAsync("/v1/Stock/GetWarehouseBalance?DepotNo=1&StartDate=1700-01-01&EndDate=2024-01-31");
        Assert.Equal(HttpStatusCode.BadRequest, refused.StatusCode);
    }
}
