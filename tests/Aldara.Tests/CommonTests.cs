using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Aldara.Tests;

/// <summary>Reference data from the ERP (CommonController): the company catalog and the base catalog DorlariaDB_V16.</summary>
[Collection("app")]
public sealed class CommonTests
{
    readonly AppFixture app;
    readonly HttpClient client;
    static bool seeded;

    public CommonTests(AppFixture app)
    {
        this.app = app;
        client = app.Client(2, "yonetici", "UserList");
        lock (typeof(CommonTests))
        {
            if (seeded) return;
            Seed();
            seeded = true;
        }
    }

    string BaseConnectionString => app.ErpConnectionString.Replace("DorlariaDB_V16_2024", "DorlariaDB_V16");

    void Seed()
    {
        foreach (var (code, name) in new[] { ("UCT-STK", "UCT Stok"), ("UCT-STK0", "UCT Stok Şartsız") })
            app.Insert("STOKLAR", new() { ["sto_kod"] = code, ["sto_isim"] = name });
        // Per table one row changed long ago (2020) and one changed lately (2030).
        app.Sql("""
            INSERT INTO FIRMALAR (fir_Guid, fir_sirano, fir_unvan, fir_FVergiDaire, fir_FVergiNo, fir_baslangic_tarihi, fir_efatura_baslangic, fir_earsiv_baslangic, fir_isletmetipi, fir_lastup_date) VALUES (NEWID(), 71, N'UCT Firma Bir', N'UCT01', N'1110000071', '2020-01-01', '1899-12-30', '1899-12-30', 0, '2020-01-01'), (NEWID(), 72, N'UCT Firma İki', N'UCT02', N'1110000072', '2020-01-01', '1899-12-30', '1899-12-30', 0, '2030-01-01');
            INSERT INTO SUBELER (Sube_Guid, Sube_bag_firma, Sube_no, Sube_adi, Sube_lastup_date) VALUES (NEWID(), 71, 1, N'UCT Şube Bir', '2020-01-01'), (NEWID(), 71, 2, N'UCT Şube İki', '2030-01-01');
            INSERT INTO BANKALAR (ban_Guid, ban_kod, ban_ismi, ban_lastup_date) VALUES (NEWID(), N'UCTB1', N'UCT Banka Bir', '2020-01-01'), (NEWID(), N'UCTB2', N'UCT Banka İki', '2030-01-01');
            INSERT INTO DEPOLAR (dep_Guid, dep_no, dep_adi, dep_tipi, dep_EksiyeDusurenStkHar, dep_KilitTarihi, dep_lastup_date) VALUES (NEWID(), 7101, N'UCT Depo Bir', 0, 0, '1899-12-30', '2020-01-01'), (NEWID(), 7102, N'UCT Depo İki', 1, 0, '1899-12-30', '2030-01-01');
            INSERT INTO KASALAR (kas_Guid, kas_kod, kas_isim, kas_tip, kas_lastup_date) VALUES (NEWID(), N'UCTK1', N'UCT Kasa Bir', 3, '2020-01-01'), (NEWID(), N'UCTK2', N'UCT Kasa İki', 0, '2030-01-01');
            INSERT INTO MASRAF_HESAPLARI (his_Guid, his_kod, his_isim, his_KDV, his_dovcinsi, his_lastup_date) VALUES (NEWID(), N'UCTM1', N'UCT Masraf Bir', 2, 0, '2020-01-01'), (NEWID(), N'UCTM2', N'UCT Masraf İki', 2, 0, '2030-01-01');
            INSERT INTO ODEME_PLANLARI (odp_Guid, odp_no, odp_adi, odp_lastup_date) VALUES (NEWID(), 7111, N'UCT Plan Bir', '2020-01-01'), (NEWID(), 7112, N'UCT Plan İki', '2030-01-01');
            INSERT INTO SORUMLULUK_MERKEZLERI (som_Guid, som_kod, som_isim, som_lastup_date) VALUES (NEWID(), N'UCTS1', N'UCT Merkez Bir', '2020-01-01'), (NEWID(), N'UCTS2', N'UCT Merkez İki', '2030-01-01');
            INSERT INTO CARI_PERSONEL_TANIMLARI (cari_per_Guid, cari_per_kod, cari_per_adi, cari_per_soyadi, cari_per_tip, cari_per_doviz_cinsi, cari_per_lastup_date) VALUES (NEWID(), N'UCTP1', N'UctAd', N'Bir', 0, 0, '2020-01-01'), (NEWID(), N'UCTP2', N'UctAd', N'İki', 0, 0, '2030-01-01');
            INSERT INTO PROJELER (pro_Guid, pro_kodu, pro_adi, pro_durumu, pro_planlanan_sure, pro_planlanan_bastarih, pro_planlanan_bittarih, pro_gerceklesen_bastarih, pro_gerceklesen_bittarih, pro_lastup_date) VALUES (NEWID(), N'UCTJ1', N'UCT Proje Bir', 0, 30, '2024-01-01', '2024-01-31', '2024-01-02', '2024-02-01', '2020-01-01'), (NEWID(), N'UCTJ2', N'UCT Proje İki', 0, 10, '2024-03-01', '2024-03-11', '2024-03-01', '2024-03-11', '2030-01-01');
            INSERT INTO SATINALMA_SARTLARI (sas_Guid, sas_stok_kod, sas_basla_tarih, sas_bitis_tarih, sas_brut_fiyat) VALUES (NEWID(), N'UCT-STK', '2024-01-01', '2024-02-01', 10), (NEWID(), N'UCT-STK', '2024-03-01', '2024-06-01', 12.5);
            """);
        app.Sql("""
            INSERT INTO VERGI_DAIRELERI (Vgd_Guid, Vgd_orj_kod, Vgd_adi, Vgd_Il, Vgd_lastup_date) VALUES (NEWID(), N'UCT01', N'UCT Vergi Dairesi Bir', N'UCT', '2020-01-01'), (NEWID(), N'UCT02', N'UCT Vergi Dairesi İki', N'UCT', '2030-01-01');
            INSERT INTO ULKELER (ulke_Guid, ulke_ulkekodu, ulke_ulkeadi, ulke_ulkeingadi, ulke_lastup_date) VALUES (NEWID(), N'UC1', N'UCT Ülke Bir', N'UCT Country One', '2020-01-01'), (NEWID(), N'UC2', N'UCT Ülke İki', N'UCT Country Two', '2030-01-01');
            INSERT INTO ILLER (iller_Guid, iller_ilkodu, iller_iladi, iller_lastup_date) VALUES (NEWID(), N'U71', N'UCT İl Bir', '2020-01-01'), (NEWID(), N'U72', N'UCT İl İki', '2030-01-01');
            INSERT INTO ILCELER (ilceler_Guid, ilceler_ilkodu, ilceler_ilcekodu, ilceler_ilceadi, ilceler_lastup_date) VALUES (NEWID(), N'U71', N'U7101', N'UCT İlçe Bir', '2020-01-01'), (NEWID(), N'U71', N'U7102', N'UCT İlçe İki', '2030-01-01');
            """, BaseConnectionString);
    }

    async Task<string> Ok(string url)
    {
        var response = await client.GetAsync(url);
        string body = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + body);
        return body;
    }

    async Task Refused(string url, string message)
    {
        var response = await client.GetAsync(url);
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains(message, await response.Content.ReadAsStringAsync());
    }

    /// <summary>By key, the whole list and the list since 2029 for one kind of reference data.</summary>
    async Task KeyListSince(string byKey, string list, string since, string oldName, string newName, string unknownKey, string message)
    {
        Assert.Contains(oldName, await Ok(byKey));
        string all = await Ok($"/v1/Common/{list}?Page=0&PageSize=1000");
        Assert.Contains(oldName, all);
        Assert.Contains(newName, all);
        string recent = await Ok($"/v1/Common/{since}?Page=0&PageSize=1000&LastUpdate=2029-01-01");
        Assert.Contains(newName, recent);
        Assert.DoesNotContain(oldName, recent);
        await Refused(unknownKey, message);
    }

    [Fact]
    public async Task GetVersion_answers_the_version()
    {
        Assert.Contains("24082701", await Ok("/v1/Common/GetVersion"));
    }

    [Fact]
    public async Task DorlariaTypes_lists_the_ERP_enums_with_their_values()
    {
        var types = JsonDocument.Parse(await Ok("/v1/Common/DorlariaTypes")).RootElement;
        Assert.True(types.TryGetProperty("StokCinsi", out var stockKinds));
        Assert.NotEmpty(stockKinds.EnumerateObject());
    }

    [Fact]
    public async Task Companies_by_no_list_and_since_with_the_tax_office_name_from_the_base_catalog() =>
        await KeyListSince("/v1/Common/GetCompanyByNo?companyNo=71", "GetCompanies", "GetCompaniesByLastUpdate", "UCT Firma Bir", "UCT Firma İki", "/v1/Common/GetCompanyByNo?companyNo=7999", "Firma bulunamadı.");

    [Fact]
    public async Task Company_rows_carry_the_tax_office_name()
    {
        Assert.Contains("UCT Vergi Dairesi Bir", await Ok("/v1/Common/GetCompanyByNo?companyNo=71"));
        Assert.Contains("UCT Vergi Dairesi İki", await Ok("/v1/Common/GetCompaniesByLastUpdate?Page=0&PageSize=1000&LastUpdate=2029-01-01"));
    }

    [Fact]
    public async Task Branches_by_no_list_and_since() =>
        await KeyListSince("/v1/Common/GetBranchByNo?branchNo=1&companyNo=71", "GetBranchs", "GetBranchsByLastUpdate", "UCT Şube Bir", "UCT Şube İki", "/v1/Common/GetBranchByNo?branchNo=1&companyNo=7999", "Şube bulunamadı.");

    [Fact]
    public async Task The_two_cached_lookups_answer_the_second_call_from_the_cache_and_keep_keys_apart()
    {
        string company = await Ok("/v1/Common/GetCompanyByNo?companyNo=72");
        string branch = await Ok("/v1/Common/GetBranchByNo?branchNo=2&companyNo=71");
        app.Sql("UPDATE FIRMALAR SET fir_unvan = N'UCT Firma Değişti' WHERE fir_sirano = 72; UPDATE SUBELER SET Sube_adi = N'UCT Şube Değişti' WHERE Sube_bag_firma = 71 AND Sube_no = 2");
        try
        {
            Assert.Equal(company, await Ok("/v1/Common/GetCompanyByNo?companyNo=72"));
            Assert.Equal(branch, await Ok("/v1/Common/GetBranchByNo?branchNo=2&companyNo=71"));
            Assert.Contains("UCT Firma İki", company);
            Assert.Contains("UCT Şube İki", branch);
            Assert.Contains("UCT Şube Bir", await Ok("/v1/Common/GetBranchByNo?branchNo=1&companyNo=71"));
        }
        finally
        {
            app.Sql("UPDATE FIRMALAR SET fir_unvan = N'UCT Firma İki' WHERE fir_sirano = 72; UPDATE SUBELER SET Sube_adi = N'UCT Şube İki' WHERE Sube_bag_firma = 71 AND Sube_no = 2");
        }
    }

    [Fact]
    public async Task Banks_by_code_list_and_since() =>
        await KeyListSince("/v1/Common/GetBankByCode?code=UCTB1", "GetBanks", "GetBanksByLastUpdate", "UCT Banka Bir", "UCT Banka İki", "/v1/Common/GetBankByCode?code=UCTB9", "Banka bulunamadı.");

    [Fact]
    public async Task Depots_by_no_list_and_since() =>
        await KeyListSince("/v1/Common/GetDepotByCode?depotNo=7101", "GetDepots", "GetDepotsByLastUpdate", "UCT Depo Bir", "UCT Depo İki", "/v1/Common/GetDepotByCode?depotNo=7199", "Depo bulunamadı.");

    [Fact]
    public async Task Safes_by_code_list_and_since_with_their_type()
    {
        await KeyListSince("/v1/Common/GetSafeByCode?code=UCTK1", "GetSafes", "GetSafesByLastUpdate", "UCT Kasa Bir", "UCT Kasa İki", "/v1/Common/GetSafeByCode?code=UCTK9", "Kasa bulunamadı.");
        Assert.Contains("\"KasaTipi\":3", await Ok("/v1/Common/GetSafeByCode?code=UCTK1"));
    }

    [Fact]
    public async Task Expense_accounts_by_code_list_and_since() =>
        await KeyListSince("/v1/Common/GetExpenseAccountByCode?code=UCTM1", "GetExpenseAccounts", "GetExpenseAccountsByLastUpdate", "UCT Masraf Bir", "UCT Masraf İki", "/v1/Common/GetExpenseAccountByCode?code=UCTM9", "Masraf hesabı bulunamadı.");

    [Fact]
    public async Task Payment_plans_by_no_list_and_since() =>
        await KeyListSince("/v1/Common/GetPaymentPlanByNo?paymnetPlanNo=7111", "GetPaymentPlans", "GetPaymentPlansByLastUpdate", "UCT Plan Bir", "UCT Plan İki", "/v1/Common/GetPaymentPlanByNo?paymnetPlanNo=7199", "Ödeme planı bulunamadı.");

    [Fact]
    public async Task Responsibility_centers_by_code_list_and_since() =>
        await KeyListSince("/v1/Common/GetResponsibilityCenterByCode?code=UCTS1", "GetResponsibilityCenters", "GetResponsibilityCentersByLastUpdate", "UCT Merkez Bir", "UCT Merkez İki", "/v1/Common/GetResponsibilityCenterByCode?code=UCTS9", "Sorumluluk merkezi bulunamadı.");

    [Fact]
    public async Task Current_employees_by_code_list_and_since() =>
        await KeyListSince("/v1/Common/GetCurrentEmployeeByCode?code=UCTP1", "GetCurrentEmployees", "GetCurrentEmployeesByLastUpdate", "UCTP1", "UCTP2", "/v1/Common/GetCurrentEmployeeByCode?code=UCTP9", "Cari personel bulunamadı.");

    [Fact]
    public async Task Projects_by_code_list_and_since() =>
        await KeyListSince("/v1/Common/GetProjectByCode?code=UCTJ1", "GetProjects", "GetProjectsByLastUpdate", "UCT Proje Bir", "UCT Proje İki", "/v1/Common/GetProjectByCode?code=UCTJ9", "Proje bulunamadı.");

    [Fact]
    public async Task Countries_by_code_list_and_since_from_the_base_catalog() =>
        await KeyListSince("/v1/Common/GetCountryByCode?code=UC1", "GetCountries", "GetCountriesByLastUpdate", "UCT Ülke Bir", "UCT Ülke İki", "/v1/Common/GetCountryByCode?code=UC9", "Ülke bulunamadı.");

    [Fact]
    public async Task Cities_by_code_list_and_since_from_the_base_catalog() =>
        await KeyListSince("/v1/Common/GetCityByCode?code=U71", "GetCities", "GetCitiesByLastUpdate", "UCT İl Bir", "UCT İl İki", "/v1/Common/GetCityByCode?code=U79", "Şehir bulunamadı.");

    [Fact]
    public async Task Districts_by_code_list_and_since_from_the_base_catalog() =>
        await KeyListSince("/v1/Common/GetDistrictByCode?districtCode=U7101&cityCode=U71", "GetDistricts", "GetDistrictsByLastUpdate", "UCT İlçe Bir", "UCT İlçe İki", "/v1/Common/GetDistrictByCode?districtCode=U7101&cityCode=U72", "İlçe bulunamadı.");

    [Fact]
    public async Task Tax_offices_by_code_list_and_since_from_the_base_catalog() =>
        await KeyListSince("/v1/Common/GetTaxOfficeByCode?code=UCT01", "GetTaxOffices", "GetTaxOfficesByLastUpdate", "UCT Vergi Dairesi Bir", "UCT Vergi Dairesi İki", "/v1/Common/GetTaxOfficeByCode?code=UCT09", "Vergi dairesi bulunamadı.");

    [Fact]
    public async Task GetTaxById_and_GetTaxes_read_the_ratio_through_the_ERP_function()
    {
        app.Sql("INSERT INTO STANDIN_VERGI_ORANLARI (vergi_pntr, vergi_yuzde) SELECT 19, 17.5 WHERE NOT EXISTS (SELECT 1 FROM STANDIN_VERGI_ORANLARI WHERE vergi_pntr = 19)");
        double ratio = Convert.ToDouble(app.Scalar("SELECT vergi_yuzde FROM STANDIN_VERGI_ORANLARI WHERE vergi_pntr = 19"));

        var tax = JsonDocument.Parse(await Ok("/v1/Common/GetTaxById?id=19")).RootElement;
        Assert.Equal(ratio, tax.GetProperty("VergiYuzdesi").GetDouble());
        Assert.Equal($"19|{ratio}", tax.GetProperty("UniqueId").GetString());

        var taxes = JsonDocument.Parse(await Ok("/v1/Common/GetTaxes")).RootElement.EnumerateArray().ToList();
        Assert.Equal(Enumerable.Range(1, 20), taxes.Select(x => x.GetProperty("VergiID").GetInt32()));
        Assert.Equal(ratio, taxes[18].GetProperty("VergiYuzdesi").GetDouble());

        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/v1/Common/GetTaxById?id=300")).StatusCode);
    }

    [Fact]
    public async Task GetPurchaseConditionPrice_takes_the_latest_condition_and_refuses_an_unknown_stock()
    {
        Assert.Equal(12.5, double.Parse(await Ok("/v1/Common/GetPurchaseConditionPrice?StockCode=UCT-STK"), System.Globalization.CultureInfo.InvariantCulture));
        Assert.Equal(0, double.Parse(await Ok("/v1/Common/GetPurchaseConditionPrice?StockCode=UCT-STK0"), System.Globalization.CultureInfo.InvariantCulture));
        await Refused("/v1/Common/GetPurchaseConditionPrice?StockCode=UCT-NONE", "Stok bulunamadı.");
    }
}
