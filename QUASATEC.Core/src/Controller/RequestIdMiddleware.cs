/*
 * Rejects POST requests whose X-Request-ID header is not a GUID or was already seen. Seen IDs are
 * kept with the UTC time they were added in a static dictionary shared by all requests in the
 * process. After each request, entries older than five minutes are removed, so a repeated ID is
 * caught only within that window. Requests without the header, and non-POST requests, pass
 * unchecked.
 */
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace QUASATEC.Core.Controller;

public class RequestIdMiddleware
{
    private static readonly ConcurrentDictionary<Guid, DateTime> _requestIds = new();

    private static readonly TimeSpan _expirationTime = TimeSpan.FromMinutes(5);

    private readonly RequestDelegate _next;

    public RequestIdMiddleware(RequestDelegate next)
    {
        _next = next;
    }

    public async Task InvokeAsync(HttpContext context)
    {
        if (context.Request.Method == "POST" &&
            context.Request.Headers.TryGetValue("X-Request-ID", out var requestIdHeader))
            if (!Guid.TryParse(requestIdHeader, out var requestId) || !IsRequestIdUnique(requestId))
                throw new Exception("Geçersiz veya tekrarlanan X-Request-ID");

        // Cleanup runs only after the rest of the pipeline returns, so a later step that throws
        // skips it for that request.
        await _next(context);

        // İstek sonlandığında eski request ID'lerini temizle
        CleanUpExpiredRequestIds();
    }

    /// <summary>
    /// TryAdd fails when the ID is already present, so the second POST reusing a GUID inside the
    /// window is rejected.
    /// </summary>
    private static bool IsRequestIdUnique(Guid requestId)
    {
        // Yeni request ID'yi sözlüğe ekle
        return _requestIds.TryAdd(requestId, DateTime.UtcNow);
    }

    private static void CleanUpExpiredRequestIds()
    {
        // For example, at 12:10 UTC the cutoff is 12:05, so an ID added at 12:04 is removed.
        var cutoff = DateTime.UtcNow - _expirationTime;
        // Süresi geçmiş request ID'leri temizle
        foreach (var key in _requestIds.Keys)
            if (_requestIds.TryGetValue(key, out var addedAt) && addedAt < cutoff)
                _requestIds.TryRemove(key, out _);
    }
}

public static class RequestIdMiddlewareExtensions
{
    public static IApplicationBuilder UseRequestId(this IApplicationBuilder app)
    {
        // Middleware'i pipeline'a ekle
        return app.UseMiddleware<RequestIdMiddleware>();
    }
}
