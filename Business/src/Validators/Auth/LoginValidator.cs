/*
 * Checks that the login model, its username and its password are non-empty; every rule returns the
 * same message, so failures never say which field was missing.
 */
using FluentValidation;
using Models.Models.Auth;

namespace Business.Validators.Auth;

internal class LoginValidator : AbstractValidator<LoginModel>
{
    public LoginValidator()
    {
        RuleFor(x => x).NotEmpty()
            .WithMessage("Kullanıcı adı veya şifre yanlış girildi.");

        RuleFor(x => x.UserName).NotEmpty()
            .WithMessage("Kullanıcı adı veya şifre yanlış girildi.");

        RuleFor(x => x.Password).NotEmpty()
            .WithMessage("Kullanıcı adı veya şifre yanlış girildi.");
    }
} 
