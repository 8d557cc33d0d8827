/*
 * Checks an add request for a document type: the id must be given and positive, the name must be 3
 * to 100 characters, the serial is required with at most 20 characters, and a short name is
 * limited to 50 characters only when it is given.
 */
using FluentValidation;
using Models.Models.Document;

namespace Business.Validators.Document
{
    internal class DocumentTypeAddValidator : AbstractValidator<AddDocumentTypeModel>
    {
        public DocumentTypeAddValidator()
        {
            RuleFor(x => x)
                .NotEmpty().WithMessage("Geçersiz değer");

            // The type id is chosen by the caller when adding, so it must be given and positive.
            RuleFor(x => x.Id)
                .NotEmpty().WithMessage("Evrak tipi kodu girilmesi zorunludur.")
                .GreaterThan(0).WithMessage("Id sıfırdan büyük olmalıdır.");

            // NotEmpty already rejects null and blank names, so MinimumLength(3) catches one- and
            // two-character names such as "AB".
            RuleFor(x => x.Name)
                .NotEmpty().WithMessage("Evrak adı girilmesi zorunludur.")
                .MinimumLength(3).WithMessage("İsim en az 3 karakter olmalıdır.")
                .MaximumLength(100).WithMessage("İsim en fazla 100 karakter olmalıdır.");

            // ShortName opsiyonel olduğu için boş ise kontrol edilmeyecek.
            RuleFor(x => x.ShortName)
                .MaximumLength(50).WithMessage("Kısa isim en fazla 6 karakter olmalıdır.")
                .When(x => !string.IsNullOrWhiteSpace(x.ShortName));

            RuleFor(x => x.Serial)
                .NotEmpty().WithMessage("Evrak serisi girilmesi zorunludur.")
                .MaximumLength(20).WithMessage("Evrak serisi en fazla 20 karakter olmalıdır.");
        }
    }
}
