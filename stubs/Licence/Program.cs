// Stand-in for the licence server (not the real one): it answers every module request with a refusal,
// so a login stops at the licence check. Start: dotnet run --project stubs/Licence -- --urls http://127.0.0.1:5180
var app = WebApplication.CreateBuilder(args).Build();
app.MapPost("/Licence/ModuleControl", () => Results.Json(
    new { Status = false, Message = "Lisans doğrulanamadı: bu sunucu bir lisans sunucusu yerine geçer ve her isteği reddeder.", Data = (object)null },
    statusCode: StatusCodes.Status403Forbidden));
app.Run();
