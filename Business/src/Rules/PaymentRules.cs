/*
 * Guards for payment orders keyed by the reference number sck_refno. One checks an already loaded
 * entity for null, one checks existence by reference in the Dorlaria database, and one checks
 * uniqueness on create and update. Every failure throws a BusinessException.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interfaces;
using DataAccess.Aldara.EF;
using DataAccess.Dorlaria.EF;
using QUASATEC.Core.Exceptions.CustomExceptions;
using DataAccess.Aldara.Abstract;
using DataAccess.Dorlaria.Abstract;

namespace Business.Rules;

public class PaymentRules(IPaymentOrderDal paymentOrderDal, IDbContextFactory<DorlariaDbContext> factory) : IBusinessRule
{
    internal static void PaymentOrderShouldExists(PaymentOrder_V16 paymentOrder)
    {
        if (paymentOrder == null)
            throw new BusinessException("Ödeme emri, çek, senet bulunamadı.");
    }

    internal void PaymentOrderShouldExistsByReferenceNo(string referenceNo)
    {
        // Only null is rejected before the query; an empty string still reaches the lookup.
        if (referenceNo == null)
            throw new BusinessException($"Geçersiz değer : {nameof(referenceNo)} : {referenceNo}");
        
        using var context = factory.CreateDbContext();
        var exists = paymentOrderDal.IsExists(x => x.sck_refno == referenceNo, query: context.PaymentOrders);
        if (exists == false)
            throw new BusinessException("Ödeme emri, çek, senet bulunamadı.");
    }

    internal void PaymentOrderReferenceNoShouldBeUnique(string referenceNo, PaymentOrder_V16 paymentOrder = null!)
    {
        // Unlike the existence check, this returns early whenever IsEmpty reports the reference as
        // empty, so no uniqueness is enforced for it.
        if (referenceNo.IsEmpty())
            return;
        
        using var context = factory.CreateDbContext();
        var existing = paymentOrderDal.Get(x => x.sck_refno == referenceNo, query: context.PaymentOrders);
        if (existing != null && paymentOrder == null)
            throw new BusinessException("Ödeme emri, çek, senet kodu zaten mevcut.");

        // The row found always carries referenceNo, so this throws only when the edited order's
        // sck_refno differs. Resubmitting an order's own R1 passes, but switching it to R2, held
        // by another order, throws.
        if (existing != null && paymentOrder != null && existing.sck_refno != paymentOrder.sck_refno)
            throw new BusinessException("Ödeme emri, çek, senet kodu zaten mevcut.");
    }
}
