/*
 * Requires a user id and a non-blank password; a password made only of whitespace becomes null in
 * the selector and fails NotEmpty.
 */
using FluentValidation;
using Models.Models.User;
using System;

namespace Business.Validators.User;
internal class UserPasswordValidator : AbstractValidator<UserPasswordModel>
{
    public UserPasswordValidator()
    {
        RuleFor(x => x).NotEmpty().WithMessage("Geçersiz değer");
        RuleFor(x => x.Id).NotEmpty().WithMessage("Id girilmesi zorunludur.");
        RuleFor(x => !string.IsNullOrWhiteSpace(x.Password) ? x.Password.Trim() : null).NotEmpty().WithMessage("Şifre girilmesi zorunludur.");
    }
}
