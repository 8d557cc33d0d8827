/*
 * Validates a current-account add model with FluentValidation before it is used. Code, Title1 and
 * TaxNumber are required and length-bounded. The optional text fields get length or format checks
 * only when they hold non-blank text. The numeric fields get lower bounds. Each failing rule adds
 * its own Turkish message.
 */
using FluentValidation;
using Models.Models.CurrentAccount;

namespace Business.Validators.CurrentAccount
{
    class CurrentAccountAddValidator : AbstractValidator<CurrentAccountAddModel>
    {
        public CurrentAccountAddValidator()
        {
            RuleFor(x => x)
                .NotEmpty()
                .WithMessage("Geçersiz değer");

            // The default cascade keeps checking after a failure, so an empty string "" fails both
            // NotEmpty and MinimumLength(2) and reports both messages.
            RuleFor(x => x.Code)
                .NotEmpty().WithMessage("Cari hesap kodu girilmesi zorunludur.")
                .MinimumLength(2).WithMessage("Cari hesap kodu en az 2 karakter olmalıdır.")
                .MaximumLength(25).WithMessage("Cari hesap kodu en fazla 25 karakter olmalıdır.");

            RuleFor(x => x.Title1)
               .NotEmpty().WithMessage("Ünvan1 girilmesi zorunludur.")
               .MaximumLength(127).WithMessage("Ünvan1 en fazla 127 karakter olmalıdır.");
            // The When condition covers the length check before it, so a null or all-whitespace
            // Title2 skips validation entirely.
            RuleFor(x => x.Title2).MaximumLength(127).When(x => !string.IsNullOrWhiteSpace(x.Title2)).WithMessage("Ünvan2 en fazla 127 karakter olmalıdır.");

            RuleFor(x => x.TaxOffice).MaximumLength(50).When(x => !string.IsNullOrWhiteSpace(x.TaxOffice)).WithMessage("Vergi dairesi en fazla 50 karakter olmalıdır.");

            // Only length is checked, 10 to 11 characters. Letters pass, and "12345" fails only
            // the minimum.
            RuleFor(x => x.TaxNumber)
                .NotEmpty().WithMessage("Vergi numarası girilmesi zorunludur")
                .MinimumLength(10).WithMessage("Vergi numarası en az 10 karakter olmalıdır")
                .MaximumLength(11).WithMessage("Vergi numarası en fazla 11 karakter olmalıdır");

            // Zero fails here, unlike the address numbers below, which accept zero.
            RuleFor(x => x.SalePriceListOrder).GreaterThan(0).WithMessage("Satış fiyatı liste no sıfırdan büyük olmalıdır.");

            RuleFor(x => x.Email).EmailAddress().When(x => !string.IsNullOrWhiteSpace(x.Email)).WithMessage("Geçersiz email formatı");

            // This is a separate rule from the format check, so a malformed 130-character email
            // reports both errors.
            RuleFor(x => x.Email).MaximumLength(127).When(x => !string.IsNullOrWhiteSpace(x.Email)).WithMessage("Email en fazla 127 karakter olmalıdır.");

            RuleFor(x => x.MobilePhone).MaximumLength(20).When(x => !string.IsNullOrWhiteSpace(x.MobilePhone)).WithMessage("Cep telefonu en fazla 20 karakter olmalıdır.");

            RuleFor(x => x.RepresentativeCode).MaximumLength(25).When(x => !string.IsNullOrWhiteSpace(x.RepresentativeCode)).WithMessage("Temsilci kodu en fazla 25 karakter olmalıdır.");

            RuleFor(x => x.InvoiceAddressNo).GreaterThanOrEqualTo(0).WithMessage("Fatura adres no sıfırdan büyük veya eşit olmalıdır.");

            RuleFor(x => x.ShippingAddressNo).GreaterThanOrEqualTo(0).WithMessage("Sevk adres no sıfırdan büyük veya eşit olmalıdır.");

            RuleFor(x => x.CurrentAccountDiscountCode).MaximumLength(4).When(x => !string.IsNullOrWhiteSpace(x.CurrentAccountDiscountCode)).WithMessage("Cari hesap indirim kodu en fazla 4 karakter olmalıdır.");
        }
    }
}
