/*
 * Validates a request to add a barcode to a stock item. Stock code and barcode are required
 * strings with length caps. Three numeric codes must each fall inside a fixed range, which is
 * checked through the Between extension.
 */
using FluentValidation;
using Models.Models.Stock;
using QUASATEC.Core.Constants;
using QUASATEC.Core.Extensions;

namespace Business.Validators.Stock
{
    internal class BarcodeAddValidator : AbstractValidator<BarcodeAddModel>
    {
        public BarcodeAddValidator()
        {
            RuleFor(x => x)
                .NotEmpty().WithMessage("Geçersiz değer");

            // NotEmpty rejects null, empty and whitespace-only stock codes, and the value may be
            // at most 25 characters long.
            RuleFor(x => x.StockCode)
                .NotEmpty().WithMessage("Stok kodu girilmesi zorunludur")
                .MinimumLength(1).WithMessage("Stok kodu en az 1 karakter olmalıdır.")
                .MaximumLength(25).WithMessage("Stok kodu en fazla 25 karakter olmalıdır.");

            RuleFor(x => x.Barcode)
                .NotEmpty().WithMessage("Barkod girilmesi zorunludur")
                .MinimumLength(1).WithMessage("Barkod en az 1 karakter olmalıdır.")
                .MaximumLength(50).WithMessage("Barkod en fazla 50 karakter olmalıdır.");

            // The message says both bounds are accepted, so content 3 is meant to pass and 4 to
            // fail.
            RuleFor(x => x.BarcodeContent)
                .Must(x => x.Between((byte)0, (byte)3, NumberBetweenType.EqualToFirstAndSecondResult))
                .WithMessage("Barkod içeriği 0 ile 3 arasında veya eşit olmalıdır.");

            RuleFor(x => x.BarcodeType)
                .Must(x => x.Between((byte)0, (byte)5, NumberBetweenType.EqualToFirstAndSecondResult))
                .WithMessage("Barkod tipi 0 ila 5 arasında veya eşit olmalıdır.");

            // UnitPntr's allowed range starts at 1, unlike the two barcode codes above, so a value
            // of 0 is meant to fail here.
            RuleFor(x => x.UnitPntr)
                .Must(x => x.Between((byte)1, (byte)4, NumberBetweenType.EqualToFirstAndSecondResult))
                .WithMessage("Birim değeri 1 ila 4 arasında veya eşit olmalıdır");
        }
    }
}
