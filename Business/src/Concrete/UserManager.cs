/*
 * Manages user accounts: reading and listing users, creating and editing them, setting passwords,
 * switching them active or passive, and replacing their operation claims and screen grants. Each
 * public method opens its own AldaraDbContext from the factory and passes it to the data-access
 * calls, so a method's reads and writes share one context that is disposed when the method
 * returns. UserRules checks run before anything is written. Claim and screen assignment delete the
 * user's existing links, then expand the requested items with their parents through recursive
 * helpers before adding the new rows.
 */
using AutoMapper;
using Business.Abstract;
using Business.Rules;
using Business.Validators.User;
using DataAccess.Aldara.Abstract;
using DataAccess.Aldara.EF;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Models.Common;
using Models.Models.User;
using QUASATEC.Core.Aspects.Autofac.Logging;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Aspects.Autofac.Validation;
using QUASATEC.Core.Dynamic;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Logging.Serilog.Logger;
using QUASATEC.Core.Paging;
using QUASATEC.Core.Security.HashingHelper;
using QUASATEC.Core.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Business.Concrete
{
    public class UserManager : IUserService
    {
        readonly IUserDal _userDal;
        readonly IOperationClaimDal _operationClaimDal;
        readonly IUserOperationClaimDal _userOperationClaimDal;
        readonly IMapper _mapper;
        readonly IHttpContextAccessor _httpContextAccessor;
        readonly UserRules _userRules;
        /// <summary>
        /// RSA private key used by AddUser to decrypt the incoming password; when it is null or
        /// blank, the password is taken as sent.
        /// </summary>
        readonly string _passwordKey;
        readonly IDbContextFactory<AldaraDbContext> _appFactory;
        readonly IScreenDal _screenDal;
        readonly IUserScreenDal _userScreenDal;
        
        public UserManager(IUserDal userDal, IOperationClaimDal operationClaimDal, IUserOperationClaimDal userOperationClaimDal, IMapper mapper, IHttpContextAccessor httpContextAccessor, UserRules userRules, IConfiguration configuration, IDbContextFactory<AldaraDbContext> appFactory, IScreenDal screenDal, IUserScreenDal userScreenDal)
        {
            _userDal = userDal;
            _operationClaimDal = operationClaimDal;
            _userOperationClaimDal = userOperationClaimDal;
            _mapper = mapper;
            _httpContextAccessor = httpContextAccessor;
            _userRules = userRules;
            _appFactory = appFactory;
            _screenDal = screenDal;
            _userScreenDal = userScreenDal;
            // The null-conditional means a missing setting leaves the key null, which AddUser
            // treats as "no decryption".
            _passwordKey = configuration.GetSection("FrontEndPasswordPrivateKey")?.Get<string>();
        }

        [SecuredOperation("UserList")]
        public UserModel GetUserById(int id)
        {
            // The context is created per call and disposed at the end of the method; passing it as
            // the query source makes the DAL read through it.
            using var appContext = _appFactory.CreateDbContext();
            // The record with Id 1 is filtered out here as in the other read methods, so asking
            // for Id 1 yields no user and the rule below decides the outcome; claims and screens
            // are loaded with their names for the mapped model.
            var user = _userDal.Get(x => x.Id == id && x.Id != 1, include: x => x.Include(u => u.UserOperationClaims).ThenInclude(u => u.OperationClaim).Include(u => u.UserScreens).ThenInclude(u => u.Screen), enableTracking: false, query: appContext.Users);
            UserRules.UserShouldExistsAndActive(user);
            AppStatic.ModuleControl(user);
            return _mapper.Map<UserModel>(user);
        }

        [SecuredOperation("UserList")]
        public UserModel GetUserByUserName(string userName)
        {
            using var appContext = _appFactory.CreateDbContext();
            var user = _userDal.Get(x => x.UserName == userName && x.Id != 1, include: x => x.Include(u => u.UserOperationClaims).ThenInclude(u => u.OperationClaim).Include(u => u.UserScreens).ThenInclude(u => u.Screen), enableTracking: false, query: appContext.Users);
            UserRules.UserShouldExistsAndActive(user);
            AppStatic.ModuleControl(user);
            return _mapper.Map<UserModel>(user);
        }

        [SecuredOperation("UserList")]
        public List<UserListModel> GetUsers()
        {
            using var appContext = _appFactory.CreateDbContext();
            // Loads every user except Id 1 without includes, so the list model gets no claim or
            // screen data.
            var users = _userDal.GetList(predicate: x => x.Id != 1, include: null, enableTracking: true, query: appContext.Users);
            return _mapper.Map<List<UserListModel>>(users);
        }

        [SecuredOperation("UserList")]
        public async Task<EnumerableModel<UserListModel>> GetDynamicUsers(PageRequest pageRequest, DynamicModel dynamic)
        {
            using var appContext = _appFactory.CreateDbContext();
            // The incoming DynamicModel is mapped to the core Dynamic filter, applied on top of
            // the Id 1 exclusion, ordered by Id, and cut to the requested page by Page and
            // PageSize.
            var users = await _userDal.GetPageListAsyncByDynamic(_mapper.Map<Dynamic>(dynamic), predicate: x => x.Id != 1, orderBy: x => x.Id, pageIndex: pageRequest.Page, pageSize: pageRequest.PageSize, query: appContext.Users);
            return _mapper.Map<EnumerableModel<UserListModel>>(users);
        }

        [SecuredOperation("UserStatus")]
        public List<UserListModel> GetPassiveUsers()
        {
            using var appContext = _appFactory.CreateDbContext();
            // Only inactive users are returned, again leaving out Id 1.
            var users = _userDal.GetList(predicate: x => x.IsActive == false && x.Id != 1, enableTracking: false, query: appContext.Users);
            return _mapper.Map<List<UserListModel>>(users);
        }

        [SecuredOperation("UserAssignClaim")]
        public List<OperationClaimListModel> GetOperationClaims()
        {
            using var appContext = _appFactory.CreateDbContext();
            // The claim named "Admin" is left out of the list offered for assignment, matching the
            // AdminCanNotAssignClaim check in AssignClaims.
            var operationClaims = _operationClaimDal.GetList(predicate: x => x.Name != "Admin", enableTracking: false, query: appContext.OperationClaims);
            return _mapper.Map<List<OperationClaimListModel>>(operationClaims);
        }

        [SecuredOperation("UserAdd")]
        [ValidationAspect(typeof(UserAddValidator))]
        [SerilogAspect(typeof(FileLogger), hidePropertyName: new string[] { "Password" })]
        public UserModel AddUser(UserAddModel userDto)
        {
            // Decryption happens before any trimming, because the encrypted text must be passed
            // through exactly as received.
            if (!string.IsNullOrWhiteSpace(_passwordKey))
                userDto.Password = CryptographyTools.DecryptRsa(userDto.Password ?? string.Empty, _passwordKey);
            // The name is normalised before the duplicate check, so " Bob" and "bob" count as the
            // same name.
            userDto.UserName = userDto.UserName.Trim().ToLower();
            userDto.Password = userDto.Password.Trim();
            _userRules.UserNameCanNotBeDuplicated(userDto.UserName);

            // A fresh hash and salt are derived from the trimmed password; the plain password is
            // never stored on the entity.
            HashingHelper.CreatePasswordHash(userDto.Password, out var passwordHash, out var passwordSalt);
            var user = new User()
            {
                UserName = userDto.UserName.Trim(),
                FirstName = userDto.FirstName.Trim(),
                LastName = userDto.LastName.Trim(),
                DorlariaDepotNo = userDto.DorlariaDepotNo,
                DorlariaUserNo = userDto.DorlariaUserNo,
                DorlariaCurrentCode = userDto.DorlariaCurrentCode.EmptyOrTrim(),
                PasswordHash = passwordHash,
                PasswordSalt = passwordSalt,
                MustPasswordChange = true,
                IsActive = true
            };

            using var appContext = _appFactory.CreateDbContext();
            _userDal.Add(user, appContext);
            return _mapper.Map<UserModel>(user);
        }

        [SecuredOperation("UserUpdate")]
        [ValidationAspect(typeof(UserUpdateValidator))]
        [SerilogAspect(typeof(FileLogger), hidePropertyName: new string[] { "Password" })]
        public UserModel UpdateUser(UserUpdateModel userDto)
        {
            using var appContext = _appFactory.CreateDbContext();
            // The entity is read with the default tracking so that the changes below can be saved
            // through the same context.
            var user = _userDal.Get(x => x.Id == userDto.Id, query: appContext.Users);
            UserRules.UserShouldExistsAndActive(user);
            _userRules.UserNameCanNotBeDuplicated(userDto.UserName, userDto.Id);

            user.FirstName = userDto.FirstName.Trim();
            user.LastName = userDto.LastName.Trim();
            user.DorlariaDepotNo = userDto.DorlariaDepotNo;
            user.DorlariaUserNo = userDto.DorlariaUserNo;
            // As in AddUser and Login, the name is trimmed and lower-cased.
            user.UserName = userDto.UserName.Trim().ToLower();
            user.DorlariaCurrentCode = userDto.DorlariaCurrentCode.EmptyOrTrim();

            _userDal.Update(user, context: appContext);
            return _mapper.Map<UserModel>(user);
        }

        [SecuredOperation("UserPasswordChange")]
        [ValidationAspect(typeof(UserPasswordValidator))]
        [SerilogAspect(typeof(FileLogger), hidePropertyName: new string[] { "Password" })]
        public void PasswordChangeByManager(UserPasswordModel userPasswordDto)
        {
            // Both checks run by Id before the context is opened, so a missing, inactive or
            // refused user stops the change before any read.
            _userRules.UserShouldExistsAndActiveById(userPasswordDto.Id);
            _userRules.UserCanNotEditAtAdminUser(userPasswordDto.Id);

            using var appContext = _appFactory.CreateDbContext();
            var user = _userDal.Get(x => x.Id == userPasswordDto.Id, query: appContext.Users);

            HashingHelper.CreatePasswordHash(userPasswordDto.Password, out var passwordHash, out var passwordSalt);
            user.PasswordHash = passwordHash;
            user.PasswordSalt = passwordSalt;
            // A password set by a manager marks the account as needing a change, unlike
            // PasswordChangeByUser, which clears the flag.
            user.MustPasswordChange = true;

            _userDal.Update(user, context: appContext);
        }

        [SecuredOperation]
        [ValidationAspect(typeof(UserPasswordValidator))]
        [SerilogAspect(typeof(FileLogger), hidePropertyName: new string[] { "Password" })]
        public void PasswordChangeByUser(UserPasswordModel userPasswordDto)
        {
            // The Id comes from the caller's NameIdentifier claim; with no such claim it falls
            // back to 0, which the existence check then receives, and a non-numeric value makes
            // Convert.ToInt32 throw.
            int userId = Convert.ToInt32(_httpContextAccessor.HttpContext.User.Claims.FirstOrDefault(x => x.Type == ClaimTypes.NameIdentifier)?.Value ?? "0");
            _userRules.UserShouldExistsAndActiveById(userId);

            using var appContext = _appFactory.CreateDbContext();
            var user = _userDal.Get(x => x.Id == userId, query: appContext.Users);

            HashingHelper.CreatePasswordHash(userPasswordDto.Password, out var passwordHash, out var passwordSalt);
            user.PasswordHash = passwordHash;
            user.PasswordSalt = passwordSalt;
            // The user has set their own password, so no further change is required.
            user.MustPasswordChange = false;

            _userDal.Update(user, context: appContext);
        }

        [SecuredOperation("UserAssignClaim")]
        [ValidationAspect(typeof(UserClaimValidator))]
        [SerilogAspect(typeof(FileLogger))]
        public void AssignClaims(UserClaimModel userClaimDto)
        {
            _userRules.UserShouldExistsAndActiveById(userClaimDto.Id);
            _userRules.UserCanNotEditAtAdminUser(userClaimDto.Id);
            UserRules.AdminCanNotAssignClaim(userClaimDto.Roles);

            using var appContext = _appFactory.CreateDbContext();
            var user = _userDal.Get(predicate: x => x.Id == userClaimDto.Id, include: x => x.Include(u => u.UserOperationClaims).ThenInclude(u => u.OperationClaim), query: appContext.Users);
            // Existing claims are always removed first, so the call replaces the user's claim set;
            // null or empty Roles leaves the user with no claims.
            _userOperationClaimDal.DeleteRange(user.UserOperationClaims, context: appContext);
            if (userClaimDto.Roles != null && userClaimDto.Roles.Any())
            {
                var operationClaims = _operationClaimDal.GetList(query: appContext.OperationClaims);
                // Every requested role name must exist in the loaded claims before any rows are
                // built.
                UserRules.AssignRolesShouldBeRecordInDatabase(userClaimDto.Roles, operationClaims);

                List<UserOperationClaim> list = new();
                foreach (var role in userClaimDto.Roles)
                {
                    // Each role brings along its parent chain; the shared list keeps every claim
                    // Id only once across all roles.
                    AddClaims(operationClaims, list, userClaimDto.Id, role);
                }
                foreach (var userOperationClaim in list)
                    _userOperationClaimDal.Add(userOperationClaim, context: appContext);
            }
        }

        /// <summary>
        /// Adds the claim named role to claims, adding its parent first by recursion, so ancestors
        /// come before their children; for a role whose parent has a parent of its own, three rows
        /// are added, topmost first. An unknown name is ignored, and a ParentId that matches no
        /// claim makes First throw.
        /// </summary>
        static void AddClaims(IEnumerable<OperationClaim> operationClaims, List<UserOperationClaim> claims, int userId, string role)
        {
            var claim = operationClaims.FirstOrDefault(x => x.Name == role);
            if (claim == null) return;
            if (claim.ParentId > 0)
                AddClaims(operationClaims, claims, userId, operationClaims.First(x => x.Id == claim.ParentId).Name);
            // Parents reached from several roles are added only the first time.
            if (!claims.Any(x => x.OperationClaimId == claim.Id))
                claims.Add(new UserOperationClaim { UserId = userId, OperationClaimId = claim.Id });
        }

        [SecuredOperation("UserStatus")]
        [SerilogAspect(typeof(FileLogger))]
        public void PassiveUser(int id)
        {
            // Only a user that exists and is active can be made passive.
            _userRules.UserShouldExistsAndActiveById(id);

            using var appContext = _appFactory.CreateDbContext();
            var user = _userDal.Get(x => x.Id == id, query: appContext.Users);
            user.IsActive = false;
            _userDal.Update(user, context: appContext);
        }

        [SecuredOperation("UserStatus")]
        [SerilogAspect(typeof(FileLogger))]
        public void ActiveUser(int id)
        {
            // Activation needs only existence, so activating an already active user writes
            // IsActive = true again.
            _userRules.UserShouldExistsById(id);

            using var appContext = _appFactory.CreateDbContext();
            var user = _userDal.Get(x => x.Id == id, query: appContext.Users);
            user.IsActive = true;
            _userDal.Update(user, context: appContext);
        }

        /// <summary>
        /// True only when a record with this Id exists and is active; unlike the other reads, Id 1
        /// is not excluded here.
        /// </summary>
        public bool UserStatus(int id)
        {
            using var appContext = _appFactory.CreateDbContext();
            return _userDal.IsExists(x => x.Id == id && x.IsActive, query: appContext.Users);
        }

        [SecuredOperation("UserAssignClaim")]
        public List<ScreenListModel> GetScreens()
        {
            using var appContext = _appFactory.CreateDbContext();
            // All screens are returned for selection, with no filter.
            var screens = _screenDal.GetList(enableTracking: false, query: appContext.Screens);
            return _mapper.Map<List<ScreenListModel>>(screens);
        }

        [SecuredOperation("UserAssignClaim")]
        [ValidationAspect(typeof(UserScreenValidator))]
        [SerilogAspect(typeof(FileLogger))]
        public void AssignScreens(UserScreenModel request)
        {
            _userRules.UserShouldExistsAndActiveById(request.Id);
            _userRules.UserCanNotEditAtAdminUser(request.Id);

            using var appContext = _appFactory.CreateDbContext();
            var user = _userDal.Get(x => x.Id == request.Id, include: x => x.Include(u => u.UserScreens).ThenInclude(u => u.Screen), query: appContext.Users);
            // As in AssignClaims, the current screen links are deleted first, and a null or empty
            // Screens list leaves the user with none.
            _userScreenDal.DeleteRange(user.UserScreens, context: appContext);
            if (request.Screens != null && request.Screens.Any())
            {
                var screens = _screenDal.GetList();
                UserRules.AssignScreensShouldBeRecordInDatabase(request.Screens, screens);

                List<UserScreen> list = new();
                foreach (var screenId in request.Screens)
                    AddScreens(screens, list, request.Id, screenId);
                // Parents added by AddScreens are pruned again when none of their children were
                // chosen, before any row is written.
                ControlScreens(list, screens);
                foreach (var userScreen in list)
                    _userScreenDal.Add(userScreen, context: appContext);
            }
        }

        /// <summary>
        /// Adds the screen with this Id and, first and recursively, each of its ancestors, skipping
        /// Ids already in the list; an unknown Id is ignored. Ids are compared after casting to
        /// int.
        /// </summary>
        static void AddScreens(IEnumerable<Screen> screens, List<UserScreen> userScreens, int userId, int screenId)
        {
            var screen = screens.FirstOrDefault(x => (int)x.Id == screenId);
            if (screen == null) return;
            if (screen.ParentId > 0)
                AddScreens(screens, userScreens, userId, (int)screens.First(x => (int)x.Id == screen.ParentId).Id);
            if (!userScreens.Any(x => x.ScreenId == screen.Id))
                userScreens.Add(new UserScreen { UserId = userId, ScreenId = screen.Id });
        }

        /// <summary>
        /// Removes any selected screen that has children in the catalogue but none of them
        /// selected, and repeats until a pass removes nothing. Example: screens 1, 2 (parent 1) and
        /// 3 (parent 2) with a request for 2 gives the list 1, 2; the first pass drops 2 because 3
        /// is missing, the second drops 1 because 2 is now gone, and the third leaves the empty
        /// list unchanged.
        /// </summary>
        static void ControlScreens(List<UserScreen> userScreens, IEnumerable<Screen> screens)
        {
            List<UserScreen> userScreensRemove = new();
            foreach (var userScreen in userScreens)
            {
                var children = screens.Where(x => x.ParentId == (int)userScreen.ScreenId);
                // Leaf screens are always kept.
                if (!children.Any())
                    continue;
                if (children.All(x => !userScreens.Any(y => y.ScreenId == x.Id)))
                    userScreensRemove.Add(userScreen);
            }
            // Removal is done after the loop because the list cannot be changed while it is being
            // enumerated.
            foreach (var remove in userScreensRemove)
                userScreens.Remove(remove);
            // Removing one screen can leave its parent with no selected children, so another pass
            // is needed.
            if (userScreensRemove.Count > 0)
                ControlScreens(userScreens, screens);
        }
    }
}
