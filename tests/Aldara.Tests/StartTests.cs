using System.Net;
using System.Net.Http.Json;
using LicenceStandIn;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Utilities;

namespace Aldara.Tests;

/// <summary>The start as Program.cs joins it: licence refusal, JWT from TokenOptions, ByPass header.</summary>
[Collection("app")]
public sealed class StartTests(AppFixture app)
{
    [Fact]
    public async Task Login_of_a_known_user_stops_at_the_licence_refusal()
    {
        var configuration = app.Factory.Services.GetRequiredService<IConfiguration>();
        var publicKey = PublicKey(configuration["FrontEndPasswordPrivateKey"]);
        var response = await app.Factory.CreateClient().PostAsJsonAsync("/v1/Auth/Login",
            new { UserName = "Admin ", Password = CryptographyTools.EncryptRsa("Aldara2023!", publicKey), AuthenticatorCode = 123456 });
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains(LicenceServer.RefusalMessage, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task A_secured_endpoint_takes_a_token_from_TokenOptions_and_refuses_a_request_without_one()
    {
        var withToken = await app.Client(1, "admin", "Admin").GetAsync("/v1/User/GetUsers");
        Assert.Equal(HttpStatusCode.OK, withToken.StatusCode);
        Assert.Contains("yonetici", await withToken.Content.ReadAsStringAsync());

        var withoutToken = await app.Factory.CreateClient().GetAsync("/v1/User/GetUsers");
        Assert.Equal(HttpStatusCode.Unauthorized, withoutToken.StatusCode);
    }

    [Fact]
    public async Task The_ByPass_header_passes_a_method_that_allows_it_and_not_one_that_does_not()
    {
        var configuration = app.Factory.Services.GetRequiredService<IConfiguration>();
        var client = app.Factory.CreateClient();
        client.DefaultRequestHeaders.Add(configuration["ByPassOptions:Name"], configuration["ByPassOptions:Key"]);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/v1/Common/DorlariaTypes")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/v1/User/GetUsers")).StatusCode);
    }

    internal static string PublicKey(string privateKey)
    {
        using var rsa = System.Security.Cryptography.RSA.Create();
        rsa.ImportPkcs8PrivateKey(Convert.FromBase64String(privateKey), out _);
        return Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo());
    }
}
