/*
 * Requires a user id and a screens collection; an empty screens collection passes, because only
 * null is rejected.
 */
using FluentValidation;
using Models.Models.User;

namespace Business.Validators.User;
internal class UserScreenValidator : AbstractValidator<UserScreenModel>
{
    public UserScreenValidator()
    {
        RuleFor(x => x).NotEmpty().WithMessage("Geçersiz değer");
        RuleFor(x => x.Id).NotEmpty().WithMessage("Id girilmesi zorunludur.");
        RuleFor(x => x.Screens).NotNull().WithMessage("Kullanıcı ekranları belirtilmelidir.");

    }
}
