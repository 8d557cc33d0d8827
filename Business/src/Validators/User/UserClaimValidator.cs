/*
 * Requires a user id and a roles collection; an empty roles collection still passes, because only
 * null is rejected.
 */
using FluentValidation;
using Models.Models.User;

namespace Business.Validators.User;
internal class UserClaimValidator : AbstractValidator<UserClaimModel>
{
    public UserClaimValidator()
    {
        RuleFor(x => x).NotEmpty().WithMessage("Geçersiz değer");
        RuleFor(x => x.Id).NotEmpty().WithMessage("Id girilmesi zorunludur.");
        RuleFor(x => x.Roles).NotNull().WithMessage("Kullanıcı rolleri belirtilmelidir.");

    }
}
