using System.Net;
using System.Net.Http.Json;
using Models.Common;
using Models.Models.DorlariaReports;

namespace Aldara.Tests;

/// <summary>The ERP reports over price-change rows and account movements put into the stand-in (codes RPT-..., dates in 2032).</summary>
[Collection("app")]
public sealed class ReportTests
{
    private readonly AppFixture _app;
    private static bool _seeded;

    public ReportTests(AppFixture app)
    {
        _app = app;
        lock (typeof(ReportTests))
        {
            if (_seeded) return;
            foreach (var (code, name) in new[] { ("RPT-S1", "Rapor Bir"), ("RPT-S2", "Rapor İki") })
                app.Insert("STOKLAR", new() { ["sto_kod"] = code, ["sto_isim"] = name, ["sto_create_date"] = new DateTime(2032, 1, 1), ["sto_lastup_date"] = new DateTime(2032, 1, 1) });
            app.Sql(@"
INSERT INTO STOK_FIYAT_DEGISIKLIKLERI (fid_Guid, fid_stok_kod, fid_tarih, fid_eskifiy_tutar, fid_yenifiy_tutar, fid_evrak_seri_no, fid_evrak_satir_no)
VALUES (NEWID(), N'RPT-S1', '2032-03-03', 10, 12, N'RPT', 1), (NEWID(), N'RPT-S1', '2032-03-05', 12, 15, N'RPT', 2),
       (NEWID(), N'RPT-S2', '2032-03-04', 20, 18, N'RPT', 3), (NEWID(), N'RPT-S2', '2032-04-04', 18, 25, N'RPT', 4);
INSERT INTO CARI_HESAP_HAREKETLERI (cha_Guid, cha_cari_cins, cha_kod, cha_tip, cha_meblag, cha_tarihi, cha_vade, cha_evrak_tip, cha_evrakno_seri, cha_evrakno_sira, cha_satir_no)
VALUES (NEWID(), 0, N'RPT-C1', 0, 100, '2032-01-10', 0, 63, N'RPT', 4, 0),
       (NEWID(), 0, N'RPT-C1', 0, 200, '2032-02-05', 20320310, 63, N'RPT', 5, 0),
       (NEWID(), 0, N'RPT-C1', 1, 50, '2032-02-06', 0, 64, N'', 6, 0);");
            _seeded = true;
        }
    }

    private HttpClient Admin => _app.Client(1, "admin", "Admin");

    [Fact]
    public async Task IntradayPriceChangeReport_keeps_the_latest_change_of_each_stock_and_pages_them()
    {
        var page = await Admin.GetFromJsonAsync<EnumerableModel<IntradayPriceChangeReportModel>>(
            "/v1/DorlariaReports/IntradayPriceChangeReport?Page=0&PageSize=1000&StartDate=2032-03-01&EndDate=2032-03-31");
        var items = page.Items.Where(x => x.StockCode.StartsWith("RPT-")).ToList();
        Assert.Equal(new[] { ("RPT-S1", "Rapor Bir", 12d, 15d), ("RPT-S2", "Rapor İki", 20d, 18d) },
            items.Select(x => (x.StockCode, x.StockName, x.OldPrice, x.NewPrice)));

        var second = await Admin.GetFromJsonAsync<EnumerableModel<IntradayPriceChangeReportModel>>(
            "/v1/DorlariaReports/IntradayPriceChangeReport?Page=1&PageSize=1&StartDate=2032-03-01&EndDate=2032-03-31");
        Assert.Equal((1, 1, 2, "RPT-S2"), (second.Index, second.Size, second.Count, second.Items.Single().StockCode));
    }

    [Fact]
    public async Task CurrentMovements_lists_the_ledger_with_a_carry_over_and_refuses_a_missing_code()
    {
        var page = await Admin.GetFromJsonAsync<EnumerableModel<CurrentMovementsModel>>(
            "/v1/DorlariaReports/CurrentMovements?Page=0&PageSize=50&CurrentCode=RPT-C1&TransferDate=2032-01-01&StartDate=2032-02-01&EndDate=2032-02-28");
        Assert.Equal(new[] { (100d, 0d), (200d, 0d), (0d, 50d) }, page.Items.Select(x => (x.MainForeignCurrencyDebt, x.MainForeignCurrencyReceivable)));
        var invoice = page.Items.ElementAt(1);
        Assert.Equal(("RPT 5", "63", new DateTime(2032, 3, 10)), (invoice.DocumentSerialNo, invoice.DocumentType, invoice.DueDate));
        Assert.Equal((0, 50), (page.Index, page.Size));
        var later = await Admin.GetFromJsonAsync<EnumerableModel<CurrentMovementsModel>>(
            "/v1/DorlariaReports/CurrentMovements?Page=0&PageSize=50&CurrentCode=RPT-C1&TransferDate=2032-01-15&StartDate=2032-02-01&EndDate=2032-02-28");
        Assert.Equal(new[] { (200d, 0d), (0d, 50d) }, later.Items.Select(x => (x.MainForeignCurrencyDebt, x.MainForeignCurrencyReceivable)));

        var missing = await Admin.GetAsync("/v1/DorlariaReports/CurrentMovements?StartDate=2032-02-01&EndDate=2032-02-28");
        Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
        Assert.Contains("Cari hesap bulunamadı.", await missing.Content.ReadAsStringAsync());
    }
}
