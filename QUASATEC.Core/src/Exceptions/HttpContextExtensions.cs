/*
 * Serializes any object with Newtonsoft.Json and the shared default settings, setting the JSON
 * content type and status code before the body is written.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using QUASATEC.Core.Constants;

namespace QUASATEC.Core.Exceptions;

public static class HttpContextExtensions
{
    internal static async Task WriteResponseAsync(this HttpContext context, object resultObj, int statusCode)
    {
        context.Response.ContentType = "application/json";
        context.Response.StatusCode = statusCode;

        var json = JsonConvert.SerializeObject(resultObj, Settings.DefaultJsonSetting);

        await context.Response.WriteAsync(json);
    }
}
