using System.Net;
using System.Net.Http.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using static Aldara.Tests.AppFixture;

namespace Aldara.Tests;

/// <summary>AddCountResult: counts written to SAYIM_SONUCLARI, numbered per day and depot.</summary>
[Collection("app")]
public sealed class CountingTests(AppFixture app)
{
    private static readonly DateTime Day = new(2024, 3, 14);
    // the app keeps mobile identifiers in a file beside its binaries, so each run takes fresh ones
    private static readonly long Run = Random.Shared.NextInt64(1, long.MaxValue / 2);

    private async Task<HttpResponseMessage> Count(int depotNo, long mobileUuid, string userName, params (string Stock, double Quantity)[] lines) =>
        await app.Client(1, "admin", "Admin").PostAsJsonAsync("/v1/Counting/AddCountResult", new
        {
            DepoNo = depotNo, KullaniciAdi = userName, Tarih = Day, MobileUuid = mobileUuid,
            Detaylar = lines.Select((l, i) => new { StokKodu = l.Stock, Miktar = l.Quantity, Barkod = "", BirimPntr = 1, Sira = i, DorlariaGuid = Guid.NewGuid() })
        });

    [Fact]
    public async Task AddCountResult_numbers_counts_per_day_and_depot_and_answers_a_resent_count_with_its_number()
    {
        var first = await Body(await Count(41, Run + 410001, "admin", ("CNT-S1", 5), ("CNT-S2", 7)));
        Assert.Equal(1, first.GetProperty("EvrakNo").GetInt32());
        Assert.Equal(2, first.GetProperty("DetayKayitSayisi").GetInt32());
        Assert.Equal(2, (await Body(await Count(41, Run + 410002, "admin", ("CNT-S1", 1)))).GetProperty("EvrakNo").GetInt32());
        Assert.Equal(1, (await Body(await Count(42, Run + 410003, "admin", ("CNT-S1", 1)))).GetProperty("EvrakNo").GetInt32());
        Assert.Equal(7.0, Convert.ToDouble(app.Scalar(
            "SELECT sym_miktar1 FROM SAYIM_SONUCLARI WHERE sym_depono = 41 AND sym_evrakno = 1 AND sym_Stokkodu = 'CNT-S2'")));

        var resent = await Body(await Count(41, Run + 410001, "admin", ("CNT-S1", 5)));
        Assert.False(resent.GetProperty("Durum").GetBoolean());
        Assert.Equal(1, resent.GetProperty("EvrakNo").GetInt32());
        Assert.Equal(4, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM SAYIM_SONUCLARI WHERE sym_depono IN (41, 42)")));
    }

    [Fact]
    public async Task AddCountResult_refuses_an_empty_count_and_an_unknown_user()
    {
        var empty = await Count(43, Run + 430001, "admin");
        Assert.Equal(HttpStatusCode.BadRequest, empty.StatusCode);
        Assert.Contains("Sayım detayı girilmesi zorunludur.", await empty.Content.ReadAsStringAsync());
        var missing = await app.Client(1, "admin", "Admin").PostAsJsonAsync("/v1/Counting/AddCountResult", new { DepoNo = 43, KullaniciAdi = "admin", Tarih = Day, MobileUuid = Run + 430003 });
        Assert.Contains("Sayım detayı girilmesi zorunludur.", await missing.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.BadRequest, (await Count(43, Run + 430002, "nobody", ("CNT-S1", 1))).StatusCode);
    }

    [Fact]
    public async Task AddCountResult_with_CreateUndefinedStock_creates_an_unknown_stock_with_its_barcode()
    {
        var configuration = app.Factory.Services.GetRequiredService<IConfiguration>();
        configuration["AppOptions:CreateUndefinedStock"] = "true";
        try
        {
            await Body(await Count(44, Run + 440001, "admin", ("CNT-NEW-1", 2)));
        }
        finally
        {
            configuration["AppOptions:CreateUndefinedStock"] = "false";
        }
        Assert.Equal("TANIMSIZ ÜRÜN", app.Scalar("SELECT sto_isim FROM STOKLAR WHERE sto_kod = 'CNT-NEW-1'"));
        Assert.Equal("CNT-NEW-1", app.Scalar("SELECT bar_stokkodu FROM BARKOD_TANIMLARI WHERE bar_kodu = 'CNT-NEW-1'"));

        await Body(await Count(44, Run + 440002, "admin", ("CNT-NEW-2", 2)));
        Assert.Equal(0, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM STOKLAR WHERE sto_kod = 'CNT-NEW-2'")));
    }
}
