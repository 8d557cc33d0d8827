/*
 * Constant claim type URIs identifying the user-name and must-change-password claims in a
 * principal.
 */
namespace QUASATEC.Core.Security.Extensions;

public class CustomClaimTypes
{
    public const string MustChangePassword = "http://userswithoutidentity/claims/mustchangepassword";
    public const string UserName = "http://userswithoutidentity/claims/username";
}
