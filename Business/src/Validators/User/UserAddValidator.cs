/*
 * FluentValidation rules for a new user, covering names, Dorlaria numbers, personnel code,
 * username and password. Each RuleFor is a separate rule, so one model can fail several of them
 * and collect several messages at once.
 */
using FluentValidation;
using Models.Models.User;
using System;
using System.Linq;

namespace Business.Validators.User;
internal class UserAddValidator : AbstractValidator<UserAddModel>
{
    public UserAddValidator()
    {
        RuleFor(x=>x).NotEmpty().WithMessage("Geçersiz değer");
        RuleFor(x => x.FirstName).NotEmpty().WithMessage("İsim girilmesi zorunludur.");
        RuleFor(x => x.FirstName).MinimumLength(2).WithMessage("İsim en az 3 karakter olmalıdır.");
        RuleFor(x => x.FirstName).MaximumLength(100).WithMessage("İsim en fazla 100 karakter olmalıdır.");

        RuleFor(x => x.LastName).NotEmpty().WithMessage("Soyisim girilmesi zorunludur.");
        RuleFor(x => x.LastName).MinimumLength(2).WithMessage("İsim en az 3 karakter olmalıdır.");
        RuleFor(x => x.LastName).MaximumLength(100).WithMessage("İsim en fazla 100 karakter olmalıdır.");
        // Depot number 0 is accepted, while the user number below must be at least 1.
        RuleFor(x => x.DorlariaDepotNo).GreaterThanOrEqualTo(0).WithMessage("Dorlaria depo no sıfır veya sıfırdan büyük olmalıdır.");
        // The short cast makes the constant match the property's type; a value of 0 fails, 1
        // passes.
        RuleFor(x => x.DorlariaUserNo).GreaterThan((short)0).WithMessage("Dorlaria kullanıcı no sıfırdan büyük olmalıdır.");
        RuleFor(x => x.DorlariaCurrentCode).NotEmpty().WithMessage("Cari personel kodu girilmesi zorunludur.");
        RuleFor(x => x.DorlariaCurrentCode).MaximumLength(25).WithMessage("Cari personel kodu en fazla 25 karakter olmalıdır.");
        RuleFor(x=>x.UserName).NotEmpty().WithMessage("Kullanıcı adı girilmesi zorunludur.");
        // The name is trimmed and lowercased first, so "Ali " passes while "ali veli" fails; a
        // blank name becomes null and fails here too, in addition to the NotEmpty message.
        RuleFor(x => !string.IsNullOrWhiteSpace(x.UserName) ? x.UserName.Trim().ToLower() : null).Must(x => !string.IsNullOrWhiteSpace(x) && !x.Contains(' ')).WithMessage("Kullanıcı adı boşluk içermemelidir.");
        // A password made only of spaces becomes null and fails NotEmpty; the trimmed value exists
        // only for this check.
        RuleFor(x => !string.IsNullOrWhiteSpace(x.Password) ? x.Password.Trim() : null).NotEmpty().WithMessage("Şifre girilmesi zorunludur.");
    }
}
