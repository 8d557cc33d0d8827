/*
 * Issues signed JWT access tokens and fills in refresh tokens for a user. The constructor reads
 * token settings once from the TokenOptions configuration section. CreateToken sets the expiry,
 * builds HMAC-SHA512 credentials from the configured secret, gathers claims through SetClaims and
 * serializes the token. CreateJwtSecurityToken reads the expiry from a field that CreateToken
 * assigns first, so that assignment must precede it.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.IdentityModel.Tokens;
using QUASATEC.Core.Security.Encryption;
using QUASATEC.Core.Security.Entities;
using QUASATEC.Core.Security.Extensions;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Security.Cryptography;

namespace QUASATEC.Core.Security.JWT;

public class JwtHelper : ITokenHelper
{
    public readonly IConfiguration Configuration;
    private readonly TokenOptions _tokenOptions;
    /// <summary>
    /// Set by CreateToken and read by CreateJwtSecurityToken within the same call, so the returned
    /// Expiration matches the token's expiry.
    /// </summary>
    private DateTime _accessTokenExpiration;

    public JwtHelper(IConfiguration configuration)
    {
        Configuration = configuration;
        // If the section is absent, Get yields null and CreateToken then throws
        // NullReferenceException.
        _tokenOptions = configuration.GetSection("TokenOptions").Get<TokenOptions>();
    }

    public AccessToken CreateToken(User user, IList<OperationClaim> operationClaims, string name = "",
        string email = "", ICollection<Claim>? claims = null)
    {
        // The setting is in minutes, so 60 gives a token valid one hour from local now.
        _accessTokenExpiration = DateTime.Now.AddMinutes(_tokenOptions.AccessTokenExpiration);
        var securityKey = SecurityKeyHelper.CreateSecurityKey(_tokenOptions.SecurityKey ?? string.Empty);
        var signingCredentials = SigningCredentialsHelper.CreateSigningCredentials(securityKey);
        var jwt = CreateJwtSecurityToken(new TokenDto(_tokenOptions, user, signingCredentials, operationClaims, name,
            email, claims));
        var jwtSecurityTokenHandler = new JwtSecurityTokenHandler();
        var accessToken = jwtSecurityTokenHandler.WriteToken(jwt);
        return new AccessToken
        {
            Token = accessToken,
            Expiration = _accessTokenExpiration
        };
    }

    /// <summary>
    /// Fills the supplied refresh token in place, with a random value, local creation time,
    /// seven-day expiry and the requesting IP.
    /// </summary>
    public void CreateRefreshToken(RefreshToken refreshToken, User user, string ipAddress)
    {
        refreshToken.UserId = user.Id;
        refreshToken.Token = RandomRefreshToken();
        refreshToken.Expires = DateTime.Now.AddDays(7);
        refreshToken.Created = DateTime.Now;
        refreshToken.CreatedByIp = ipAddress;
    }

    private JwtSecurityToken CreateJwtSecurityToken(TokenDto dto)
    {
        var issuer = dto.TokenOptions.Issuer;
        var audience = dto.TokenOptions.Audience;
        var expires = _accessTokenExpiration;
        var notBefore = DateTime.Now;
        var claims = SetClaims(dto);
        var signingCredentials = dto.SigningCredentials;
        return new JwtSecurityToken(issuer, audience, claims, notBefore, expires, signingCredentials);
    }

    /// <summary>
    /// Adds claims in this order: name, email, user id as NameIdentifier, user name, must-change
    /// flag, one role per operation claim name, then any extra claims unchanged. GetUserId reads
    /// the NameIdentifier claim back.
    /// </summary>
    private static List<Claim> SetClaims(TokenDto dto)
    {
        var claims = new List<Claim>();
        claims.AddName(dto.Name);
        claims.AddEmail(dto.Email);
        claims.AddNameIdentifier(dto.User.Id.ToString());
        claims.AddUserName(dto.User.UserName ?? string.Empty);
        claims.AddMustPasswordChange(dto.User.MustPasswordChange);
        claims.AddRoles(dto.OperationClaims.Select(x => x.Name).ToArray()!);
        if (dto.Claims != null) claims.AddRange(dto.Claims);
        return claims;
    }

    private static string RandomRefreshToken()
    {
        // 32 random bytes encode to a 44-character Base64 token.
        var randomBytes = new byte[32];
        using var rng = RandomNumberGenerator.Create();
        rng.GetBytes(randomBytes);
        return Convert.ToBase64String(randomBytes);
    }

    /// <summary>
    /// Bundles CreateToken's inputs for CreateJwtSecurityToken and SetClaims.
    /// </summary>
    private record TokenDto(
        TokenOptions TokenOptions,
        User User,
        SigningCredentials SigningCredentials,
        IList<OperationClaim> OperationClaims,
        string Name,
        string Email,
        ICollection<Claim>? Claims);
}
