using Domain.Dorlaria.Constants;
using DataAccess.Dorlaria.EF;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Extensions;

namespace Business.Concrete
{
    public partial class PaymentManager
    {
        /// <summary>
        /// Turns the kind of a receipt line into what the save code writes: the counter account
        /// kind (cha_kasa_hizmet), its group number, and for cheques, bonds and cards the type and
        /// position of the payment order. Customer cheques and bonds must come with their own
        /// reference number; other non-cash lines without one get the next number of their type.
        /// </summary>
        private void TypeFix(PaymentTypeDto dto, out HesapHizmetCinsleri accountType, out byte safeServiceGroupNo, out SenetCekPozisyonu chequeAndBondPosition, out SenetCekTipi chequeAndBondType, DorlariaDbContext context)
        {
            CollectionPaymentReceiptDetailTypes type = (CollectionPaymentReceiptDetailTypes)dto.Detail.Type;

            // Safes, portfolios and bank accounts are all booked on their main group.
            safeServiceGroupNo = 0;

            switch (type)
            {
                case CollectionPaymentReceiptDetailTypes.Nakit:
                    accountType = HesapHizmetCinsleri.Kasamiz;
                    chequeAndBondType = SenetCekTipi.MusteriCeki;
                    chequeAndBondPosition = SenetCekPozisyonu.Portfoyde;
                    return;

                // A customer cheque or bond enters the portfolio safe when collected and leaves it
                // endorsed (ciro) when given in a payment.
                case CollectionPaymentReceiptDetailTypes.Çek:
                    accountType = HesapHizmetCinsleri.Kasamiz;
                    chequeAndBondType = SenetCekTipi.MusteriCeki;
                    chequeAndBondPosition = dto.IsCollection ? SenetCekPozisyonu.Portfoyde : SenetCekPozisyonu.Ciro;
                    break;

                case CollectionPaymentReceiptDetailTypes.Senet:
                    accountType = HesapHizmetCinsleri.Kasamiz;
                    chequeAndBondType = SenetCekTipi.MusteriSenedi;
                    chequeAndBondPosition = dto.IsCollection ? SenetCekPozisyonu.Portfoyde : SenetCekPozisyonu.Ciro;
                    break;

                // A card collection is collected by the bank; a card payment is booked on the
                // firm's own credit card.
                case CollectionPaymentReceiptDetailTypes.KrediKarti:
                    accountType = dto.IsCollection ? HesapHizmetCinsleri.Bankamiz : HesapHizmetCinsleri.KrediKartimiz;
                    chequeAndBondType = dto.IsCollection ? SenetCekTipi.MusteriKrediKarti : SenetCekTipi.KendiKrediKartimiz;
                    chequeAndBondPosition = dto.IsCollection ? SenetCekPozisyonu.Tahsilde : SenetCekPozisyonu.Portfoyde;
                    break;

                // The firm's own cheque is drawn on its bank account, its own bond is kept in the
                // safe of given bonds; both stay open until they are paid.
                case CollectionPaymentReceiptDetailTypes.FirmaCeki:
                    accountType = HesapHizmetCinsleri.Bankamiz;
                    chequeAndBondType = SenetCekTipi.KendiCekimiz;
                    chequeAndBondPosition = SenetCekPozisyonu.Portfoyde;
                    break;

                case CollectionPaymentReceiptDetailTypes.FirmaSenedi:
                    accountType = HesapHizmetCinsleri.Kasamiz;
                    chequeAndBondType = SenetCekTipi.KendiSenedimiz;
                    chequeAndBondPosition = SenetCekPozisyonu.Portfoyde;
                    break;

                default:
                    throw new BusinessException($"Geçersiz değer : {nameof(dto.Detail.Type)} : {dto.Detail.Type}");
            }

            if (type == CollectionPaymentReceiptDetailTypes.Çek && dto.Detail.ReferenceNo.IsEmpty())
                throw new BusinessException("Müşteri çeki referans numarası girilmesi zorunludur.");

            if (type == CollectionPaymentReceiptDetailTypes.Senet && dto.Detail.ReferenceNo.IsEmpty())
                throw new BusinessException("Müşteri senedi referans numarası girilmesi zorunludur.");

            if (dto.Detail.ReferenceNo.IsEmpty() && DorlariaStatic.DorlariaChequeAndBondPrefixes.ContainsKey(chequeAndBondType))
                dto.Detail.ReferenceNo = ReferenceIncrementLastNumber(chequeAndBondType, dto, context);
        }
    }
}
