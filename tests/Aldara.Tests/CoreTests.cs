using System.Globalization;
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Security.Claims;
using System.Transactions;
using AutoMapper;
using Castle.DynamicProxy;
using DataAccess.Aldara.EF;
using DataAccess.Dorlaria.Abstract;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Entities.V16;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Models.Models.Auth;
using Models.Models.Common;
using QUASATEC.Core.Aspects.Autofac.Transaction;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interceptors;
using QUASATEC.Core.Logging;
using QUASATEC.Core.Mailing;
using QUASATEC.Core.Mailing.System.Net;
using QUASATEC.Core.Security.Extensions;
using QUASATEC.Core.Security.JWT;

namespace Aldara.Tests;

/// <summary>The core behaviour the jobs rest on: paging, SecuredOperation, MapEntity, the JWT, the aspects, log messages, mail and number text.</summary>
[Collection("app")]
public sealed class CoreTests(AppFixture app)
{
    [Fact]
    public async Task Repository_paging_gives_page_size_count_and_pages()
    {
        for (int i = 1; i <= 5; i++)
            app.Sql($"INSERT INTO KASALAR (kas_Guid, kas_kod, kas_isim, kas_tip, kas_lastup_date) VALUES (NEWID(), N'CORET{i}', N'Kasa {i}', 0, GETDATE())");
        using var scope = app.Factory.Services.CreateScope();
        var safeDal = scope.ServiceProvider.GetRequiredService<ISafeDal>();
        var mapper = scope.ServiceProvider.GetRequiredService<IMapper>();

        var page = safeDal.GetPageListAutoMapper<SafeModel>(mapper.ConfigurationProvider, x => x.kas_kod.StartsWith("CORET"), q => q.OrderBy(x => x.kas_kod), page: 1, size: 2);
        Assert.Equal((1, 2, 5, 3), (page.Index, page.Size, page.Count, page.Pages));
        Assert.Equal(["CORET3", "CORET4"], page.Items.Select(x => x.Code));

        // An index past the end is pulled back to the last page; size 0 is one page of every row.
        var last = await safeDal.GetPageListAsyncAutoMapper<SafeModel>(mapper.ConfigurationProvider, x => x.kas_kod.StartsWith("CORET"), q => q.OrderBy(x => x.kas_kod), page: 9, size: 2);
        Assert.Equal((2, 3), (last.Index, last.Pages));
        Assert.Equal(["CORET5"], last.Items.Select(x => x.Code));
        var all = safeDal.GetPageListAutoMapper<SafeModel>(mapper.ConfigurationProvider, x => x.kas_kod.StartsWith("CORET"), size: 0);
        Assert.Equal((5, 5), (all.Size, all.Items.Count));

        // Counted from 1: the last page keeps its number, and a single page is page 1.
        var fromOne = safeDal.GetPageListAutoMapper<SafeModel>(mapper.ConfigurationProvider, x => x.kas_kod.StartsWith("CORET"), q => q.OrderBy(x => x.kas_kod), page: 9, size: 2, from: 1);
        Assert.Equal((3, true, false), (fromOne.Index, fromOne.HasPrevious, fromOne.HasNext));
        Assert.Equal(["CORET5"], fromOne.Items.Select(x => x.Code));
        var single = await safeDal.GetPageListAsyncAutoMapper<SafeModel>(mapper.ConfigurationProvider, x => x.kas_kod.StartsWith("CORET"), page: 1, size: 10, from: 1);
        Assert.Equal((1, 5, false), (single.Index, single.Items.Count, single.HasNext));
    }

    [Fact]
    public async Task SecuredOperation_passes_a_held_role_and_refuses_a_missing_one_or_an_inactive_user()
    {
        var factory = app.Factory.Services.GetRequiredService<IDbContextFactory<AldaraDbContext>>();
        var user = new User { UserName = "coretests_secured", FirstName = "Core", LastName = "Tests", PasswordSalt = [1], PasswordHash = [1], IsActive = true, CreateDate = DateTime.Now, DorlariaCurrentCode = "" };
        using (var context = factory.CreateDbContext()) { context.Users.Add(user); context.SaveChanges(); }

        var client = app.Client(user.Id, user.UserName, "UserList");
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/v1/User/GetUsers")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/v1/Common/DorlariaTypes")).StatusCode); // no role asked
        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync("/v1/User/GetPassiveUsers")).StatusCode); // needs UserStatus

        Assert.Equal(HttpStatusCode.OK, (await app.Client(1, "admin", "Admin").PostAsync($"/v1/User/PassiveUser?id={user.Id}", null)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/v1/User/GetUsers")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await app.Client(user.Id, user.UserName, "Admin").GetAsync("/v1/Common/DorlariaTypes")).StatusCode);
    }

    [Fact]
    public void MapEntity_maps_the_columns_the_table_has_and_ignores_the_rest()
    {
        app.Sql("CREATE TABLE CORETESTS_KASA (kas_Guid uniqueidentifier PRIMARY KEY, KAS_KOD nvarchar(50), kas_isim nvarchar(50))");
        var cache = new Dictionary<string, List<string>>();
        var builder = new ModelBuilder();
        builder.MapEntity<Safe_V16>("CORETESTS_KASA", x => x.kas_Guid, app.ErpConnectionString, cache);

        var entity = builder.Model.FindEntityType(typeof(Safe_V16))!;
        Assert.Equal("CORETESTS_KASA", entity.GetTableName());
        Assert.Equal(["kas_Guid", "kas_isim", "kas_kod"], entity.GetProperties().Select(p => p.Name).Order());
        Assert.Equal("KAS_KOD", entity.FindProperty("kas_kod")!.GetColumnName());
        Assert.Equal("kas_Guid", Assert.Single(entity.FindPrimaryKey()!.Properties).Name);
        Assert.Equal(3, cache["CORETESTS_KASA"].Count);
    }

    [Fact]
    public void JwtHelper_token_carries_the_user_roles_and_extra_claims_and_expires_after_TokenOptions()
    {
        var options = app.Factory.Services.GetRequiredService<IConfiguration>().GetSection("TokenOptions").Get<TokenOptions>()!;
        var validation = app.Factory.Services.GetRequiredService<IOptionsMonitor<JwtBearerOptions>>().Get(JwtBearerDefaults.AuthenticationScheme).TokenValidationParameters;
        var user = new User { Id = 42, UserName = "coretests_jwt", MustPasswordChange = true };
        var token = app.Factory.Services.GetRequiredService<ITokenHelper>().CreateToken(user,
            [new() { Id = 1, Name = "UserList" }, new() { Id = 2, Name = "UserAdd" }], "Core Tests", "", [new Claim("DorlariaDepotNo", "7")]);

        var principal = new JwtSecurityTokenHandler().ValidateToken(token.Token, validation, out var validated);
        var jwt = (JwtSecurityToken)validated;
        Assert.Equal("42", principal.FindFirstValue(ClaimTypes.NameIdentifier));
        Assert.Equal(["UserList", "UserAdd"], principal.FindAll(ClaimTypes.Role).Select(c => c.Value));
        Assert.Equal("Core Tests", principal.FindFirstValue(ClaimTypes.Name));
        Assert.Equal("7", principal.FindFirstValue("DorlariaDepotNo"));
        Assert.Equal("42", principal.GetUserId().ToString());
        Assert.Equal(options.AccessTokenExpiration, (jwt.ValidTo - jwt.ValidFrom).TotalMinutes, 0.1);
        Assert.InRange(token.Expiration, DateTime.Now.AddMinutes(options.AccessTokenExpiration - 1), DateTime.Now.AddMinutes(options.AccessTokenExpiration));
    }

    [Fact]
    public void SerializableLogMessage_without_a_user_reads_userName_from_the_argument_that_has_it()
    {
        var message = new SerializableLogMessage(new LogDetail { LogParameters = [new() { Value = "10.0.0.1" }, new() { Value = new LoginModel { UserName = "ali" } }] });
        Assert.Equal("ali", message.UserName);
    }

    public interface ICoreTestsTarget { Task<bool> InTransaction(); bool InTransaction(int wait); }

    public sealed class CoreTestsTarget : ICoreTestsTarget
    {
        [TransactionAspect] public async Task<bool> InTransaction() { await Task.Delay(10); return Transaction.Current?.TransactionInformation.Status == TransactionStatus.Active; }
        public bool InTransaction(int wait) => Transaction.Current != null;
    }

    [Fact]
    public void AspectInterceptorSelector_takes_the_attributes_of_the_overload_called()
    {
        var selector = new AspectInterceptorSelector();
        Assert.IsType<TransactionAspect>(Assert.Single(selector.SelectInterceptors(typeof(CoreTestsTarget), typeof(ICoreTestsTarget).GetMethod("InTransaction", [])!, [])));
        Assert.Empty(selector.SelectInterceptors(typeof(CoreTestsTarget), typeof(ICoreTestsTarget).GetMethod("InTransaction", [typeof(int)])!, []));
    }

    [Fact]
    public async Task TransactionAspect_keeps_an_async_method_in_its_transaction_past_its_awaits()
    {
        var proxy = new ProxyGenerator().CreateInterfaceProxyWithTarget<ICoreTestsTarget>(new CoreTestsTarget(), new ProxyGenerationOptions { Selector = new AspectInterceptorSelector() });
        Assert.True(await proxy.InTransaction());
        Assert.Null(Transaction.Current);
    }

    [Fact]
    public async Task MailSender_fails_a_send_it_could_not_make()
    {
        await Assert.ThrowsAnyAsync<Exception>(() => new MailSender().SendEmailAsync(new Mail { Subject = "Konu", TextBody = "Metin" }));
    }

    [Fact]
    public void FormatSqlParameter_writes_a_number_with_a_point_under_a_comma_culture()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("tr-TR");
        try { Assert.Equal("1.5", 1.5m.FormatSqlParameter()); }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void Numbers_read_as_Turkish_text()
    {
        Assert.Equal("YİRMİ TÜRK LİRASI VE ELLİ KURUŞ", 20.50m.ConvertAmountToText<decimal>());
        Assert.Equal("BİN İKİ YÜZ", 1200.ConvertToText());
        Assert.Equal("BİNDE BEŞ", 0.005m.ConvertToText());
        Assert.Equal("ON MİLYARDA ÜÇ MİLYAR BİR", 0.3000000001.ConvertToText());
    }
}
