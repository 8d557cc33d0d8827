/*
 * Issues and manages login sessions: Login checks credentials and returns a JWT access token with
 * a stored refresh token, RefreshToken trades a presented refresh token for a new pair, and
 * RevokeToken ends a session. Each public method opens its own AldaraDbContext from the factory
 * and passes that context through the helpers, so the refresh-token reads and writes of one call
 * share it. Refresh tokens form a chain through ReplacedByToken: rotation revokes the old token
 * and records its successor. Presenting a revoked token revokes its first still-active descendant.
 * Login and RefreshToken prune the user's stale tokens after adding the new one.
 */
#region Using Directives

using AutoMapper;
using Business.Abstract;
using Business.Rules;
using Business.ExternalApi.Licence;
using Business.Validators.Auth;
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using DataAccess.Dorlaria.Abstract;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Models.Models.Auth;
using Models.Models.User;
using QUASATEC.Core.Aspects.Autofac.Validation;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Security.JWT;
using QUASATEC.Core.Utilities;
using System.Security.Claims;

#endregion

namespace Business.Concrete;

public class AuthManager : IAuthService, IBusinessService
{
    private readonly IUserDal _userDal;
    private readonly IRefreshTokenDal _refreshTokenDal;
    private readonly ITokenHelper _tokenHelper;
    /// <summary>
    /// Read from the "TokenOptions" configuration section; in this class only RefreshTokenTTL is
    /// used, as the age in days a revoked or expired token must reach before deletion.
    /// </summary>
    private readonly TokenOptions _tokenOptions;
    private readonly IDbContextFactory<AldaraDbContext> _contextFactory;
    private readonly IMapper _mapper;
    private readonly ILicenceApi _licenceApi;
    private readonly ICompanyDal _companyDal;

    public AuthManager(IConfiguration configuration, IDbContextFactory<AldaraDbContext> factory, IUserDal userDal, IRefreshTokenDal refreshTokenDal, ITokenHelper tokenHelper, IMapper mapper, ILicenceApi licenceApi, ICompanyDal companyDal)
    {
        _licenceApi = licenceApi;
        _companyDal = companyDal;
        _contextFactory = factory;
        _mapper = mapper;
        _userDal = userDal;
        _refreshTokenDal = refreshTokenDal;
        _tokenHelper = tokenHelper;
        _tokenOptions = configuration.GetSection("TokenOptions").Get<TokenOptions>();
    }

    [ValidationAspect(typeof(LoginValidator))]
    public TokenModel Login(LoginModel loginModel, string ipAddress, string passwordPrivateKey)
    {
        using var context = _contextFactory.CreateDbContext();

        // The lookup uses the trimmed lower-case form, so " Admin " is searched as "admin".
        loginModel.UserName = loginModel.UserName.Trim().ToLower();

        // With a private key the password arrives RSA-encrypted and is decrypted before
        // verification, with null treated as an empty string; without a key it is used as sent.
        if (!string.IsNullOrWhiteSpace(passwordPrivateKey))
            loginModel.Password = CryptographyTools.DecryptRsa(loginModel.Password ?? string.Empty, passwordPrivateKey);

        // Claims are loaded because CreateAccessToken reads them, and refresh tokens and screens
        // come along for the UserModel mapping; the false argument disables tracking.
        User? user = _userDal.Get(x => x.UserName == loginModel.UserName, x => x.Include(u => u.UserOperationClaims).ThenInclude(u => u.OperationClaim).Include(u => u.RefreshTokens).Include(u => u.UserScreens).ThenInclude(u => u.Screen), false, context.Set<User>());

        // This receives the user before the existence rule runs, so it may be given null for an
        // unknown name.
        // The licence is asked for with the licensee's tax number: the ERP's company 0.
        _licenceApi.GetModule(_companyDal.Get(x => x.fir_sirano == 0, enableTracking: false)?.fir_FVergiNo).GetAwaiter().GetResult();
        AppStatic.ModuleControl(user!);

        AuthRules.UserShouldExistsByUserNameWhenLogin(user);
        AuthRules.PasswordShouldVerifiedWhenLogin(user!, loginModel.Password);
        AuthRules.UserShouldExistsAndActiveByUserNameWhenLogin(user);

        // Each creation step that returns null is turned into an AuthenticationException, so no
        // partial TokenModel is returned.
        AccessToken accessToken = CreateAccessToken(user!) ?? throw new AuthenticationException();

        RefreshToken refreshTokenEntity = CreateRefreshToken(user!, ipAddress) ?? throw new AuthenticationException();

        RefreshToken addedRefreshToken = AddRefreshToken(refreshTokenEntity, context) ?? throw new AuthenticationException();

        // Pruning runs after the new token is added, on the same context.
        DeleteOldRefreshTokens(user!.Id, context);

        return new TokenModel
        {
            AccessToken = _mapper.Map<AccessTokenModel>(accessToken),
            RefreshToken = _mapper.Map<RefreshTokenModel>(addedRefreshToken),
            UserInfo = _mapper.Map<UserModel>(user),
        };
    }

    public TokenModel RefreshToken(string refreshToken, string ipAddress)
    {
        using var context = _contextFactory.CreateDbContext();

        // A null token is rejected with an exception here, whereas RevokeToken simply returns.
        if (refreshToken == null)
            throw new AuthenticationException();

        RefreshToken refreshTokenEntity = GetRefreshTokenByToken(refreshToken, context);

        AuthRules.RefreshTokenShouldBeExists(refreshTokenEntity);

        // kullanıcının eski refresh tokenınını kontrol et
        if (refreshTokenEntity.Revoked is not null)
            RevokeDescendantRefreshTokens(refreshTokenEntity, ipAddress, "İptal edilen üst token yeniden kullanılmaya çalışıldı.", context);

        // Runs after the descendant revocation, so that revocation is carried out before this rule
        // is evaluated.
        AuthRules.RefreshTokenShouldBeActive(refreshTokenEntity);

        UserRules.UserShouldExistsAndActive(refreshTokenEntity!.User);

        // The old token is revoked with the new token's value as its ReplacedByToken; the new
        // token itself is saved only on the next line.
        RefreshToken newRefreshToken = RotateRefreshToken(refreshTokenEntity.User, refreshTokenEntity, ipAddress, context);

        RefreshToken addedRefreshToken = AddRefreshToken(newRefreshToken, context) ?? throw new AuthenticationException();

        DeleteOldRefreshTokens(refreshTokenEntity.UserId, context);

        AccessToken newAccessToken = CreateAccessToken(refreshTokenEntity.User) ?? throw new AuthenticationException();

        // Unlike Login, UserInfo is left unset here.
        return new TokenModel
        {
            AccessToken = _mapper.Map<AccessTokenModel>(newAccessToken),
            RefreshToken = _mapper.Map<RefreshTokenModel>(addedRefreshToken)
        };
    }

    public void RevokeToken(string refreshToken, string ipAddress)
    {
        // A missing token is ignored silently.
        if (refreshToken == null)
            return;

        using var context = _contextFactory.CreateDbContext();

        RefreshToken refreshTokenEntity = GetRefreshTokenByToken(refreshToken, context);
        AuthRules.RefreshTokenShouldBeExists(refreshTokenEntity);
        AuthRules.RefreshTokenShouldBeActive(refreshTokenEntity);

        RevokeRefreshToken(refreshTokenEntity!, ipAddress, "Çıkış yapılarak iptal edildi.");
    }

    #region Helper Methods

    private AccessToken? CreateAccessToken(User user)
    {
        // Copies each loaded claim's Id, Name and Description into the core claim type; both Login
        // and GetRefreshTokenByToken include UserOperationClaims with OperationClaim for this.
        var claims = user.UserOperationClaims.Select(x => new QUASATEC.Core.Security.Entities.OperationClaim { Id = x.OperationClaim.Id, Name = x.OperationClaim.Name, Description = x.OperationClaim.Description }).ToList();
        // Besides operation claims, the token carries the user's Dorlaria depot, user number and
        // current code as extra claims.
        return _tokenHelper.CreateToken(user, claims, user.FirstName + " " + user.LastName, string.Empty, [
            new Claim("DorlariaDepotNo", $"{user.DorlariaDepotNo}"),
            new Claim("DorlariaUserNo", $"{user.DorlariaUserNo}"),
            new Claim("DorlariaCurrentCode", user.DorlariaCurrentCode)
        ]);
    }

    /// <summary>
    /// Fills an empty entity through the token helper and returns that same instance.
    /// </summary>
    private RefreshToken CreateRefreshToken(User user, string ipAddress)
    {
        var refreshToken = new RefreshToken();
        _tokenHelper.CreateRefreshToken(refreshToken, user, ipAddress);
        return refreshToken;
    }

    private RefreshToken AddRefreshToken(RefreshToken refreshToken, AldaraDbContext context) => _refreshTokenDal.AddCallback(refreshToken, context);

    /// <summary>
    /// The ! only silences nullability: an unknown token yields null, which every caller passes to
    /// RefreshTokenShouldBeExists. Tracking is on, so later changes to the entity belong to this
    /// context.
    /// </summary>
    private RefreshToken GetRefreshTokenByToken(string token, AldaraDbContext context)
    {
        RefreshToken? refreshToken = _refreshTokenDal.Get(predicate: x => x.Token == token, include: x => x.Include(u => u.User).ThenInclude(u => u.UserOperationClaims).ThenInclude(u => u.OperationClaim),
                                                          enableTracking: true, context.Set<RefreshToken>());

        return refreshToken!;
    }

    private void DeleteOldRefreshTokens(int userId, AldaraDbContext context)
    {
        // A token is deleted only if it is revoked or expired and also created at least
        // RefreshTokenTTL days ago. For example, with a TTL of 7, a token created on day 1 and
        // revoked on day 2 stays until day 8.
        var staleTokens = _refreshTokenDal.GetList(predicate: x => x.UserId == userId && (x.Revoked != null || x.Expires < DateTime.Now) && x.Created.AddDays(_tokenOptions.RefreshTokenTTL) <= DateTime.Now,
                                                orderBy: null, include: null, enableTracking: true, context.RefreshTokens);

        foreach (RefreshToken? staleToken in staleTokens)
            _refreshTokenDal.Delete(staleToken, context);
    }

    /// <summary>
    /// Walks the chain until it finds a successor that is neither revoked nor expired, then revokes
    /// it with no replacement. For example, if A was replaced by B (revoked) and B by C (active),
    /// presenting A revokes C. The walk stops at a token without ReplacedByToken or whose successor
    /// is not found.
    /// </summary>
    private void RevokeDescendantRefreshTokens(RefreshToken refreshToken, string ipAddress, string reason, AldaraDbContext context)
    {
        // üst tokenda değiştirildiği tokenı bul
        if (string.IsNullOrEmpty(refreshToken.ReplacedByToken)) return;

        RefreshToken? childToken = _refreshTokenDal.Get(x => x.Token == refreshToken.ReplacedByToken, null, true, context.RefreshTokens);

        if (childToken == null)
            return;

        // değiştirilen refresh token iptal ediliyorsa
        if (childToken.Revoked is null && childToken.Expires >= DateTime.Now)
            RevokeRefreshToken(childToken, ipAddress, reason, null, context);
        else
            RevokeDescendantRefreshTokens(childToken, ipAddress, reason, context);
    }

    /// <summary>
    /// Stamps the revocation time, IP and reason, then saves through UpdateCallback. A null
    /// replacedByToken also clears any earlier successor link.
    /// </summary>
    private RefreshToken RevokeRefreshToken(RefreshToken refreshToken, string ipAddress, string? reason = null, string? replacedByToken = null, AldaraDbContext? context = null)
    {
        refreshToken.Revoked = DateTime.Now;
        refreshToken.RevokedByIp = ipAddress;
        refreshToken.ReasonRevoked = reason;
        refreshToken.ReplacedByToken = replacedByToken;
        return _refreshTokenDal.UpdateCallback(refreshToken, false, context);
    }

    /// <summary>
    /// The new token is generated first so its Token value can be recorded on the old one; the
    /// caller adds the new token to the store.
    /// </summary>
    private RefreshToken RotateRefreshToken(User user, RefreshToken refreshToken, string ipAddress, AldaraDbContext context)
    {
        var newRefreshToken = new RefreshToken();
        _tokenHelper.CreateRefreshToken(newRefreshToken, user, ipAddress);
        RevokeRefreshToken(refreshToken, ipAddress, "Yeni tokenla değiştirildi.", newRefreshToken.Token, context);
        return newRefreshToken;
    }

    #endregion
}
