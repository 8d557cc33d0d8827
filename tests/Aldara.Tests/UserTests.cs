/*
 * Exercises the login, refresh-token and user-administration HTTP endpoints end to end against the
 * app database that the "app" collection's AppFixture shares. Requests go through an anonymous
 * client from the factory, or through a client built by app.Client for a given user id, name and
 * optional role. Responses are checked with the Json, AssertRefused and AssertUnauthorized
 * helpers, and the stored rows are read back with direct SQL through Row, Ids and app.Scalar.
 * Tests that change a user first create their own through Register under a distinct name, so they
 * do not disturb users 1 and 2, which the tests expect to exist already.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Security.HashingHelper;
using QUASATEC.Core.Security.JWT;
using QUASATEC.Core.Utilities;
using RefreshToken = Domain.Aldara.Entities.RefreshToken;

namespace Aldara.Tests;

/// <summary>Login's validator, refresh tokens and user administration (AuthController, UserController) on the app's own database.</summary>
[Collection("app")]
public sealed class UserTests(AppFixture app)
{
    /// <summary>
    /// Derives the public key from the configured FrontEndPasswordPrivateKey, so the server can
    /// decrypt the ciphertext with the matching private key. The Register test relies on this when
    /// it checks the stored hash against the plain text.
    /// </summary>
    string Encrypt(string password) =>
        CryptographyTools.EncryptRsa(password, StartTests.PublicKey(app.Factory.Services.GetRequiredService<IConfiguration>()["FrontEndPasswordPrivateKey"]));

    /// <summary>
    /// Asserts success before parsing and passes the body as the failure message. A failed call
    /// then reports the server's error text instead of a JSON parse exception.
    /// </summary>
    async Task<JsonElement> Json(HttpResponseMessage response)
    {
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    /// <summary>
    /// Requires a 400 status and a body that contains the message as a substring. A fragment such
    /// as "Admin kullanıcısının" is therefore enough to match.
    /// </summary>
    static async Task AssertRefused(HttpResponseMessage response, string message)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains(message, await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Same check as AssertRefused, but for the 401 status that the refresh-token endpoints return.
    /// </summary>
    static async Task AssertUnauthorized(HttpResponseMessage response, string message)
    {
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
        Assert.Contains(message, await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Every read of this property calls app.Client again, for user id 1 named admin with the Admin
    /// role.
    /// </summary>
    HttpClient Admin => app.Client(1, "admin", "Admin");

    /// <summary>
    /// Only the user name varies between calls, and the password is always "Gizli.123". A duplicate
    /// name makes the Json assertion fail, so each test passes its own name.
    /// </summary>
    async Task<int> Register(string userName)
    {
        var user = await Json(await Admin.PostAsJsonAsync("/v1/User/Register", new
        {
            FirstName = "Ucu", LastName = "Test", DorlariaDepotNo = 1, DorlariaUserNo = (short)1, DorlariaCurrentCode = "P1", UserName = userName, Password = Encrypt("Gizli.123")
        }));
        return user.GetProperty("id").GetInt32();
    }

    (byte[] Hash, byte[] Salt, bool MustChange, bool Active, string Name) Row(int id)
    {
        // Reads the stored row directly rather than through the API, so tests check what was
        // persisted. The Assert on reader.Read makes an unknown id fail here, before any cast.
        using var connection = new SqlConnection(app.AppConnectionString);
        connection.Open();
        using var command = new SqlCommand($"SELECT PasswordHash, PasswordSalt, MustPasswordChange, IsActive, UserName FROM Users WHERE Id = {id}", connection);
        using var reader = command.ExecuteReader();
        Assert.True(reader.Read());
        return ((byte[])reader[0], (byte[])reader[1], Convert.ToBoolean(reader[2]), Convert.ToBoolean(reader[3]), (string)reader[4]);
    }

    /// <summary>
    /// Sorts the first column's values ascending, so comparisons with expected arrays do not depend
    /// on row order. A query with no rows yields an empty list.
    /// </summary>
    List<int> Ids(string sql)
    {
        using var connection = new SqlConnection(app.AppConnectionString);
        connection.Open();
        using var command = new SqlCommand(sql, connection);
        using var reader = command.ExecuteReader();
        var ids = new List<int>();
        while (reader.Read()) ids.Add(Convert.ToInt32(reader[0]));
        return ids.Order().ToList();
    }

    /// <summary>
    /// Creates and stores a refresh token through the app's own ITokenHelper and IRefreshTokenDal,
    /// without logging in. Only the user's Id is set, and the returned string is what the refresh
    /// and revoke endpoints take.
    /// </summary>
    string NewRefreshToken(int userId)
    {
        var services = app.Factory.Services;
        using var context = services.GetRequiredService<IDbContextFactory<AldaraDbContext>>().CreateDbContext();
        var token = new RefreshToken();
        services.GetRequiredService<ITokenHelper>().CreateRefreshToken(token, new Domain.Aldara.Entities.User { Id = userId }, "127.0.0.1");
        services.GetRequiredService<IRefreshTokenDal>().AddCallback(token, context);
        return token.Token;
    }

    [Fact]
    public async Task Login_answers_with_the_validator_before_the_licence_for_an_empty_user_name()
    {
        // Uses a client with no identity, and the empty name is refused with a 400 carrying the
        // wrong-credentials message.
        var response = await app.Factory.CreateClient().PostAsJsonAsync("/v1/Auth/Login", new { UserName = "", Password = Encrypt("Aldara2023!") });
        await AssertRefused(response, "Kullanıcı adı veya şifre yanlış girildi.");
    }

    [Fact]
    public async Task RefreshToken_rotates_the_token_and_a_reused_old_token_revokes_its_replacement()
    {
        string old = NewRefreshToken(2);
        var client = app.Factory.CreateClient();
        // The token is escaped because it travels in the query string and may hold reserved
        // characters.
        var renewed = await Json(await client.PostAsync($"/v1/Auth/RefreshToken?refreshToken={Uri.EscapeDataString(old)}", null));
        string next = renewed.GetProperty("refreshToken").GetProperty("token").GetString();
        Assert.NotEqual(old, next);
        Assert.False(string.IsNullOrEmpty(renewed.GetProperty("accessToken").GetProperty("token").GetString()));
        // The old row must record its successor in ReplacedByToken. The reuse check below depends
        // on this link to find and revoke the successor.
        Assert.Equal(next, app.Scalar($"SELECT ReplacedByToken FROM RefreshTokens WHERE Token = '{old}'", app.AppConnectionString));

        // The old token again: refused, and the token that replaced it is revoked too.
        await AssertUnauthorized(await client.PostAsync($"/v1/Auth/RefreshToken?refreshToken={Uri.EscapeDataString(old)}", null), "Oturum sonlandırıldı.");
        // A non-null Revoked value on the successor shows that reusing the old token cascaded to
        // it.
        Assert.NotEqual(DBNull.Value, app.Scalar($"SELECT Revoked FROM RefreshTokens WHERE Token = '{next}'", app.AppConnectionString));
    }

    [Fact]
    public async Task RevokeToken_revokes_an_active_token_so_it_no_longer_refreshes_and_refuses_an_unknown_one()
    {
        string token = NewRefreshToken(2);
        var client = app.Factory.CreateClient();
        // Revoking an active token returns 200 and stores the logout reason in ReasonRevoked.
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync($"/v1/Auth/RevokeToken?refreshToken={Uri.EscapeDataString(token)}", null)).StatusCode);
        Assert.Equal("Çıkış yapılarak iptal edildi.", app.Scalar($"SELECT ReasonRevoked FROM RefreshTokens WHERE Token = '{token}'", app.AppConnectionString));
        await AssertUnauthorized(await client.PostAsync($"/v1/Auth/RefreshToken?refreshToken={Uri.EscapeDataString(token)}", null), "Oturum sonlandırıldı.");
        // An unknown token also gets a 401, but with a different message from a revoked one.
        await AssertUnauthorized(await client.PostAsync("/v1/Auth/RevokeToken?refreshToken=unknown-token", null), "Oturum bulunamadı.");
    }

    [Fact]
    public async Task GetUserById_finds_a_user_up_to_the_licence_check_and_never_the_admin()
    {
        // A known user goes on to the licence's module check, which the refusing licence stand-in fails.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Admin.GetAsync("/v1/User/GetUserById/2")).StatusCode);
        // The admin's id 1 is answered exactly like the missing id 99999, so the admin cannot be
        // looked up through this endpoint.
        await AssertRefused(await Admin.GetAsync("/v1/User/GetUserById/1"), "Kullanıcı kaydı bulunamadı");
        await AssertRefused(await Admin.GetAsync("/v1/User/GetUserById/99999"), "Kullanıcı kaydı bulunamadı");
    }

    [Fact]
    public async Task GetDynamicUsers_filters_and_pages_users_without_the_admin()
    {
        // Page=0 is the first page. An eq filter on UserName must return exactly one item for
        // "yonetici".
        var page = await Json(await Admin.PostAsJsonAsync("/v1/User/GetDynamicUsers?Page=0&PageSize=5",
            new { Filter = new { Field = "UserName", Operator = "eq", Value = "yonetici" } }));
        Assert.Equal("yonetici", Assert.Single(page.GetProperty("items").EnumerateArray()).GetProperty("userName").GetString());
        // An empty body means no filter. A page size of 50 is meant to reach every user, so the
        // admin's absence is not an artefact of paging.
        var all = await Json(await Admin.PostAsJsonAsync("/v1/User/GetDynamicUsers?Page=0&PageSize=50", new { }));
        Assert.DoesNotContain("admin", all.GetProperty("items").EnumerateArray().Select(x => x.GetProperty("userName").GetString()));
        // A filter on an unknown field is refused with a message that names the field.
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/GetDynamicUsers?Page=0&PageSize=5",
            new { Filter = new { Field = "Nope", Operator = "eq", Value = "x" } }), "Geçersiz alan adı: Nope");
    }

    [Fact]
    public async Task Register_stores_a_trimmed_lower_cased_user_with_the_decrypted_password_and_refuses_a_duplicate_or_empty_name()
    {
        // The padded, mixed-case " UCT_Reg " is stored as "uct_reg", so names are trimmed and
        // lower-cased before saving.
        int id = await Register(" UCT_Reg ");
        var row = Row(id);
        Assert.Equal("uct_reg", row.Name);
        Assert.True(HashingHelper.VerifyPasswordHash("Gizli.123", row.Hash, row.Salt));
        // A new user is created active and must change the password.
        Assert.True(row.MustChange && row.Active);
        Assert.Contains("uct_reg", await (await Admin.GetAsync("/v1/User/GetUsers")).Content.ReadAsStringAsync());

        // "uct_REG" normalises to the existing "uct_reg", so the duplicate check works on the
        // normalised name.
        var again = new { FirstName = "Ucu", LastName = "Test", DorlariaDepotNo = 1, DorlariaUserNo = (short)1, DorlariaCurrentCode = "P1", UserName = "uct_REG", Password = Encrypt("Gizli.123") };
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/Register", again), "Kullanıcı adı zaten mevcut.");
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/Register", again with { UserName = "" }), "Kullanıcı adı girilmesi zorunludur.");
    }

    [Fact]
    public async Task UpdateUser_renames_in_lower_case_and_refuses_an_unknown_user()
    {
        int id = await Register("uct_upd");
        // The padded, mixed-case name checks that UpdateUser normalises the same way Register
        // does.
        var model = new { Id = id, FirstName = "Yeni", LastName = "Soyad", DorlariaDepotNo = 2, DorlariaUserNo = (short)3, DorlariaCurrentCode = "P2", UserName = " UCT_Upd2 " };
        var user = await Json(await Admin.PostAsJsonAsync("/v1/User/UpdateUser", model));
        Assert.Equal("uct_upd2", user.GetProperty("userName").GetString());
        Assert.Equal("uct_upd2", Row(id).Name);
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/UpdateUser", model with { Id = 99999 }), "Kullanıcı kaydı bulunamadı");
    }

    [Fact]
    public async Task PasswordChangeByManager_sets_the_decrypted_password_and_forces_a_change()
    {
        int id = await Register("uct_pwm");
        // A manager-set password is stored decrypted, and MustChange is left true.
        Assert.Equal(HttpStatusCode.OK, (await Admin.PostAsJsonAsync("/v1/User/PasswordChangeByManager", new { Id = id, Password = Encrypt("Yeni.456") })).StatusCode);
        var row = Row(id);
        Assert.True(HashingHelper.VerifyPasswordHash("Yeni.456", row.Hash, row.Salt));
        Assert.True(row.MustChange);
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/PasswordChangeByManager", new { Id = 99999, Password = Encrypt("Yeni.456") }), "Kullanıcı kaydı bulunamadı");
        // User 2 holds the UserPasswordChange role but still may not change the admin's password.
        var manager = app.Client(2, "yonetici", "UserPasswordChange");
        await AssertRefused(await manager.PostAsJsonAsync("/v1/User/PasswordChangeByManager", new { Id = 1, Password = Encrypt("Yeni.456") }), "Admin kullanıcısının");
        // Re-reads user 1 to prove the refused call left the admin's hash unchanged.
        Assert.False(HashingHelper.VerifyPasswordHash("Yeni.456", Row(1).Hash, Row(1).Salt));
    }

    [Fact]
    public async Task PasswordChangeByUser_changes_the_callers_own_password_and_clears_the_forced_change()
    {
        int id = await Register("uct_pwu");
        // No role is given, so the call succeeds only because the caller changes its own password.
        // Unlike a manager change, this clears MustChange.
        var own = app.Client(id, "uct_pwu");
        Assert.Equal(HttpStatusCode.OK, (await own.PostAsJsonAsync("/v1/User/PasswordChangeByUser", new { Id = id, Password = Encrypt("Kendi.789") })).StatusCode);
        var row = Row(id);
        Assert.True(HashingHelper.VerifyPasswordHash("Kendi.789", row.Hash, row.Salt));
        Assert.False(row.MustChange);
    }

    [Fact]
    public async Task PassiveUser_and_ActiveUser_toggle_a_user_shown_in_GetPassiveUsers()
    {
        int id = await Register("uct_pas");
        Assert.Equal(HttpStatusCode.OK, (await Admin.PostAsync($"/v1/User/PassiveUser?id={id}", null)).StatusCode);
        Assert.Contains("uct_pas", await (await Admin.GetAsync("/v1/User/GetPassiveUsers")).Content.ReadAsStringAsync());
        // A second PassiveUser call is refused, because only an active user can be made passive.
        await AssertRefused(await Admin.PostAsync($"/v1/User/PassiveUser?id={id}", null), "Kullanıcı kaydı bulunamadı veya aktif değil.");

        // Reactivation restores IsActive and removes the user from the GetPassiveUsers list.
        Assert.Equal(HttpStatusCode.OK, (await Admin.PostAsync($"/v1/User/ActiveUser?id={id}", null)).StatusCode);
        Assert.True(Row(id).Active);
        Assert.DoesNotContain("uct_pas", await (await Admin.GetAsync("/v1/User/GetPassiveUsers")).Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task GetOperationClaims_lists_every_claim_but_Admin()
    {
        // Collects only the claim names. The admin role must be absent even though the caller
        // holds it.
        var names = (await Json(await Admin.GetAsync("/v1/User/GetOperationClaims"))).EnumerateArray().Select(x => x.GetProperty("name").GetString()).ToList();
        Assert.Contains("UserList", names);
        Assert.Contains("CurrentMovements", names);
        Assert.DoesNotContain("Admin", names);
    }

    [Fact]
    public async Task UserAssignClaims_replaces_the_claims_with_their_parents_and_refuses_Admin_the_admin_user_and_unknown_roles()
    {
        int id = await Register("uct_clm");
        // Only the two leaf roles are sent, and the stored set also holds every ancestor.
        Assert.Equal(HttpStatusCode.OK, (await Admin.PostAsJsonAsync("/v1/User/UserAssignClaims", new { Id = id, Roles = new[] { "UserAdd", "QuantityInDepots" } })).StatusCode);
        // UserAdd (3) under UserList (2); QuantityInDepots (20) under QuantityInSelfDepot (19) under StockList (8).
        Assert.Equal(new[] { 2, 3, 8, 19, 20 }, Ids($"SELECT OperationClaimId FROM UserOperationClaims WHERE UserId = {id}"));

        // Three refusals follow: assigning the Admin role, changing user 1's roles, and a name
        // matching no claim.
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/UserAssignClaims", new { Id = id, Roles = new[] { "Admin" } }), "Admin rolü atanamaz.");
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/UserAssignClaims", new { Id = 1, Roles = new[] { "UserList" } }), "Admin kullanıcısının rolü değiştirilemez.");
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/UserAssignClaims", new { Id = id, Roles = new[] { "NoSuchRole" } }), "Rollerde yanlışlık var.");
    }

    [Fact]
    public async Task GetScreens_lists_the_screens()
    {
        var screens = (await Json(await Admin.GetAsync("/v1/User/GetScreens"))).EnumerateArray().ToList();
        // The endpoint must return one entry per element of ScreensContainer.ScreenList.
        Assert.Equal(Domain.Aldara.Constants.ScreensContainer.ScreenList.Length, screens.Count);
        Assert.Contains(screens, x => x.GetProperty("id").GetInt32() == 7);
    }

    [Fact]
    public async Task UserAssignScreens_adds_parents_prunes_a_parent_without_a_chosen_child_and_refuses_an_unknown_screen()
    {
        int id = await Register("uct_scr");
        // A local function, so every call re-queries the current assignment.
        List<int> Screens() => Ids($"SELECT ScreenId FROM UserScreens WHERE UserId = {id}");

        // Sending only screen 7 stores its ancestors 5 and 6 as well.
        Assert.Equal(HttpStatusCode.OK, (await Admin.PostAsJsonAsync("/v1/User/UserAssignScreens", new { Id = id, Screens = new[] { 7 } })).StatusCode);
        Assert.Equal(new[] { 5, 6, 7 }, Screens());
        // Stoklar (6) alone has no chosen child, so it and Kartlar (5) are pruned.
        Assert.Equal(HttpStatusCode.OK, (await Admin.PostAsJsonAsync("/v1/User/UserAssignScreens", new { Id = id, Screens = new[] { 6, 1 } })).StatusCode);
        // The earlier 5, 6 and 7 are gone, which shows that an assignment replaces the previous
        // set instead of adding to it.
        Assert.Equal(new[] { 1 }, Screens());
        // An id matching no screen refuses the whole request.
        await AssertRefused(await Admin.PostAsJsonAsync("/v1/User/UserAssignScreens", new { Id = id, Screens = new[] { 999 } }), "Ekran atamasında yanlışlık var.");
    }
}
