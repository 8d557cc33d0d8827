using Models.Abstract;
using System.Text.Json.Serialization;

namespace Models.Models.Auth;

/// <summary>
/// Login request. No JsonPropertyName attributes, so serializer options decide the field names.
/// </summary>
public sealed class LoginModel : IRequestModel
{
    public string UserName { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
    /// <summary>
    /// An int, so a six-digit authenticator code fits.
    /// </summary>
    public int AuthenticatorCode { get; set; } = 0;
}
