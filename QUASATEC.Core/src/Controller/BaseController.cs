/*
 * Gives derived controllers a helper that reports the caller's IP address.
 */
using Microsoft.AspNetCore.Mvc;

namespace QUASATEC.Core.Controller;

public abstract class BaseController : ControllerBase
{
    protected string GetIpAddress()
    {
        if (Request.Headers.TryGetValue("X-Forwarded-For", out var realRemoteIp))
        {
            // The header value is returned as sent, which may be several comma-separated
            // addresses.
            return realRemoteIp;
        }

        var result = HttpContext.Connection.RemoteIpAddress?.MapToIPv4().ToString();
        // Returns "NaN" when the connection has no remote address.
        return result ?? "NaN";
    }
}
