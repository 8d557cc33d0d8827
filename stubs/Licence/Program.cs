// Stand-in for the licence server (not the real one): it answers every module request with a refusal,
// so a login stops at the licence check. Start: dotnet run --project stubs/Licence -- --urls http://127.0.0.1:5180
namespace LicenceStandIn;

public static class LicenceServer
{
    public const string RefusalMessage = "Lisans doğrulanamadı: lisans sunucusu isteği reddetti.";

    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        app.MapPost("/Licence/ModuleControl", () => Results.Json(
            new { Status = false, Message = RefusalMessage, Data = (object)null },
            statusCode: StatusCodes.Status403Forbidden));
        return app;
    }

    public static void Main(string[] args) => Create(args).Run();
}
