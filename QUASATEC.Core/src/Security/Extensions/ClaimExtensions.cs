using System.Security.Claims;

namespace QUASATEC.Core.Security.Extensions;

/// <summary>
/// Adds the claims a token carries. Empty names and e-mail addresses are left out.
/// </summary>
public static class ClaimExtensions
{
    public static void AddEmail(this ICollection<Claim> claims, string email)
    {
        if (!string.IsNullOrWhiteSpace(email)) claims.Add(new Claim(ClaimTypes.Email, email));
    }

    public static void AddName(this ICollection<Claim> claims, string name)
    {
        if (!string.IsNullOrWhiteSpace(name)) claims.Add(new Claim(ClaimTypes.Name, name));
    }

    public static void AddNameIdentifier(this ICollection<Claim> claims, string nameIdentifier)
    {
        claims.Add(new Claim(ClaimTypes.NameIdentifier, nameIdentifier));
    }

    public static void AddUserName(this ICollection<Claim> claims, string userName)
    {
        claims.Add(new Claim(CustomClaimTypes.UserName, userName));
    }

    public static void AddMustPasswordChange(this ICollection<Claim> claims, bool mustPasswordChange)
    {
        claims.Add(new Claim(CustomClaimTypes.MustChangePassword, mustPasswordChange.ToString(), ClaimValueTypes.Boolean));
    }

    /// <summary>
    /// One role claim per name; SecuredOperation reads them back with ClaimRoles.
    /// </summary>
    public static void AddRoles(this ICollection<Claim> claims, string[] roles)
    {
        foreach (var role in roles.Where(x => !string.IsNullOrWhiteSpace(x)))
            claims.Add(new Claim(ClaimTypes.Role, role));
    }
}
