/*
 * Guards an intercepted call and throws before it runs when the caller lacks access. The checks
 * run in order: an optional bypass header, the user-status hook in Delegates, the Admin role, any
 * listed role, and finally plain authentication when no roles are listed. The HTTP context and
 * configuration come from ServiceTools.
 */
using System.Security.Claims;
using Castle.DynamicProxy;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using QUASATEC.Core.Constants;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Interceptors;
using QUASATEC.Core.Security.Extensions;
using QUASATEC.Core.Utilities;

namespace QUASATEC.Core.Aspects.Autofac.Security;

public sealed class SecuredOperation : MethodInterception
{
    private readonly string _byPassKey;
    private readonly string _byPassName;
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly string[] _roles;

    public SecuredOperation(params string[] roles)
    {
        var roleString = "";
        foreach (var role in roles) roleString = roleString + role + ",";

        // Joining with commas and then splitting turns a comma-containing argument into several
        // roles. For example, ("A,B", "C") gives A, B and C, and no arguments gives an empty list.
        _roles = roleString != "" ? roleString.Substring(0, roleString.Length - 1).Split(',') : Array.Empty<string>();
        _httpContextAccessor = ServiceTools.ServiceProvider.GetService<IHttpContextAccessor>();

        // The bypass is active only when both the Name and Key settings are non-blank.
        _byPassName = ServiceTools.Configuration.GetSection("ByPassOptions:Name")?.Value;
        _byPassKey = ServiceTools.Configuration.GetSection("ByPassOptions:Key")?.Value;
    }

    protected override void OnBefore(IInvocation invocation)
    {
        if (!string.IsNullOrWhiteSpace(_byPassName) && !string.IsNullOrWhiteSpace(_byPassKey))
        {
            _httpContextAccessor.HttpContext.Request.Headers.TryGetValue(_byPassName, out var headerValue);

            // The bypass returns early only if the header equals the key and the operation lists
            // no roles or lists "ByPass". Otherwise the normal checks continue.
            if (_byPassKey == headerValue)
                if (_roles.Length == 0 || _roles.Contains("ByPass"))
                    return;
        }

        var isUserAuthenticated = _httpContextAccessor.HttpContext.User.Identity?.IsAuthenticated == true;
        VerifyUserStatus();

        var senderRoles = _httpContextAccessor.HttpContext.User.ClaimRoles() ?? new List<string>();
        if (senderRoles.Contains("Admin")) return;

        foreach (var role in _roles)
            if (senderRoles.Contains(role))
                return;

        // An empty role list admits any authenticated user, while unauthenticated callers fall
        // through to the throw.
        if (isUserAuthenticated && _roles.Length == 0) return;

        throw new AuthorizationException("Bu işlem için yetkiniz bulunmamaktadır.");
    }

    private void VerifyUserStatus()
    {
        // When no hook is registered, the status check is skipped entirely.
        if (Delegates.ControlUserStatus != null)
        {
            var userIdString = _httpContextAccessor.HttpContext.User.Claims
                .FirstOrDefault(x => x.Type == ClaimTypes.NameIdentifier)?.Value;

            // A missing NameIdentifier claim is passed to the hook as -9999. A non-numeric claim
            // makes Convert.ToInt32 throw FormatException.
            var userId = Convert.ToInt32(userIdString ?? "-9999");
            var hasUserPermission = Delegates.ControlUserStatus(userId);

            if (!hasUserPermission)
                throw new AuthenticationException("Bu işlem için yetkiniz bulunmamaktadır.");
        }
    }
}
