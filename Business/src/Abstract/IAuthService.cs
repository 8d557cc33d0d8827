/*
 * Declares the business contract for logging in with a client IP address and a password key,
 * renewing a token from a refresh token, and revoking a refresh token.
 */
using Models.Models.Auth;
using QUASATEC.Core.Interfaces;

namespace Business.Abstract;

public interface IAuthService : IBusinessService
{
    TokenModel Login(LoginModel loginDto, string ipAddress, string passwordPrivateKey);
    TokenModel RefreshToken(string refreshToken, string ipAddress);
    void RevokeToken(string refreshToken, string ipAddress);
}
