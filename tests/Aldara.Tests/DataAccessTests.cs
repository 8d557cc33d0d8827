/*
 * Checks two data-access rules through services resolved from the fixture's host, without HTTP.
 * The numbering test seeds rows with raw SQL and reads the highest number back through
 * ICurrentAccountTransactionDal. The failure test points a fresh DbContext at a server that cannot
 * be reached, and the function reads must then throw SqlException rather than return a value.
 */
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Aldara.Tests;

/// <summary>The DAL rules the document numbering rests on, against the SQL stand-in.</summary>
[Collection("app")]
public sealed class DataAccessTests(AppFixture app)
{
    [Fact]
    public void GetLastOrderNo_is_0_for_an_empty_serial_and_the_highest_number_of_its_type_for_a_filled_one()
    {
        using var scope = app.Factory.Services.CreateScope();
        var dal = scope.ServiceProvider.GetRequiredService<ICurrentAccountTransactionDal>();
        var type = CariHareketEvrakTipi.SatisFaturasi;
        // No row carries the serial DALT yet, so the expected answer is 0.
        Assert.Equal(0, dal.GetLastOrderNo(type, "DALT"));

        // Rows 3 and 7 share the type, while 9 has the next type value. The expected answer is
        // therefore 7, and the 9 shows the filter on type is applied.
        foreach (var (evrakTip, sira) in new[] { ((byte)type, 3), ((byte)type, 7), ((byte)(type + 1), 9) })
            app.Sql($"INSERT INTO CARI_HESAP_HAREKETLERI (cha_Guid, cha_evrak_tip, cha_evrakno_seri, cha_evrakno_sira) VALUES (NEWID(), {evrakTip}, N'DALT', {sira})");
        Assert.Equal(7, dal.GetLastOrderNo(type, "DALT"));
    }

    [Fact]
    public void The_function_reads_fail_on_a_connection_failure_instead_of_answering_0()
    {
        using var scope = app.Factory.Services.CreateScope();
        var dal = scope.ServiceProvider.GetRequiredService<ICommonDal>();
        using var context = scope.ServiceProvider.GetRequiredService<IDbContextFactory<DorlariaDbContext>>().CreateDbContext();
        // Port 1 on the loopback address with a one-second connect timeout makes opening the
        // connection fail quickly.
        context.Database.SetConnectionString("Server=127.0.0.1,1;User Id=sa;Password=StandIn.1;Encrypt=False;Connect Timeout=1");
        // All three reads get the context with the broken connection, so each must raise the
        // connection error itself.
        Assert.Throws<SqlException>(() => dal.GetTaxRatio(1, context));
        Assert.Throws<SqlException>(() => dal.GetPurchaseConditionPrice("DALT", context));
        Assert.Throws<SqlException>(() => dal.GetExchangeRate(DateTime.Today, 1, KurHesaplamaSekli.DovizAlis, context));
    }
}
