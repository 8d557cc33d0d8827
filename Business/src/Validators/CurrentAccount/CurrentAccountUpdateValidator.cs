/*
 * Checks a current account update request: code, first title and tax number are required, optional
 * text fields have length caps, and list and address numbers have numeric floors. All rules are
 * registered in the constructor, and FluentValidation collects every failure into one result.
 */
using FluentValidation;
using Models.Models.Auth;
using Models.Models.CurrentAccount;

namespace Business.Validators.CurrentAccount;

/// <summary>
/// Validates CurrentAccountUpdateModel. Rules run independently under the default cascade, so one
/// property can yield several messages.
/// </summary>
internal class CurrentAccountUpdateValidator : AbstractValidator<CurrentAccountUpdateModel>
{
    public CurrentAccountUpdateValidator()
    {
        RuleFor(x => x).NotEmpty()
           .WithMessage("Geçersiz değer");

        // An empty string fails both NotEmpty and MinimumLength(2), giving two messages, while
        // null gives only the NotEmpty message because the length checks skip null.
        RuleFor(x => x.Code).NotEmpty()
           .WithMessage("Cari hesap kodu girilmesi zorunludur.")
           .MinimumLength(2)
           .WithMessage("Cari hesap kodu en az 2 karakter olmalıdır.")
           .MaximumLength(25)
           .WithMessage("Cari hesap kodu en fazla 25 karakter olmalıdır.");

        RuleFor(x => x.Title1).NotEmpty()
             .WithMessage("Ünvan1 girilmesi zorunludur.")
             .MaximumLength(127)
             .WithMessage("Ünvan1 en fazla 127 karakter olmalıdır.");

        // When follows MaximumLength, so null or whitespace-only titles skip the length check; a
        // title of 200 spaces passes.
        RuleFor(x => x.Title2)
            .MaximumLength(127)
            .When(x => !string.IsNullOrWhiteSpace(x.Title2))
            .WithMessage("Ünvan2 en fazla 127 karakter olmalıdır.");

        RuleFor(x => x.TaxOffice)
            .MaximumLength(50)
            .When(x => !string.IsNullOrWhiteSpace(x.TaxOffice))
            .WithMessage("Vergi dairesi en fazla 50 karakter olmalıdır.");

        // Only length is checked, not digits: a 9-character value fails the minimum, while any 10
        // or 11 characters pass.
        RuleFor(x => x.TaxNumber).NotEmpty()
            .WithMessage("Vergi numarası girilmesi zorunludur")
            .MinimumLength(10)
            .WithMessage("Vergi numarası en az 10 karakter olmalıdır")
            .MaximumLength(11)
            .WithMessage("Vergi numarası en fazla 11 karakter olmalıdır");

        // Zero is rejected here, whereas the address numbers below accept it.
        RuleFor(x => x.SalePriceListOrder)
            .GreaterThan(0)
            .WithMessage("Satış fiyatı liste no sıfırdan büyük olmalıdır.");

        // Format and length are separate rules, so a malformed 130-character address gets both
        // messages.
        RuleFor(x => x.Email)
            .EmailAddress()
            .When(x => !string.IsNullOrWhiteSpace(x.Email))
            .WithMessage("Geçersiz email formatı");

        RuleFor(x => x.Email)
            .MaximumLength(127)
            .When(x => !string.IsNullOrWhiteSpace(x.Email))
            .WithMessage("Email en fazla 127 karakter olmalıdır.");

        RuleFor(x => x.MobilePhone)
           .MaximumLength(20)
           .When(x => !string.IsNullOrWhiteSpace(x.MobilePhone))
           .WithMessage("Cep telefonu en fazla 20 karakter olmalıdır.");

        RuleFor(x => x.RepresentativeCode)
          .MaximumLength(25)
          .When(x => !string.IsNullOrWhiteSpace(x.RepresentativeCode))
          .WithMessage("Temsilci kodu en fazla 25 karakter olmalıdır.");

        RuleFor(x => x.InvoiceAddressNo)
            .GreaterThanOrEqualTo(0)
            .WithMessage("Fatura adres no sıfırdan büyük veya eşit olmalıdır.");

        RuleFor(x => x.ShippingAddressNo)
            .GreaterThanOrEqualTo(0)
            .WithMessage("Sevk adres no sıfırdan büyük veya eşit olmalıdır.");

        // A 5-character code fails; blank values skip the check, as with the other optional
        // fields.
        RuleFor(x => x.CurrentAccountDiscountCode)
            .MaximumLength(4)
            .When(x => !string.IsNullOrWhiteSpace(x.CurrentAccountDiscountCode))
            .WithMessage("Cari hesap indirim kodu en fazla 4 karakter olmalıdır.");
    }
}
