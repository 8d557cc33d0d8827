using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Security.Enums;

namespace QUASATEC.Core.Security.Dtos;

public class UserForLoginDto : IDto
{
    public string UserName { get; set; }
    public string Password { get; set; }
    public AuthenticatorType? AuthenticatorCode { get; set; }
}
