/*
 * Runs the shipping flow between depots over HTTP against company 32 and four depots that Seed
 * adds once. The first test turns on AppOptions.DepolarArasiSevkiyatKontrol, which holds a type 17
 * transfer in the virtual table instead of STOK_HAREKETLERI. It then sends the transfer, confirms
 * one line, and checks that resending and an empty id list are refused. The second test writes a
 * type 36 document directly, lists it by sending and receiving depot, and confirms one line once.
 * It also expects a refusal when GirisDepoNo is not a NakliyeDepo.
 */
using System.Net;
using System.Net.Http.Json;
using Business;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using static Aldara.Tests.AppFixture;

namespace Aldara.Tests;

/// <summary>Inter-depot jobs: transfers held in the app's virtual table, shipping receipts listed and confirmed.</summary>
[Collection("app")]
public sealed class InterDepotTests(AppFixture app)
{
    /// <summary>
    /// Seed gives each depot its own depot type.
    /// </summary>
    private const int CompanyNo = 32, OutDepot = 65, InDepot = 66, TransitDepot = 67, TargetDepot = 68;

    /// <summary>
    /// Seed is called at the start of each test. Depots and stocks are added together, so the check
    /// on OutDepot alone tells whether both were already seeded, while SeedCompany checks the
    /// company itself.
    /// </summary>
    private void Seed()
    {
        OrderTests.SeedCompany(app, CompanyNo);
        using var db = app.Factory.Services.GetRequiredService<IDbContextFactory<DorlariaDbContext>>().CreateDbContext();
        if (db.Depots.Any(x => x.dep_no == OutDepot)) return;
        // OutDepot is MerkezDepo, TransitDepot is NakliyeDepo, and InDepot and TargetDepot are
        // MagazaDepo. The refused case in the second test sends InDepot where a NakliyeDepo is
        // needed.
        foreach (var (no, type) in new[] { (OutDepot, DepoTipi.MerkezDepo), (InDepot, DepoTipi.MagazaDepo), (TransitDepot, DepoTipi.NakliyeDepo), (TargetDepot, DepoTipi.MagazaDepo) })
            db.Depots.Add(new Depot_V16 { dep_Guid = Guid.NewGuid(), dep_no = no, dep_adi = "DEPO " + no, dep_tipi = type, dep_KilitTarihi = new DateTime(1899, 12, 30) });
        db.SaveChanges();
        foreach (var (code, cost) in new[] { ("IDS-S1", 25), ("IDS-S2", 4) })
        {
            app.Insert("STOKLAR", new() { ["sto_kod"] = code, ["sto_isim"] = "URUN " + code });
            // IDS-S1 gets sas_brut_fiyat 25 and IDS-S2 gets 4, the costs the first test expects on
            // lines sent with price 0.
            app.Sql($"INSERT INTO SATINALMA_SARTLARI (sas_Guid, sas_evrtipi, sas_stok_kod, sas_basla_tarih, sas_bitis_tarih, sas_depo_no, sas_brut_fiyat) " +
                    $"VALUES ('{Guid.NewGuid()}', 0, '{code}', '2024-01-01', '2024-01-01', 0, {cost})");
        }
    }

    /// <summary>
    /// inDepot goes to GirisDepoNo, shippingDepot to NakliyeDepoNo, and OutDepot is always
    /// CikisDepoNo. Tutar is sent as unit price × quantity.
    /// </summary>
    private Task<HttpResponseMessage> AddDocument(HttpClient client, int typeId, string serial, int inDepot, int shippingDepot, params (string Stock, double Quantity, double UnitPrice)[] lines) =>
        client.PostAsJsonAsync("/v1/Document/AddDocument", new
        {
            DorlariaGuid = Guid.NewGuid(), EvrakTipId = typeId, KullaniciAdi = "admin", FirmaNo = CompanyNo, SubeNo = 0, CariKodu = "",
            Tarih = DateTime.Today, BelgeTarihi = DateTime.Today, EvrakNoSeri = serial, GirisDepoNo = inDepot, CikisDepoNo = OutDepot,
            NakliyeDepoNo = shippingDepot, SevkTarihi = DateTime.Today, BelgeNo = "", SrmMerkeziKodu = "", ProjeKodu = "", MobileUuid = Random.Shared.NextInt64(),
            Detaylar = lines.Select((l, i) => new
            {
                DorlariaGuid = Guid.NewGuid(), SiraNo = i, StokKodu = l.Stock, Miktar = l.Quantity, BirimPntr = 1,
                BirimFiyat = l.UnitPrice, Tutar = l.UnitPrice * l.Quantity, IsEmriKodu = "", SrmMerkeziKodu = ""
            })
        });

    [Fact]
    public async Task A_transfer_with_the_inter_depot_control_waits_in_the_virtual_table_until_it_is_sent_then_confirmed()
    {
        Seed();
        var client = app.Client(1, "admin", "Admin");
        // AppOptions is static, so the flag is reset in finally even when the call throws, which
        // leaves it off for every other test.
        AppOptions.DepolarArasiSevkiyatKontrol = true;
        try
        {
            await Body(await AddDocument(client, 17, "IDT", TransitDepot, InDepot, ("IDS-S1", 2, 0), ("IDS-S2", 5, 0)));
        }
        finally
        {
            AppOptions.DepolarArasiSevkiyatKontrol = false;
        }
        // With the control on, nothing for IDT reaches STOK_HAREKETLERI yet.
        Assert.Equal(0, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'IDT'")));

        // The held transfer is listed under TransitDepot, the depot sent as GirisDepoNo, as a
        // single header holding its lines.
        var headers = await Body(await client.GetAsync($"/v1/Document/GetInterDepotShippingReceiptVirtualTable?DepotNo={TransitDepot}"));
        var details = headers.EnumerateArray().Single().GetProperty("Detaylar").EnumerateArray().ToList();
        // The lines were sent at price 0, so Tutar is 25 × 2 = 50 and 4 × 5 = 20 from the
        // SATINALMA_SARTLARI rows. They are sorted before comparing, so line order does not
        // matter.
        Assert.Equal(new[] { 20.0, 50.0 }, details.Select(x => x.GetProperty("Tutar").GetDouble()).Order()); // last entry cost x quantity
        // Each line records OutDepot, the CikisDepoNo, as SenderDepotNo.
        Assert.All(details, x => Assert.Equal(OutDepot, x.GetProperty("SenderDepotNo").GetInt32()));

        // The line Guids are passed as repeated id query parameters.
        string ids = string.Join("&", details.Select(x => "id=" + x.GetProperty("DorlariaGuid").GetString()));
        var sent = await Body(await client.PostAsync("/v1/Document/SenderInterDepotShippingReceipt?" + ids, null));
        Assert.Equal(1, sent.GetProperty("EvrakSiraNo").GetInt32());
        // Sending writes both lines as type 17, number 1, with sth_nakliyedeposu equal to the
        // NakliyeDepoNo and sth_nakliyedurumu 0.
        Assert.Equal(2, Convert.ToInt32(app.Scalar($"SELECT COUNT(*) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'IDT' AND sth_evrakno_sira = 1 AND sth_evraktip = 17 AND sth_nakliyedeposu = {InDepot} AND sth_nakliyedurumu = 0")));
        // After sending, the virtual table holds nothing for TransitDepot.
        Assert.Empty((await Body(await client.GetAsync($"/v1/Document/GetInterDepotShippingReceiptVirtualTable?DepotNo={TransitDepot}"))).EnumerateArray());
        string first = details[0].GetProperty("DorlariaGuid").GetString();
        // The stock row keeps the line's DorlariaGuid as sth_Guid. Confirming sets its
        // sth_nakliyedurumu to 1 and its sth_giris_depo_no to InDepot, the NakliyeDepoNo value.
        await Body(await client.GetAsync($"/v1/Document/ConfirmationInterDepotShippingReceipt?id={first}&userName=admin"));
        Assert.Equal(InDepot, Convert.ToInt32(app.Scalar($"SELECT sth_giris_depo_no FROM STOK_HAREKETLERI WHERE sth_Guid = '{first}' AND sth_nakliyedurumu = 1")));

        // Sending the same ids again fails and adds no rows, so the IDT count stays at 2.
        Assert.False((await client.PostAsync("/v1/Document/SenderInterDepotShippingReceipt?" + ids, null)).IsSuccessStatusCode);
        Assert.Equal(2, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'IDT'")));
        // With no ids at all the answer is 400 with its own message.
        var empty = await client.PostAsync("/v1/Document/SenderInterDepotShippingReceipt", null);
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
        Assert.Contains("Gönderilecek kayıt ID listesi boş olamaz.", await empty.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task A_shipping_receipt_is_listed_by_its_depots_and_confirmed_once()
    {
        Seed();
        var client = app.Client(1, "admin", "Admin");
        // Type 36 is written at once with prices 25 and 5, GirisDepoNo TransitDepot and
        // NakliyeDepoNo TargetDepot.
        await Body(await AddDocument(client, 36, "IDN", TransitDepot, TargetDepot, ("IDS-S1", 2, 25), ("IDS-S2", 4, 5)));

        var byOut = (await Body(await client.GetAsync($"/v1/Document/GetInterDepotShippingReceiptsByOutDepotNo?DepotNo={OutDepot}&Page=0&PageSize=10"))).GetProperty("items");
        // Single fails the test unless exactly one IDS-S1 line of serial IDN is listed.
        var line = byOut.EnumerateArray().Single(x => x.GetProperty("StokKodu").GetString() == "IDS-S1" && x.GetProperty("EvrakNoSeri").GetString() == "IDN");
        Assert.Equal(25, line.GetProperty("BirimFiyat").GetDouble());
        // Tutar 50 is 2 × 25, as sent. Unlike type 17 with the control on, the sent prices are
        // kept.
        Assert.Equal(50, line.GetProperty("Tutar").GetDouble());
        var byIn = (await Body(await client.GetAsync($"/v1/Document/GetInterDepotShippingReceiptsByInDepotNo?DepotNo={TargetDepot}&Page=0&PageSize=10"))).GetProperty("items");
        // Listing by TargetDepot, the NakliyeDepoNo, returns both lines of the document.
        Assert.Equal(2, byIn.GetArrayLength());

        string id = line.GetProperty("DorlariaGuid").GetString();
        await Body(await client.GetAsync($"/v1/Document/ConfirmationInterDepotShippingReceipt?id={id}&userName=admin"));
        // As in the first test, confirming moves the line's sth_giris_depo_no to the NakliyeDepoNo
        // value.
        Assert.Equal(TargetDepot, Convert.ToInt32(app.Scalar($"SELECT sth_giris_depo_no FROM STOK_HAREKETLERI WHERE sth_Guid = '{id}' AND sth_nakliyedurumu = 1")));

        // A second confirmation of the same line is refused.
        var again = await client.GetAsync($"/v1/Document/ConfirmationInterDepotShippingReceipt?id={id}&userName=admin");
        Assert.Equal(HttpStatusCode.BadRequest, again.StatusCode);
        // GirisDepoNo is InDepot, a MagazaDepo, so the answer names the depot type rule.
        var wrongDepot = await AddDocument(client, 36, "IDN", InDepot, TargetDepot, ("IDS-S1", 1, 25));
        Assert.Contains("Nakliye depo tipi", await wrongDepot.Content.ReadAsStringAsync());
    }
}
