/*
 * Posts collection and payment receipts to PaymentController for company and branch 613. It checks
 * the rows written to CARI_HESAP_HAREKETLERI and ODEME_EMIRLERI. The constructor seeds the shared
 * rows once per process, under a lock, behind a static flag. These include movements numbered 5 on
 * PAYT and 8 on PAYO, so the next receipt on those serials must take 6 and 9. Line and Header
 * build the request bodies. Post sends them as an admin client and returns the status and text
 * without asserting, so each test checks success or refusal itself.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Aldara.Tests;

/// <summary>Collection and payment receipts (PaymentController) on ERP data of company/branch 613.</summary>
[Collection("app")]
public sealed class PaymentTests
{
    private readonly AppFixture _app;
    /// <summary>
    /// The current year as four digits, as it appears in the generated MK- and FC- references
    /// checked below.
    /// </summary>
    private static readonly string Year = DateTime.Now.ToString("yyyy");
    private static bool _seeded;

    public PaymentTests(AppFixture app)
    {
        _app = app;
        // xUnit builds a new instance for each test, so the static flag checked under the lock
        // keeps the seed rows from being inserted twice.
        lock (typeof(PaymentTests))
        {
            if (_seeded) return;
            app.Insert("FIRMALAR", new() { ["fir_sirano"] = 613, ["fir_unvan"] = "PAY FIRMA", ["fir_unvan2"] = "AS", ["fir_FVergiDaire"] = "PV1" });
            app.Insert("SUBELER", new() { ["Sube_bag_firma"] = 613, ["Sube_no"] = 613, ["Sube_adi"] = "PAY SUBE" });
            app.Insert("VERGI_DAIRELERI", new() { ["Vgd_orj_kod"] = "PV1", ["Vgd_adi"] = "PAY VD" });
            // cari_vergidairekodu PV1 points at the VERGI_DAIRELERI row, whose name the first test
            // expects in sck_vdaire_no.
            app.Insert("CARI_HESAPLAR", new() { ["cari_kod"] = "PAY-C1", ["cari_unvan1"] = "PAY CARI", ["cari_unvan2"] = "LTD", ["cari_vergidairekodu"] = "PV1", ["cari_VergiKimlikNo"] = "1234567890" });
            app.Insert("BANKALAR", new() { ["ban_kod"] = "PAY-B1", ["ban_ismi"] = "PAY BANKA", ["ban_sube"] = "MERKEZ", ["ban_TCMB_Kodu"] = "0062" });
            app.Insert("CARI_HESAP_HAREKETLERI", new() { ["cha_evrak_tip"] = 1, ["cha_evrakno_seri"] = "PAYT", ["cha_evrakno_sira"] = 5, ["cha_kod"] = "PAY-C1" });
            app.Insert("CARI_HESAP_HAREKETLERI", new() { ["cha_evrak_tip"] = 64, ["cha_evrakno_seri"] = "PAYO", ["cha_evrakno_sira"] = 8, ["cha_kod"] = "PAY-C1" });
            _seeded = true;
        }
    }

    /// <summary>
    /// The first argument goes to Cinsi, and Vade is always 30 days ahead. ReferansNo is null
    /// unless given, which the refusal test uses for a Cinsi 1 line.
    /// </summary>
    private static object Line(int type, double amount, string code = "", string refNo = null) =>
        new { Cinsi = type, Vade = DateTime.Today.AddDays(30), KasaHizmetKodu = code, Meblag = amount, Aciklama = "test", ReferansNo = refNo };

    private static object Header(string serial, string current, params object[] lines) =>
        new { FirmaNo = 613, SubeNo = 613, KullaniciAdi = "admin", Tarih = DateTime.Today, BelgeTarihi = DateTime.Today, BelgeNo = "B1", CariKodu = current, EvrakSeri = serial, Detaylar = lines };

    private async Task<(HttpStatusCode, string)> Post(string job, object header)
    {
        var response = await _app.Client(1, "admin", "Admin").PostAsJsonAsync($"/v1/Payment/{job}", header);
        return (response.StatusCode, await response.Content.ReadAsStringAsync());
    }

    private long Count(string sql) => Convert.ToInt64(_app.Scalar(sql));

    [Fact]
    public async Task AddCollectionReceipt_writes_movements_and_payment_orders_numbered_after_the_serial()
    {
        // Four lines on PAYT: Cinsi 0 and 1 on K1, and two Cinsi 19 lines on PAY-B1. The Cinsi 1
        // line carries the reference PAY-MC-COLL.
        var (status, body) = await Post("AddCollectionReceipt", Header("PAYT", "PAY-C1",
            Line(0, 100, "K1"), Line(1, 200, "K1", "PAY-MC-COLL"), Line(19, 50, "PAY-B1"), Line(19, 60, "PAY-B1")));

        Assert.True(status == HttpStatusCode.OK, body);
        var answer = JsonDocument.Parse(body).RootElement;
        Assert.Equal("PAYT", answer.GetProperty("EvrakSeriNo").GetString());
        // The seeded PAYT row is number 5, so the receipt takes 6, and all four movements carry it
        // with cha_tip 1.
        Assert.Equal(6, answer.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(4, Count("SELECT COUNT(*) FROM CARI_HESAP_HAREKETLERI WHERE cha_evrak_tip = 1 AND cha_evrakno_seri = 'PAYT' AND cha_evrakno_sira = 6 AND cha_tip = 1"));
        // sck_vdaire_no joins the VERGI_DAIRELERI name for the account's cari_vergidairekodu, a
        // space, and cari_VergiKimlikNo: "PAY VD" + " " + "1234567890".
        Assert.Equal("PAY VD 1234567890", _app.Scalar("SELECT sck_vdaire_no FROM ODEME_EMIRLERI WHERE sck_refno = 'PAY-MC-COLL'"));
        // The two Cinsi 19 lines get sck_tip 6 and generated references of the form MK-613-613-,
        // the year, and a counter starting at 00000001.
        Assert.Equal(2, Count($"SELECT COUNT(*) FROM ODEME_EMIRLERI WHERE sck_tip = 6 AND sck_ilk_evrak_seri = 'PAYT' AND sck_refno IN ('MK-613-613-{Year}-00000001', 'MK-613-613-{Year}-00000002')"));
    }

    [Fact]
    public async Task AddPaymentReceipt_writes_movements_gives_own_cheques_and_pays_with_a_customer_cheque()
    {
        // The existing row PAY-MC-OLD, sck_tip 0 and 70, is what the Cinsi 1 line pays with.
        _app.Insert("ODEME_EMIRLERI", new() { ["sck_tip"] = 0, ["sck_refno"] = "PAY-MC-OLD", ["sck_tutar"] = 70 });

        // Cinsi 3 on PAY-B1 yields an ODEME_EMIRLERI row with sck_tip 2 and the reference
        // FC-613-613-, the year and 00000001.
        var (status, body) = await Post("AddPaymentReceipt", Header("PAYO", "PAY-C1",
            Line(0, 100, "K1"), Line(3, 300, "PAY-B1"), Line(1, 70, "K1", "PAY-MC-OLD")));

        Assert.True(status == HttpStatusCode.OK, body);
        var answer = JsonDocument.Parse(body).RootElement;
        Assert.Equal("PAYO", answer.GetProperty("EvrakSeriNo").GetString());
        // PAYO's seeded number 8 makes this receipt 9. Its three movements have cha_tip 0, where
        // the collection receipt's have 1.
        Assert.Equal(9, answer.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(3, Count("SELECT COUNT(*) FROM CARI_HESAP_HAREKETLERI WHERE cha_evrak_tip = 64 AND cha_evrakno_seri = 'PAYO' AND cha_evrakno_sira = 9 AND cha_tip = 0"));
        // sck_banka_adres1 is filled from ban_ismi of PAY-B1.
        Assert.Equal("PAY BANKA", _app.Scalar($"SELECT sck_banka_adres1 FROM ODEME_EMIRLERI WHERE sck_tip = 2 AND sck_refno = 'FC-613-613-{Year}-00000001' AND sck_nerede_cari_kodu = 'PAY-C1'"));
        // Afterwards a PAY-MC-OLD row must have sck_sonpoz 10 and PAY-C1 in sck_nerede_cari_kodu.
        Assert.Equal("PAY-C1", _app.Scalar("SELECT sck_nerede_cari_kodu FROM ODEME_EMIRLERI WHERE sck_refno = 'PAY-MC-OLD' AND sck_sonpoz = 10"));
    }

    [Fact]
    public async Task Each_receipt_of_a_serial_takes_the_next_number()
    {
        // PAYN has no seeded row, so the first receipt is 1 and the second is 2.
        var (_, first) = await Post("AddCollectionReceipt", Header("PAYN", "PAY-C1", Line(0, 10, "K1")));
        var (status, second) = await Post("AddCollectionReceipt", Header("PAYN", "PAY-C1", Line(0, 20, "K1")));

        Assert.True(status == HttpStatusCode.OK, second);
        Assert.Equal(1, JsonDocument.Parse(first).RootElement.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(2, JsonDocument.Parse(second).RootElement.GetProperty("EvrakSiraNo").GetInt32());
    }

    [Fact]
    public async Task A_receipt_with_a_harmless_mistake_answers_the_rule_and_writes_nothing()
    {
        // PAY-MC-DUP exists beforehand, so the third case collides with it.
        _app.Insert("ODEME_EMIRLERI", new() { ["sck_tip"] = 0, ["sck_refno"] = "PAY-MC-DUP", ["sck_tutar"] = 10 });
        // Each case puts one mistake next to a valid Cinsi 0 line: an unknown account, Cinsi 1
        // without ReferansNo, Cinsi 2 reusing an existing reference, and Cinsi 7 on a payment
        // receipt.
        var cases = new (string Job, object Header, string Message)[]
        {
            ("AddCollectionReceipt", Header("PAYE", "PAY-NONE", Line(0, 10, "K1")), "Cari hesap bulunamadı."),
            ("AddCollectionReceipt", Header("PAYE", "PAY-C1", Line(0, 10, "K1"), Line(1, 10, "K1")), "Müşteri çeki referans numarası girilmesi zorunludur."),
            ("AddCollectionReceipt", Header("PAYE", "PAY-C1", Line(0, 10, "K1"), Line(2, 10, "K1", "PAY-MC-DUP")), "Ödeme emri, çek, senet kodu zaten mevcut."),
            ("AddPaymentReceipt", Header("PAYE", "PAY-C1", Line(0, 10, "K1"), Line(7, 10, "K1")), "Geçersiz değer"),
        };

        foreach (var (job, header, message) in cases)
        {
            var (status, body) = await Post(job, header);
            Assert.True(status == HttpStatusCode.BadRequest, body);
            Assert.Contains(message, body);
        }
        // Every case used PAYE, so a count of zero shows that no case wrote even its valid first
        // line.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'PAYE'"));
    }
}
