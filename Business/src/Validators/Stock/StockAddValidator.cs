using FluentValidation;
using Models.Models.Stock;

namespace Business.Validators.Stock
{
    /// <summary>
    /// Every rule runs in one pass, so a caller sees all failed fields of the stock card at once,
    /// each with its own Turkish message.
    /// </summary>
    internal class StockAddValidator : AbstractValidator<StockAddModel>
    {
        public StockAddValidator()
        {
            // NotEmpty on the model itself fails when the model is null.
            RuleFor(x => x)
                .NotEmpty().WithMessage("Geçersiz değer");

            RuleFor(x => x.Code)
                .NotEmpty().WithMessage("Stok kodu girilmesi zorunludur")
                .MinimumLength(1).WithMessage("Stok kodu en az 1 karakter olmalıdır.")
                .MaximumLength(25).WithMessage("Stok kodu en fazla 25 karakter olmalıdır.");

            RuleFor(x => x.Name)
                .NotEmpty().WithMessage("Stok ismi girilmesi zorunludur")
                .MinimumLength(1).WithMessage("Stok ismi en az 1 karakter olmalıdır.")
                .MaximumLength(127).WithMessage("Stok ismi en fazla 127 karakter olmalıdır.");

            RuleFor(x => x.Unit1Name)
                .NotEmpty().WithMessage("Birim1 adı girilmesi zorunludur.")
                .MinimumLength(1).WithMessage("Birim1 adı en az 1 karakter olmalıdır.")
                .MaximumLength(10).WithMessage("Birim1 adı en fazla 10 karakter olmalıdır.");

            // The tax pointers are indexes into the ERP tax table; zero means none was chosen.
            RuleFor(x => x.WholesaleTaxPntr)
                .NotEmpty().WithMessage("Toptan vergi tipi girilmesi zorunludur.");

            RuleFor(x => x.RetailTaxPntr)
                .NotEmpty().WithMessage("Perakende vergi tipi girilmesi zorunludur.");

            RuleFor(x => x.Unit1Factor)
                .GreaterThan((byte)0).WithMessage("Birden fazla faktör sıfırdan büyük olmalıdır.");
        }
    }
}
