/*
 * Adds customer orders of type 33 through AddDocument and reads them back through the Order
 * endpoints: headers by customer, lines by stock, lines by document, and closing one line.
 * SeedCompany adds company 31 with branch 0 and a rate for tax pointer 14 on first use, and
 * InterDepotTests calls it for its own company. The two tests that add orders use separate
 * customer codes, ORD-C1 and ORD-C2. The claim test only reads ORD-NONE and ORD-C1.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using static Aldara.Tests.AppFixture;

namespace Aldara.Tests;

/// <summary>Order jobs on customer orders that AddDocument writes into SIPARISLER.</summary>
[Collection("app")]
public sealed class OrderTests(AppFixture app)
{
    /// <summary>
    /// The depot is sent as NakliyeDepoNo, and the order lists are queried with the same DepotNo.
    /// </summary>
    private const int CompanyNo = 31, DepotNo = 31;

    /// <summary>ERP rows the order document needs: its company and branch.</summary>
    internal static void SeedCompany(AppFixture app, int companyNo)
    {
        using var db = app.Factory.Services.GetRequiredService<IDbContextFactory<DorlariaDbContext>>().CreateDbContext();
        // Returning early when the company exists keeps the branch single. The tax row is only
        // reached on first use, and its IF NOT EXISTS also holds if another class inserted pointer
        // 14.
        if (db.Companies.Any(x => x.fir_sirano == companyNo)) return;
        db.Companies.Add(new Company_V16 { fir_Guid = Guid.NewGuid(), fir_sirano = companyNo, fir_unvan = "FIRMA " + companyNo });
        db.Branches.Add(new Branch_V16 { Sube_Guid = Guid.NewGuid(), Sube_bag_firma = companyNo, Sube_no = 0, Sube_adi = "MERKEZ" });
        db.SaveChanges();
        // Pointer 14 at 18 is the rate behind the header total of 177 in the first test.
        app.Sql("IF NOT EXISTS (SELECT 1 FROM STANDIN_VERGI_ORANLARI WHERE vergi_pntr = 14) INSERT INTO STANDIN_VERGI_ORANLARI (vergi_pntr, vergi_yuzde) VALUES (14, 18)");
    }

    /// <summary>
    /// Each line sends BirimFiyat as Amount / Quantity and Tutar as Amount, all on VergiPntr 14.
    /// </summary>
    private async Task<JsonElement> AddOrder(HttpClient client, string serial, string customer, params (string Stock, double Quantity, double Amount)[] lines)
    {
        var response = await client.PostAsJsonAsync("/v1/Document/AddDocument", new
        {
            DorlariaGuid = Guid.NewGuid(), EvrakTipId = 33, KullaniciAdi = "admin", FirmaNo = CompanyNo, SubeNo = 0, CariKodu = customer,
            Tarih = DateTime.Today, BelgeTarihi = DateTime.Today, EvrakNoSeri = serial, NakliyeDepoNo = DepotNo, GirisDepoNo = 0, CikisDepoNo = 1,
            MobileUuid = Random.Shared.NextInt64(),
            Detaylar = lines.Select((l, i) => new
            {
                DorlariaGuid = Guid.NewGuid(), SiraNo = i, StokKodu = l.Stock, Miktar = l.Quantity, BirimPntr = 1,
                BirimFiyat = l.Amount / l.Quantity, Tutar = l.Amount, VergiPntr = 14
            })
        });
        return await Body(response);
    }

    private static async Task<JsonElement> Get(HttpClient client, string url) => await Body(await client.GetAsync(url));

    [Fact]
    public async Task Order_jobs_list_headers_and_lines_of_an_added_order_with_amounts_and_remaining_quantities()
    {
        SeedCompany(app, CompanyNo);
        var client = app.Client(1, "admin", "Admin");
        // First order: ORD-S1, 10 for 100, and ORD-S2, 5 for 50. The second order on the same
        // serial ORDA takes another number.
        var first = await AddOrder(client, "ORDA", "ORD-C1", ("ORD-S1", 10, 100), ("ORD-S2", 5, 50));
        await AddOrder(client, "ORDA", "ORD-C1", ("ORD-S1", 3, 30));
        int firstNo = first.GetProperty("EvrakSiraNo").GetInt32();

        var headers = (await Get(client, $"/v1/Order/GetOrderHeadersByCurrentCode?DepotNo={DepotNo}&CurrentCode=ORD-C1&Page=0&PageSize=10")).GetProperty("items");
        // Both orders of ORD-C1 appear as headers, and the first is then picked by its number.
        Assert.Equal(2, headers.GetArrayLength());
        var header = headers.EnumerateArray().Single(x => x.GetProperty("EvrakSira").GetInt32() == firstNo);
        Assert.Equal(2, header.GetProperty("SatirSayisi").GetInt32());
        // Miktar is 10 + 5 = 15. With nothing delivered, KalanMiktar is also 15.
        Assert.Equal(15, header.GetProperty("Miktar").GetDouble());
        Assert.Equal(15, header.GetProperty("KalanMiktar").GetDouble());
        // (100 + 50) × 1.18 = 177.
        Assert.Equal(177, header.GetProperty("Tutar").GetDouble()); // 150 and its 18% tax through fn_SiparisNetTutar

        var byStock = (await Get(client, $"/v1/Order/GetOrdersByStockCodeAndCurrentCode?DepotNo={DepotNo}&CurrentCode=ORD-C1&StockCode=ORD-S1&Page=0&PageSize=10")).GetProperty("items");
        // The ORD-S1 lines of both orders remain at 10 and 3 and are sorted before comparing.
        Assert.Equal(new[] { 3.0, 10.0 }, byStock.EnumerateArray().Select(x => x.GetProperty("KalanMiktar").GetDouble()).Order());

        // Serial, number and today's date select only the first order's two lines.
        var byDocument = (await Get(client, $"/v1/Order/GetOrdersByDocumentInfo?DepotNo={DepotNo}&CurrentCode=ORD-C1&DocumentSerial=ORDA&DocumentOrderNo={firstNo}&Date={DateTime.Today:yyyy-MM-dd}&Page=0&PageSize=10")).GetProperty("items");
        Assert.Equal(new[] { "ORD-S1", "ORD-S2" }, byDocument.EnumerateArray().Select(x => x.GetProperty("StokKodu").GetString()).Order());
    }

    [Fact]
    public async Task Order_lists_need_the_OrderList_claim_and_answer_an_unknown_customer_with_an_empty_page()
    {
        // A client with only the OrderList claim may list, and an unknown customer yields an empty
        // items array rather than an error.
        var unknown = (await Get(app.Client(2, "yonetici", "OrderList"), $"/v1/Order/GetOrderHeadersByCurrentCode?DepotNo={DepotNo}&CurrentCode=ORD-NONE&Page=0&PageSize=10"));
        Assert.Equal(0, unknown.GetProperty("items").GetArrayLength());
        // A client holding StockList instead is refused with 403.
        var refused = await app.Client(2, "yonetici", "StockList").GetAsync($"/v1/Order/GetOrderHeadersByCurrentCode?DepotNo={DepotNo}&CurrentCode=ORD-C1");
        Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
    }

    [Fact]
    public async Task CloseOrder_closes_a_delivered_line_and_refuses_an_open_or_unknown_one()
    {
        SeedCompany(app, CompanyNo);
        var client = app.Client(1, "admin", "Admin");
        await AddOrder(client, "ORDB", "ORD-C2", ("ORD-S1", 4, 40), ("ORD-S2", 2, 20));
        var lines = (await Get(client, $"/v1/Order/GetOrdersByStockCodeAndCurrentCode?DepotNo={DepotNo}&CurrentCode=ORD-C2&StockCode=ORD-S1&Page=0&PageSize=10")).GetProperty("items");
        // ORD-C2 has a single ORD-S1 line, so the first item is that line.
        string id = lines[0].GetProperty("DorlariaGuid").GetString();

        // A line with nothing delivered cannot be closed, and neither can a Guid that no order row
        // has.
        var open = await client.PostAsync($"/v1/Order/CloseOrder?dorlariaId={id}", null);
        Assert.Equal(HttpStatusCode.BadRequest, open.StatusCode);
        var unknown = await client.PostAsync($"/v1/Order/CloseOrder?dorlariaId={Guid.NewGuid()}", null);
        Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);

        // Setting sip_teslim_miktar to sip_miktar marks the line as delivered. The close then
        // succeeds and sets sip_kapat_fl.
        app.Sql($"UPDATE SIPARISLER SET sip_teslim_miktar = sip_miktar WHERE sip_Guid = '{id}'");
        var closed = await client.PostAsync($"/v1/Order/CloseOrder?dorlariaId={id}", null);
        Assert.Equal("Sipariş kapatıldı.", await closed.Content.ReadAsStringAsync());
        Assert.Equal(true, app.Scalar($"SELECT sip_kapat_fl FROM SIPARISLER WHERE sip_Guid = '{id}'"));
    }
}
