using Domain.Aldara.Entities;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Security.HashingHelper;

namespace Business.Rules;

/// <summary>
/// Login and token checks. A wrong user name and a wrong password give the same message, so a
/// caller cannot learn which user names exist.
/// </summary>
public static class AuthRules
{
    internal static void UserShouldExistsByUserNameWhenLogin(User user)
    {
        if (user == null)
            throw new AuthenticationException("Kullanıcı adı veya şifre yanlış girildi.");
    }

    internal static void PasswordShouldVerifiedWhenLogin(User user, string password)
    {
        if (user?.PasswordHash == null || user.PasswordSalt == null)
            throw new AuthenticationException("Kullanıcı adı veya şifre yanlış girildi.");

        if (!HashingHelper.VerifyPasswordHash(password ?? string.Empty, user.PasswordHash, user.PasswordSalt))
            throw new AuthenticationException("Kullanıcı adı veya şifre yanlış girildi.");
    }

    internal static void UserShouldExistsAndActiveByUserNameWhenLogin(User user)
    {
        if (user == null)
            throw new AuthenticationException("Kullanıcı adı veya şifre yanlış girildi.");

        if (!user.IsActive)
            throw new AuthenticationException("Kullanıcı pasif durumdadır.");
    }

    internal static void RefreshTokenShouldBeExists(RefreshToken refreshToken)
    {
        if (refreshToken == null)
            throw new AuthenticationException("Oturum bulunamadı.");
    }

    /// <summary>
    /// A token is active while it is neither revoked nor expired.
    /// </summary>
    internal static void RefreshTokenShouldBeActive(RefreshToken refreshToken)
    {
        if (refreshToken == null || refreshToken.Revoked != null || refreshToken.Expires < DateTime.Now)
            throw new AuthenticationException("Oturum sonlandırıldı.");
    }
}
