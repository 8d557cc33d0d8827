using System.Net;
using System.Net.Http.Json;
using System.Reflection;
using Business.Mobile;
using Business.Rules;
using DataAccess.Aldara.EF;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Exceptions.CustomExceptions;

namespace Aldara.Tests;

/// <summary>Business rules and helpers the jobs rest on that a job test through HTTP does not reach.</summary>
[Collection("app")]
public sealed class BusinessRuleTests(AppFixture app)
{
    [Fact]
    public void AuthRules_accept_the_seeded_password_and_refuse_a_wrong_one_or_a_passive_user()
    {
        // Login stops at the licence refusal before these rules, so they are called directly.
        using var context = app.Factory.Services.GetRequiredService<IDbContextFactory<AldaraDbContext>>().CreateDbContext();
        var admin = context.Users.AsNoTracking().Single(x => x.Id == 1);
        AuthRule("PasswordShouldVerifiedWhenLogin", admin, "Aldara2023!");
        Assert.Equal("Kullanıcı adı veya şifre yanlış girildi.",
            Assert.Throws<AuthenticationException>(() => AuthRule("PasswordShouldVerifiedWhenLogin", admin, "Aldara2024!")).Message);

        admin.IsActive = false;
        Assert.Equal("Kullanıcı pasif durumdadır.",
            Assert.Throws<AuthenticationException>(() => AuthRule("UserShouldExistsAndActiveByUserNameWhenLogin", admin)).Message);
    }

    [Fact]
    public async Task UserRules_refuse_editing_an_Admin_holder_and_assigning_the_Admin_role()
    {
        var factory = app.Factory.Services.GetRequiredService<IDbContextFactory<AldaraDbContext>>();
        User NewUser(string name) => new() { UserName = name, FirstName = "Rule", LastName = "Tests", PasswordSalt = [1], PasswordHash = [1], IsActive = true, CreateDate = DateTime.Now, DorlariaCurrentCode = "" };
        var adminHolder = NewUser("ruletests_adminholder");
        var plain = NewUser("ruletests_plain");
        using (var context = factory.CreateDbContext())
        {
            context.Users.AddRange(adminHolder, plain);
            context.SaveChanges();
            context.UserOperationClaims.Add(new UserOperationClaim { UserId = adminHolder.Id, OperationClaimId = 1 });
            context.SaveChanges();
        }

        var client = app.Client(1, "admin", "Admin");
        foreach (var (id, roles) in new[] { (1, new string[0]), (adminHolder.Id, new string[0]), (plain.Id, new[] { "Admin" }) })
        {
            var response = await client.PostAsJsonAsync("/v1/User/UserAssignClaims", new { Id = id, Roles = roles });
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Contains(id == plain.Id ? "Admin rolü atanamaz." : "Admin kullanıcısının rolü değiştirilemez.", await response.Content.ReadAsStringAsync());
        }
        using (var context = factory.CreateDbContext())
            Assert.True(context.UserOperationClaims.Any(x => x.UserId == adminHolder.Id && x.OperationClaimId == 1));
    }

    [Fact]
    public void MobileUuidService_keeps_saved_documents_across_a_restart()
    {
        var uuid = DateTime.UtcNow.Ticks;
        using (var scope = app.Factory.Services.CreateScope())
            scope.ServiceProvider.GetRequiredService<IMobileUuidService>().AddMobileUuid(
                new MobileUuidInfo { MobileUuid = uuid, DocumentSerial = "BRT", DocumentSortNo = 12, DorlariaGuid = Guid.NewGuid() });

        var saved = new MobileUuidService().LoadMobileUuids().Single(x => x.MobileUuid == uuid);
        Assert.Equal(("BRT", 12), (saved.DocumentSerial, saved.DocumentSortNo));
    }

    private static void AuthRule(string name, params object[] args) =>
        typeof(AuthRules).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
}
