/*
 * Groups the result of a login: an access token with its expiry, a refresh token with its own
 * expiry, and the user's details, each of which may be null.
 */
using Models.Abstract;
using Models.Models.User;

namespace Models.Models.Auth;

public sealed class TokenModel : IResponseModel
{
    public AccessTokenModel? AccessToken { get; set; }
    public RefreshTokenModel? RefreshToken { get; set; }
    public UserModel? UserInfo { get; set; }
}

public sealed class RefreshTokenModel : IResponseModel
{
    public string? Token { get; set; }
    public DateTime Expires { get; set; }
}

public sealed class AccessTokenModel : IResponseModel
{
    public string? Token { get; set; }
    public DateTime Expiration { get; set; }
}
