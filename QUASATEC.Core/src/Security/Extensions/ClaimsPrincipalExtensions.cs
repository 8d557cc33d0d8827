/*
 * Reads claim values from a principal; a null principal makes the list methods return null.
 */
using System.Security.Claims;

namespace QUASATEC.Core.Security.Extensions;

public static class ClaimsPrincipalExtensions
{
    public static List<string>? Claims(this ClaimsPrincipal claimsPrincipal, string claimType)
    {
        var result = claimsPrincipal?.FindAll(claimType);
        return result?.Select(x => x.Value).ToList();
    }

    public static List<string>? ClaimRoles(this ClaimsPrincipal claimsPrincipal)
    {
        return claimsPrincipal?.Claims(ClaimTypes.Role);
    }

    public static int GetUserId(this ClaimsPrincipal claimsPrincipal)
    {
        // A missing NameIdentifier claim or a null principal yields 0, and a non-numeric value
        // makes int.Parse throw FormatException.
        var userId = claimsPrincipal?.Claims(ClaimTypes.NameIdentifier)?.FirstOrDefault() ?? "0";
        return int.Parse(userId);
    }
}
