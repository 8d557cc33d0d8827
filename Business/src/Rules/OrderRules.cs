/*
 * Stateless order checks: one rejects a missing order, and two compare the ordered quantity
 * sip_miktar with the delivered quantity sip_teslim_miktar.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using QUASATEC.Core.Interfaces;
using DataAccess.Aldara.EF;
using QUASATEC.Core.Exceptions.CustomExceptions;

namespace Business.Rules;

public class OrderRules : IBusinessRule
{
    internal static void OrderShouldExists(Order_V16 order)
    {
        if (order == null)
            throw new BusinessException("Sipariş bulunamadı.");
    }

    /// <summary>
    /// The order is dereferenced, so call OrderShouldExists first. Example: 10 ordered and 10
    /// delivered passes, while 10 ordered and 8 delivered throws.
    /// </summary>
    internal static void OrderRemainingQuantityShouldBeZero(Order_V16 order)
    {
        if (order.sip_miktar > order.sip_teslim_miktar)
            throw new BusinessException("Sipariş kalan miktarı sıfır olmalıdır.");
    }
    
    /// <summary>
    /// This is the inverse of the check above: 10 ordered and 8 delivered passes, while 10 ordered
    /// and 10 delivered throws.
    /// </summary>
    internal static void OrderRemainingQuantityShouldBeGreaterThanZero(Order_V16 order)
    {
        if (order.sip_miktar <= order.sip_teslim_miktar)
            throw new BusinessException("Sipariş kalan miktarı sıfır olmalıdır.");
    }
}
