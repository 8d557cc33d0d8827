/*
 * Login request carrying credentials and an optional authenticator code.
 */
using QUASATEC.Core.Interfaces;

namespace QUASATEC.Core.Security.Dtos;

public class UserForLoginDto : IDto
{
    public string UserName { get; set; }
    public string Password { get; set; }
    public string? AuthenticatorCode { get; set; }
}
