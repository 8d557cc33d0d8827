/*
 * Exposes user administration as versioned HTTP routes of the form v{version}/User/..., each
 * action delegating to IUserService. Query actions wrap the service result in a 200 response,
 * while command actions call the service and return an empty 200. The password-change actions
 * first RSA-decrypt the incoming password with a key read once from configuration, then pass the
 * plain value on. The controller keeps no state besides the service and that key.
 */
using System.Threading.Tasks;
using Asp.Versioning;
using Business.Abstract;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Common;
using Models.Models.User;
using QUASATEC.Core.Controller;
using QUASATEC.Core.Paging;
using QUASATEC.Core.Utilities;

namespace Web.API.Controllers.V1;

[ApiController]
[Route("v{version:apiVersion}/[controller]")]
[ApiVersion("1")]
public class UserController : BaseController
{
    /// <summary>
    /// Injected service that does all data work; the controller adds no checks of its own.
    /// </summary>
    private readonly IUserService _userService;
    /// <summary>
    /// RSA key used only by the two password-change actions.
    /// </summary>
    private readonly string _passwordKey;

    public UserController(IUserService userService, IConfiguration configuration)
    {
        _userService = userService;
        // The key is read from configuration once per controller instance; the null-forgiving
        // operator only silences the compiler's nullable warning.
        _passwordKey = configuration.GetSection("FrontEndPasswordPrivateKey").Get<string>()!;
    }

    #region GetUsers

        /// <summary>
        /// The id comes from the route segment and must parse as an int for the route to bind.
        /// </summary>
        [HttpGet("GetUserById/{id}")] public IActionResult GetUserById([FromRoute] int id) => Ok(_userService.GetUserById(id)); // Id ile kullanıcı getirir..... 
        [HttpGet("GetUsers")] public IActionResult GetUsers() => Ok(_userService.GetUsers()); // Pasif olmayan kullanıcıları getirir..... 
        /// <summary>
        /// The only async action: paging arrives in the query string and the filter arrives in the
        /// JSON body.
        /// </summary>
        [HttpPost("GetDynamicUsers")] public async Task<IActionResult> GetDynamicUsers([FromQuery] PageRequest pageRequest, [FromBody] DynamicModel dynamic) => Ok(await _userService.GetDynamicUsers(pageRequest, dynamic)); // Aldara olarak kullanıcıları getirir.....
        [HttpGet("GetPassiveUsers")] public IActionResult GetPassiveUsers() => Ok(_userService.GetPassiveUsers()); // Pasif olan kullanıcıları getirir..... 

        #endregion

    #region CrudUser

    /// <summary>
    /// Returns whatever AddUser returns, wrapped in 200.
    /// </summary>
    [HttpPost("Register")] public IActionResult Register([FromBody] UserAddModel userAddDto) => Ok(_userService.AddUser(userAddDto)); // Kullanıcı kaydeder.....
    [HttpPost("UpdateUser")] public IActionResult UpdateUser([FromBody] UserUpdateModel model) => Ok(_userService.UpdateUser(model)); // Kullanıcı günceller.....
    // Şifre Değiştirme...
    [HttpPost("PasswordChangeByManager")]public IActionResult PasswordChangeByManager([FromBody] UserPasswordModel userPasswordDto) { userPasswordDto.Password = CryptographyTools.DecryptRsa(userPasswordDto.Password ?? string.Empty, _passwordKey); _userService.PasswordChangeByManager(userPasswordDto); return Ok(); } // Yönetici tarafından şifre değiştirir.....
    /// <summary>
    /// The decrypted text replaces Password on the same model before the service call, so the
    /// service receives the plain value; a null password is decrypted as an empty string.
    /// </summary>
    [HttpPost("PasswordChangeByUser")]public IActionResult PasswordChangeByUser([FromBody] UserPasswordModel userPasswordDto) { userPasswordDto.Password = CryptographyTools.DecryptRsa(userPasswordDto.Password ?? string.Empty, _passwordKey); _userService.PasswordChangeByUser(userPasswordDto); return Ok(); } // Kullanıcı tarafından şifre değiştirir.....

    // Aktif Pasif Yapma
    [HttpPost("PassiveUser")] public IActionResult PassiveUser([FromQuery] int id) { _userService.PassiveUser(id); return Ok(); } // Kullanıcıyı pasif yapar... 
    /// <summary>
    /// Takes the id from the query string rather than from the route.
    /// </summary>
    [HttpPost("ActiveUser")] public IActionResult ActiveUser([FromQuery] int id) { _userService.ActiveUser(id); return Ok(); } // Pasif kullanıcıyı aktif yapar...

    #endregion

    #region Claims

    [HttpGet("GetOperationClaims")] public IActionResult GetOperationClaims() => Ok(_userService.GetOperationClaims()); // Rolleri listeler.....
    /// <summary>
    /// With no binding attribute, [ApiController] infers the complex parameter from the request
    /// body.
    /// </summary>
    [HttpPost("UserAssignClaims")] public IActionResult AssignClaims(UserClaimModel userClaimDto) { _userService.AssignClaims(userClaimDto); return Ok(); } // Kullanıcıya rol atar/değiştirir.....

    #endregion

    #region Screens

    [HttpGet("GetScreens")] public IActionResult GetScreens() => Ok(_userService.GetScreens());
    /// <summary>
    /// Like AssignClaims, the model is bound from the body by inference and the action returns an
    /// empty 200.
    /// </summary>
    [HttpPost("UserAssignScreens")] public IActionResult AssignScreens(UserScreenModel model) { _userService.AssignScreens(model); return Ok(); }

    #endregion
}
