/*
 * Exercises the document endpoints over HTTP as an admin client: document type maintenance, and
 * AddDocument for invoices, stock movements, an account voucher, depot and customer orders and
 * label slips. The constructor seeds the company, branch, account, two tax rates and one rate row
 * that the documents refer to, each behind IF NOT EXISTS. Line and Document build anonymous
 * request bodies. Add posts one and demands 200, Error demands 400 and returns the text, and
 * Number reads one database value so a test can check what was written. Each test in this class
 * uses its own serial, so its queries only see its own rows.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Aldara.Tests;

/// <summary>DocumentController: document types and AddDocument for each table type (serial "DT*", company/branch 73, tax pointers 17/18).</summary>
[Collection("app")]
public sealed class DocumentTests
{
    /// <summary>
    /// Every document and the seeded STANDIN_DOVIZ_KURLARI row share this date, which is how the
    /// invoice test can expect 32 from that row.
    /// </summary>
    private const string Date = "2024-03-15";
    private readonly AppFixture app;
    private readonly HttpClient client;

    public DocumentTests(AppFixture app)
    {
        this.app = app;
        client = app.Client(1, "admin", "Admin");
        // xUnit creates a new instance for each test, so this constructor runs before every test.
        // The IF NOT EXISTS guards keep the seeded rows single.
        app.Sql("IF NOT EXISTS (SELECT 1 FROM FIRMALAR WHERE fir_sirano = 73) INSERT INTO FIRMALAR (fir_Guid, fir_sirano, fir_unvan, fir_efatura_baslangic, fir_earsiv_baslangic, fir_baslangic_tarihi, fir_isletmetipi, fir_lastup_date) VALUES (NEWID(), 73, 'DT FIRMA', '1899-12-30', '1899-12-30', '2024-01-01', 0, '2024-01-01')");
        app.Sql("IF NOT EXISTS (SELECT 1 FROM SUBELER WHERE Sube_no = 73) INSERT INTO SUBELER (Sube_Guid, Sube_bag_firma, Sube_no, Sube_adi, Sube_lastup_date) VALUES (NEWID(), 73, 73, 'DT SUBE', '2024-01-01')");
        app.Sql("IF NOT EXISTS (SELECT 1 FROM CARI_HESAPLAR WHERE cari_kod = 'DT-CARI') INSERT INTO CARI_HESAPLAR (cari_Guid, cari_kod, cari_unvan1, cari_efatura_fl, cari_fatura_adres_no) VALUES (NEWID(), 'DT-CARI', 'DT CARI', 0, 1)");
        // Pointers 17 and 18 get 20 and 10, the percentages used in the worked totals of the
        // invoice and tax-inclusive price tests.
        app.Sql("IF NOT EXISTS (SELECT 1 FROM STANDIN_VERGI_ORANLARI WHERE vergi_pntr = 17) INSERT INTO STANDIN_VERGI_ORANLARI VALUES (17, 20)");
        app.Sql("IF NOT EXISTS (SELECT 1 FROM STANDIN_VERGI_ORANLARI WHERE vergi_pntr = 18) INSERT INTO STANDIN_VERGI_ORANLARI VALUES (18, 10)");
        // The invoice test expects the first of the four values, 32, in cha_altd_kur.
        app.Sql($"IF NOT EXISTS (SELECT 1 FROM STANDIN_DOVIZ_KURLARI WHERE kur_doviz_no = 1 AND kur_tarih = '{Date}') INSERT INTO STANDIN_DOVIZ_KURLARI VALUES ('{Date}', 1, 32, 32.5, 31.9, 32.6)");
    }

    /// <summary>
    /// Builds one detail line. When no discounts are given it sends six zeros, so every line
    /// carries a full Iskontolar array.
    /// </summary>
    private static object Line(double quantity, double price, byte taxPntr = 17, params double[] discounts) => new
    {
        DorlariaGuid = Guid.NewGuid(), StokKodu = "DT-STOK", Barkod = "DT-BARKOD", Miktar = quantity, BirimPntr = 1, BirimFiyat = price,
        VergiPntr = taxPntr, Iskontolar = discounts.Length == 0 ? new double[6] : discounts
    };

    /// <summary>
    /// Builds a request with company and branch 73, account DT-CARI, GirisDepoNo 1 and CikisDepoNo
    /// 2. The caller picks the type, serial and Guid, and the resend tests pass an earlier Guid
    /// again to repeat a document.
    /// </summary>
    private static object Document(int type, string serial, Guid guid, params object[] lines) => new
    {
        DorlariaGuid = guid, EvrakTipId = type, KullaniciAdi = "admin", FirmaNo = 73, SubeNo = 73, CariKodu = "DT-CARI",
        Tarih = Date, BelgeTarihi = Date, SevkTarihi = Date, EvrakNoSeri = serial, GirisDepoNo = 1, CikisDepoNo = 2, Detaylar = lines
    };

    private async Task<JsonElement> Add(object document)
    {
        var response = await client.PostAsJsonAsync("/v1/Document/AddDocument", document);
        string body = await response.Content.ReadAsStringAsync();
        // Passing the body as the message shows the server's error text when the status is not
        // 200.
        Assert.True(response.StatusCode == HttpStatusCode.OK, body);
        return JsonDocument.Parse(body).RootElement;
    }

    private async Task<string> Error(string url, object body)
    {
        var response = await client.PostAsJsonAsync(url, body);
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        return await response.Content.ReadAsStringAsync();
    }

    private double Number(string sql) => Convert.ToDouble(app.Scalar(sql));

    /// <summary>
    /// The 255 defaults fill the header fields a type does not use. The padded " DT " values are
    /// sent so that the first test can expect "DT" back without the spaces.
    /// </summary>
    private static object DocumentType(int id, string name, byte tableType, byte headerDocumentType = 255, byte headerType = 255, byte headerKind = 255) => new
    {
        TipID = id, Aciklama = name, KisaIsim = " DT ", EvrakSeri = " DT ", TabloTipi = tableType, BaslikEvrakTipi = headerDocumentType,
        BaslikHareketTipi = headerType, BaslikCinsi = headerKind, AcikKapali = true, DetayEvrakTipi = 255, DetayHareketTipi = 255, DetayCinsi = 255, TicaretTuru = "0"
    };

    /// <summary>Adds a document type unless an earlier test already did.</summary>
    private async Task EnsureType(object type)
    {
        // Any answer other than 200 must be the duplicate message. A type that already exists is
        // then accepted, while any other failure still fails the test.
        var response = await client.PostAsJsonAsync("/v1/Document/AddDocumentType", type);
        if (response.StatusCode != HttpStatusCode.OK)
            Assert.Contains("zaten mevcut", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Document_type_jobs_add_read_list_and_update()
    {
        // Header fields 63, 0 and 6 with table type 2 are the same shape EnsureType uses for type
        // 46.
        var added = await client.PostAsJsonAsync("/v1/Document/AddDocumentType", DocumentType(45, "DT Cari Dekont", 2, 63, 0, 6));
        Assert.Equal(HttpStatusCode.OK, added.StatusCode);
        // The second add of id 45 has different header fields and is still refused, so the check
        // does not depend on those fields.
        Assert.Contains("Döküman tip no zaten mevcut.", await Error("/v1/Document/AddDocumentType", DocumentType(45, "DT Cari Dekont", 2)));

        // GetRawText is searched as text, so the quoted "DT" can only match the trimmed short name
        // or serial.
        var type = JsonDocument.Parse(await client.GetStringAsync("/v1/Document/GetDocumentType?id=45")).RootElement.GetRawText();
        Assert.Contains("DT Cari Dekont", type);
        Assert.Contains("\"DT\"", type);

        // Same id 45 with a new name. Id 99 was never added, so the next update must be refused.
        var updated = await client.PostAsJsonAsync("/v1/Document/UpdateDocumentType", DocumentType(45, " DT Cari Fiş ", 2, 63, 0, 6));
        Assert.Equal(HttpStatusCode.OK, updated.StatusCode);
        Assert.Contains("DT Cari Fiş", await client.GetStringAsync("/v1/Document/GetDocumentType?id=45"));
        Assert.Contains("Evrak tipi bulunamadı.", await Error("/v1/Document/UpdateDocumentType", DocumentType(99, "DT Yok", 2)));

        // Page 0 of size 100 must hold the existing type Açık Toptan Satış Faturası next to the
        // one just updated.
        string page = await client.GetStringAsync("/v1/Document/GetDocumentTypes?Page=0&PageSize=100");
        Assert.Contains("Açık Toptan Satış Faturası", page);
        Assert.Contains("DT Cari Fiş", page);
        // With lastUpdate 2024-01-01 the just-changed type stays in the list and Açık Toptan Satış
        // Faturası must be left out.
        string changed = await client.GetStringAsync("/v1/Document/GetDocumentTypesByLastUpdate?Page=0&PageSize=100&lastUpdate=2024-01-01");
        Assert.Contains("DT Cari Fiş", changed);
        Assert.DoesNotContain("Açık Toptan Satış Faturası", changed);
    }

    [Fact]
    public async Task An_invoice_writes_its_current_account_and_stock_rows_with_calculated_totals()
    {
        var result = await Add(Document(5, "DTF", Guid.NewGuid(), Line(2, 50, 17, 10, 5, 0, 0, 0, 0), Line(3, 10, 18)));
        // A serial with no earlier rows starts at number 1.
        Assert.Equal(1, result.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(2, result.GetProperty("DetayKayitSayisi").GetInt32());

        // Line 1: 100, discounts 10 then 5% of 90 = 4.5, tax 20% of 85.5 = 17.1; line 2: 30, tax 10% = 3.
        Assert.Equal(135.6, Number("SELECT cha_meblag FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF'"), 6);
        // cha_aratoplam is the gross 100 + 30 = 130, and cha_meblag above is 130 − 10 − 4.5 + 17.1
        // + 3 = 135.6.
        Assert.Equal(130, Number("SELECT cha_aratoplam FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF'"), 6);
        Assert.Equal(10, Number("SELECT cha_ft_iskonto1 FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF'"), 6);
        Assert.Equal(4.5, Number("SELECT cha_ft_iskonto2 FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF'"), 6);
        Assert.Equal(17.1, Number("SELECT cha_vergi17 FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF'"), 6);
        Assert.Equal(3, Number("SELECT cha_vergi18 FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF'"), 6);
        // 32 comes from the rate row seeded for Date.
        Assert.Equal(32, Number("SELECT cha_altd_kur FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF'"), 6);
        Assert.Equal(17.1, Number("SELECT sth_vergi FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTF' AND sth_miktar = 2"), 6);
        Assert.Equal(1, Number("SELECT COUNT(*) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTF' AND sth_fat_uid = (SELECT cha_Guid FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTF') AND sth_miktar = 3"));
    }

    [Fact]
    public async Task Prices_with_tax_are_brought_to_untaxed_amounts_and_document_rates_fill_the_line_slots_left_at_zero()
    {
        var line1 = Line(2, 60, 17);
        var line2 = Line(1, 22, 18, 0, 5, 0, 0, 0, 0);
        // Document has no Iskontolar or Masraflar fields, so the document-level arrays are spliced
        // into the JSON text just ahead of Detaylar.
        string body = JsonSerializer.Serialize(Document(3, "DTP", Guid.NewGuid(), line1, line2))
            .Replace("\"Detaylar\"", "\"Iskontolar\":[10,0,0,0,0,0],\"Masraflar\":[5,0,0,0],\"Detaylar\"");
        var response = await client.PostAsync("/v1/Document/AddDocument", new StringContent(body, System.Text.Encoding.UTF8, "application/json"));
        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());

        // Line 1: 120 with 20% tax is 100, document discount 10% = 10, expense 5% of 90 = 4.5, tax 20% of 94.5 = 18.9.
        // Line 2: 22 with 10% tax is 20, discount 10% = 2 then its own 5% of 18 = 0.9, expense 5% of 17.1 = 0.86 (0.855), tax 10% of 17.96 = 1.8 (1.796).
        Assert.Equal(100, Number("SELECT sth_tutar FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTP' AND sth_miktar = 2"), 6);
        // Tax is taken after the document discount and expense: 20% of 94.5.
        Assert.Equal(18.9, Number("SELECT sth_vergi FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTP' AND sth_miktar = 2"), 6);
        Assert.Equal(0.9, Number("SELECT sth_iskonto2 FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTP' AND sth_miktar = 1"), 6);
        // The stored expense is the rounded 0.86 rather than 0.855.
        Assert.Equal(0.86, Number("SELECT sth_masraf1 FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTP' AND sth_miktar = 1"), 6);
        Assert.Equal(1.8, Number("SELECT sth_vergi FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTP' AND sth_miktar = 1"), 6);
        // The gross is 100 + 20 = 120. Discounts are 10 + 2 + 0.9 = 12.9, expenses 4.5 + 0.86 =
        // 5.36 and taxes 18.9 + 1.8 = 20.7, so the total is built from the rounded line values.
        Assert.Equal(120 - 12.9 + 5.36 + 20.7, Number("SELECT cha_meblag FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTP'"), 6);
    }

    [Fact]
    public async Task A_half_cent_is_rounded_away_from_zero()
    {
        // 5.015 and 2 × 0.5025 = 1.005 are both exactly half a cent. Rounding to even would give
        // 5.02 and 1.00, so only rounding away from zero yields 1.01 for the second line.
        await Add(Document(9, "DTR", Guid.NewGuid(), Line(1, 5.015, 0), Line(2, 0.5025, 0)));
        // The count reaches 2 only if both lines were rounded up.
        Assert.Equal(2, Number("SELECT COUNT(*) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTR' AND sth_tutar IN (5.02, 1.01)"));
    }

    [Fact]
    public async Task A_stock_movement_is_numbered_after_the_previous_one_and_a_resent_document_is_not_saved_twice()
    {
        // The Guid is kept so the first document can be sent again later.
        var guid = Guid.NewGuid();
        var first = await Add(Document(9, "DTS", guid, Line(1, 5), Line(4, 2.5)));
        // A second document on DTS with a new Guid must take number 2.
        var second = await Add(Document(9, "DTS", Guid.NewGuid(), Line(2, 5)));
        Assert.Equal(1, first.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(2, second.GetProperty("EvrakSiraNo").GetInt32());
        // Document 2 has one line, 2 × 5 = 10.
        Assert.Equal(10, Number("SELECT SUM(sth_tutar) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTS' AND sth_evrakno_sira = 2"), 6);

        // This uses the first document's Guid. The answer repeats number 1 with Durum false, and
        // no new rows are written, so DTS still holds 2 + 1 = 3 stock rows.
        var again = await Add(Document(9, "DTS", guid, Line(1, 5), Line(4, 2.5)));
        Assert.Equal(1, again.GetProperty("EvrakSiraNo").GetInt32());
        Assert.False(again.GetProperty("Durum").GetBoolean());
        Assert.Equal(3, Number("SELECT COUNT(*) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTS'"));
    }

    [Fact]
    public async Task A_current_account_movement_keeps_the_totals_it_was_sent_with()
    {
        // Type 46 is added only if it is missing, so this test does not depend on running after or
        // before another test.
        await EnsureType(DocumentType(46, "DT Cari Hareket", 2, 63, 0, 6));
        // The voucher has no Detaylar. Tutar and AraToplam are sent directly, and cha_meblag must
        // keep 250 unchanged.
        var voucher = new
        {
            DorlariaGuid = Guid.NewGuid(), EvrakTipId = 46, KullaniciAdi = "admin", FirmaNo = 73, SubeNo = 73, CariKodu = "DT-CARI",
            Tarih = Date, BelgeTarihi = Date, SevkTarihi = Date, EvrakNoSeri = "DTC", Tutar = 250.0, AraToplam = 250.0
        };
        var result = await Add(voucher);
        Assert.Equal(1, result.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(250, Number("SELECT cha_meblag FROM CARI_HESAP_HAREKETLERI WHERE cha_evrakno_seri = 'DTC'"), 6);
    }

    [Fact]
    public async Task Depot_and_customer_orders_are_written_with_one_number_per_document()
    {
        // Type 19 with two lines yields two rows under number 1. Each row has ssip_girdepo 1 and
        // ssip_cikdepo 2, from GirisDepoNo and CikisDepoNo.
        var depot = await Add(Document(19, "DTD", Guid.NewGuid(), Line(3, 4), Line(1, 6)));
        Assert.Equal(1, depot.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(2, Number("SELECT COUNT(*) FROM DEPOLAR_ARASI_SIPARISLER WHERE ssip_evrakno_seri = 'DTD' AND ssip_evrakno_sira = 1 AND ssip_girdepo = 1 AND ssip_cikdepo = 2"));

        // Two orders on DTO take numbers 1 and 2.
        var order = await Add(Document(20, "DTO", Guid.NewGuid(), Line(3, 4), Line(1, 6)));
        var next = await Add(Document(20, "DTO", Guid.NewGuid(), Line(2, 1)));
        Assert.Equal(1, order.GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(2, next.GetProperty("EvrakSiraNo").GetInt32());
        // Order 1's two SIPARISLER rows total 3 × 4 + 1 × 6 = 18 under the customer DT-CARI.
        Assert.Equal(18, Number("SELECT SUM(sip_tutar) FROM SIPARISLER WHERE sip_evrakno_seri = 'DTO' AND sip_evrakno_sira = 1 AND sip_musteri_kod = 'DT-CARI'"), 6);
    }

    [Fact]
    public async Task A_label_print_slip_writes_one_row_per_line_and_is_not_saved_again_when_resent()
    {
        // Type 41 is added with table type 1 only if it is missing.
        await EnsureType(DocumentType(41, "Etiket Basım Evrağı", 1));
        var guid = Guid.NewGuid();
        // Zero prices are enough for this document type.
        var result = await Add(Document(41, "DTE", guid, Line(1, 0), Line(1, 0)));
        Assert.Equal(1, result.GetProperty("EvrakSiraNo").GetInt32());
        // Resending with the same Guid answers number 1 again, and ETIKETBAS still holds only the
        // first send's two rows.
        Assert.Equal(1, (await Add(Document(41, "DTE", guid, Line(1, 0), Line(1, 0)))).GetProperty("EvrakSiraNo").GetInt32());
        Assert.Equal(2, Number("SELECT COUNT(*) FROM ETIKETBAS WHERE Etkb_evrakno_seri = 'DTE' AND Etkb_StokKodu = 'DT-STOK' AND Etkb_Barkodu = 'DT-BARKOD'"));
    }

    [Fact]
    public async Task AddDocument_refuses_an_unknown_document_type_or_current_account()
    {
        // No test here adds type 44, so AddDocument must refuse it.
        Assert.Contains("Evrak tipi bulunamadı.", await Error("/v1/Document/AddDocument", Document(44, "DTX", Guid.NewGuid(), Line(1, 1))));
        var unknownAccount = Document(5, "DTX", Guid.NewGuid(), Line(1, 1));
        // Only the account code is replaced, with one that was never seeded.
        string body = JsonSerializer.Serialize(unknownAccount).Replace("DT-CARI", "DT-YOK");
        var response = await client.PostAsync("/v1/Document/AddDocument", new StringContent(body, System.Text.Encoding.UTF8, "application/json"));
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        // The refusal must come before any stock row is written for DTX.
        Assert.Equal(0, Number("SELECT COUNT(*) FROM STOK_HAREKETLERI WHERE sth_evrakno_seri = 'DTX'"));
    }
}
