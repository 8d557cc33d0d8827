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
    /// A byte, so only codes from 0 to 255 fit.
    /// </summary>
    public byte AuthenticatorCode { get; set; } = 0;
}
