using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Interfaces;

namespace Business.Rules;

/// <summary>
/// Rules for application users. Static overloads check a user or a request that the caller
/// already holds; the instance members query the database themselves, each with its own context.
/// Id 1 is the built-in admin account.
/// </summary>
public class UserRules(IUserDal userDal, IDbContextFactory<AldaraDbContext> factory) : IBusinessRule
{
    private const int AdminUserId = 1;

    internal static void UserShouldExists(User user)
    {
        if (user == null)
            throw new BusinessException("Kullanıcı kaydı bulunamadı.");
    }

    internal static void UserShouldExistsAndActive(User user)
    {
        if (user == null || !user.IsActive)
            throw new BusinessException("Kullanıcı kaydı bulunamadı veya aktif değil.");
    }

    internal void UserShouldExistsById(int id)
    {
        using AldaraDbContext context = factory.CreateDbContext();
        bool exists = userDal.IsExists(x => x.Id == id, false, context.Users);
        if (!exists)
            throw new BusinessException("Kullanıcı kaydı bulunamadı.");
    }

    internal void UserShouldExistsAndActiveById(int id)
    {
        using AldaraDbContext context = factory.CreateDbContext();
        bool exists = userDal.IsExists(x => x.Id == id && x.IsActive, false, context.Users);
        if (!exists)
            throw new BusinessException("Kullanıcı kaydı bulunamadı veya aktif değil.");
    }

    /// <summary>
    /// Pass the id when updating: the user's own record then does not count as a duplicate. When
    /// adding, the default 0 matches no user, so any user with the name fails.
    /// </summary>
    internal void UserNameCanNotBeDuplicated(string userName, int id = 0)
    {
        if (string.IsNullOrWhiteSpace(userName))
            throw new BusinessException($"Geçersiz değer : {nameof(userName)} : {userName}");

        string name = userName.Trim();
        using AldaraDbContext context = factory.CreateDbContext();
        bool exists = userDal.IsExists(x => x.UserName == name && x.Id != id, false, context.Users);
        if (exists)
            throw new BusinessException("Kullanıcı adı zaten mevcut.");
    }

    /// <summary>
    /// The admin account, and any user holding the Admin role, cannot have its roles or screens
    /// changed, nor its password set by a manager.
    /// </summary>
    internal void UserCanNotEditAtAdminUser(int id)
    {
        if (id == AdminUserId)
            throw new BusinessException("Admin kullanıcısının rolü değiştirilemez.");

        using AldaraDbContext context = factory.CreateDbContext();
        bool isAdmin = userDal.IsExists(x => x.Id == id && x.UserOperationClaims.Any(c => c.OperationClaim.Name == OperationClaims.Admin), false, context.Users);
        if (isAdmin)
            throw new BusinessException("Admin kullanıcısının rolü değiştirilemez.");
    }

    internal static void AdminCanNotAssignClaim(IList<string> roles)
    {
        if (roles != null && roles.Any(x => string.Equals(x?.Trim(), OperationClaims.Admin, StringComparison.OrdinalIgnoreCase)))
            throw new BusinessException("Admin rolü atanamaz.");
    }

    /// <summary>
    /// Every requested role name must be the name of a stored operation claim.
    /// </summary>
    internal static void AssignRolesShouldBeRecordInDatabase(IList<string> roles, List<OperationClaim> operationClaims)
    {
        if (roles == null)
            return;

        if (roles.Any(role => operationClaims == null || !operationClaims.Any(x => x.Name == role)))
            throw new BusinessException("Rollerde yanlışlık var.");
    }

    /// <summary>
    /// Every requested screen id must be the id of a stored screen.
    /// </summary>
    internal static void AssignScreensShouldBeRecordInDatabase(IList<int> screens, List<Screen> screenList)
    {
        if (screens == null)
            return;

        if (screens.Any(id => screenList == null || !screenList.Any(x => (int)x.Id == id)))
            throw new BusinessException("Ekran atamasında yanlışlık var.");
    }
}
