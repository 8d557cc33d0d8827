using Asp.Versioning;
using Business.Abstract;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Models.Models.Auth;
using QUASATEC.Core.Controller;

namespace Web.API.Controllers.V1;

[ApiController]
[Route("v{version:apiVersion}/[controller]")]
[ApiVersion("1")]
public class AuthController : BaseController
{
    private readonly IAuthService _authService;
    private readonly string _passwordKey;

    public AuthController(IAuthService authService, IConfiguration configuration)
    {
        _authService = authService;
        _passwordKey = configuration.GetSection("FrontEndPasswordPrivateKey").Get<string>()!;
    }

    [HttpPost("Login")] public IActionResult Login([FromBody] LoginModel loginModel) => Ok(_authService.Login(loginModel, GetIpAddress(), _passwordKey)); // Kullanıcı girişi yapar.....
    [HttpPost("RefreshToken")] public IActionResult RefreshToken([FromQuery] string refreshToken) => Ok(_authService.RefreshToken(refreshToken, GetIpAddress())); // Refresh token ile yeni token verir.....
    [HttpPost("RevokeToken")] public IActionResult RevokeToken([FromQuery] string refreshToken) { _authService.RevokeToken(refreshToken, GetIpAddress()); return Ok(); } // Refresh tokenı iptal eder.....
}
