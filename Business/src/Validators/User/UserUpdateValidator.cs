/*
 * Rules for editing a user: a required Id plus the same name, Dorlaria number and username checks
 * as when adding a user. Neither personnel code nor password is checked here.
 */
using FluentValidation;
using Models.Models.User;
using System;
using System.Linq;

namespace Business.Validators.User;

internal class UserUpdateValidator : AbstractValidator<UserUpdateModel>
{
    public UserUpdateValidator()
    {
        RuleFor(x => x).NotEmpty().WithMessage("Geçersiz değer");
        // NotEmpty rejects null and the type's default value, such as 0 for a number or an empty
        // Guid.
        RuleFor(x => x.Id).NotEmpty().WithMessage("Id girilmesi zorunludur.");
        RuleFor(x => x).NotEmpty().WithMessage("Geçersiz değer");
        RuleFor(x => x.FirstName).NotEmpty().WithMessage("İsim girilmesi zorunludur.");
        RuleFor(x => x.FirstName).MinimumLength(2).WithMessage("İsim en az 3 karakter olmalıdır.");
        RuleFor(x => x.FirstName).MaximumLength(100).WithMessage("İsim en fazla 100 karakter olmalıdır.");

        RuleFor(x => x.LastName).NotEmpty().WithMessage("Soyisim girilmesi zorunludur.");
        RuleFor(x => x.LastName).MinimumLength(2).WithMessage("İsim en az 3 karakter olmalıdır.");
        RuleFor(x => x.LastName).MaximumLength(100).WithMessage("İsim en fazla 100 karakter olmalıdır.");
        RuleFor(x => x.DorlariaDepotNo).GreaterThanOrEqualTo(0).WithMessage("Dorlaria depo no sıfır veya sıfırdan büyük olmalıdır.");
        RuleFor(x => x.DorlariaUserNo).GreaterThan((short)0).WithMessage("Dorlaria kullanıcı no sıfırdan büyük olmalıdır.");
        RuleFor(x => x.UserName).NotEmpty().WithMessage("Kullanıcı adı girilmesi zorunludur.");
        // Trimming before the space check lets " ali " pass while "ali veli" fails; a blank name
        // becomes null and fails as well.
        RuleFor(x => !string.IsNullOrWhiteSpace(x.UserName) ? x.UserName.Trim().ToLower() : null).Must(x => !string.IsNullOrWhiteSpace(x) && !x.Contains(' ')).WithMessage("Kullanıcı adı boşluk içermemelidir.");
    }
}
