/*
 * Declares user management. It covers lookups, creating and updating users, password changes by a
 * manager or by the user, claim and screen assignment, and setting a user passive or active.
 */
using Models.Common;
using Models.Models.User;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Abstract;

public interface IUserService : IBusinessService
{
    // Get
    UserModel GetUserById(int id);
    UserModel GetUserByUserName(string userName);
    List<UserListModel> GetUsers();
    /// <summary>
    /// This is the only asynchronous member here. It combines paging with a DynamicModel filter.
    /// </summary>
    Task<EnumerableModel<UserListModel>> GetDynamicUsers(PageRequest pageRequest, DynamicModel dynamic);
    List<UserListModel> GetPassiveUsers();
    List<OperationClaimListModel> GetOperationClaims();

    // Add
    UserModel AddUser(UserAddModel userDto);

    // Update
    UserModel UpdateUser(UserUpdateModel userDto);

    // Change Password
    void PasswordChangeByManager(UserPasswordModel userPasswordDto);
    /// <summary>
    /// Both password paths take the same UserPasswordModel, so the method chosen, not the model,
    /// separates a manager change from a self change.
    /// </summary>
    void PasswordChangeByUser(UserPasswordModel userPasswordDto);
    
    // Assign Claim
    void AssignClaims(UserClaimModel userClaimDto);

    // Passive
    void PassiveUser(int id);
    void ActiveUser(int id);
    /// <summary>
    /// Returns a bool for a user id, alongside the calls that set a user passive or active.
    /// </summary>
    bool UserStatus(int id);

    // Screen
    List<ScreenListModel> GetScreens();
    // Assign Screen
    void AssignScreens(UserScreenModel request);
}
