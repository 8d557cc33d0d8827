/*
 * Validates sale price lists and discount definitions, signalling failure only by throwing
 * BusinessException. Static overloads check for null an object the caller has already loaded.
 * Instance methods take a key, open their own Dorlaria context from the factory and ask the
 * matching data-access object whether a row exists. Bad keys are sorted out before any query: a
 * zero order number fails at once, while a blank code returns without looking anything up.
 */
using AutoMapper.Internal;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Models.Models.Price;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interfaces;
using DataAccess.Aldara.EF;
using DataAccess.Dorlaria.EF;
using QUASATEC.Core.Exceptions.CustomExceptions;
using DataAccess.Aldara.Abstract;
using DataAccess.Dorlaria.Abstract;

namespace Business.Rules;

/// <summary>
/// Only the instance methods use the injected dependencies; the static overloads need no instance
/// and touch no database.
/// </summary>
public class PriceRules(ISalePriceListDefinitionDal salePriceListDefinitionDal, IStockCurrentDiscountDefinitionDal discountDefinitionDal, IDbContextFactory<DorlariaDbContext> factory) : IBusinessRule
{
    internal static void SalePriceListShouldExists(SalePriceListModel salePriceList)
    {
        if (salePriceList == null)
            throw new BusinessException("Satış fiyat listesi bulunamadı.");
    }

    internal static void SalePriceListDefinitionShouldExists(SalePriceListDefinitionModel salePriceListDefinition)
    {
        if (salePriceListDefinition == null)
            throw new BusinessException("Satış fiyat listesi bulunamadı.");
    }

    /// <summary>
    /// This overload and the two before it share one message, so the caller cannot tell which kind
    /// of object was missing.
    /// </summary>
    internal static void SalePriceListDefinitionShouldExists(SalePriceListDefinition_V16 definition)
    {
        if (definition == null)
            throw new BusinessException("Satış fiyat listesi bulunamadı.");
    }

    /// <summary>
    /// An orderNo of 0 is rejected before querying, so list definitions are looked up by a nonzero
    /// sfl_sirano.
    /// </summary>
    internal void SalePriceListDefinitionShouldExists(int orderNo)
    {
        if (orderNo == 0)
            throw new BusinessException($"Geçersiz değer : {nameof(orderNo)} : {orderNo}");
        
        // The context is disposed when the method returns, which happens only after IsExists has
        // run its query.
        using var context = factory.CreateDbContext();
        var exists = salePriceListDefinitionDal.IsExists(x => x.sfl_sirano == orderNo, query: context.SalePriceListDefinitions);
        if (exists == false)
            throw new BusinessException("Satış fiyat listesi bulunamadı.");
    }

    internal static void DiscountDefinitionShouldExists(DiscountDefinitionModel discount)
    {
        if (discount == null)
            throw new BusinessException("İskonto tanımı bulunamadı.");
    }

    /// <summary>
    /// Blank codes are optional and skip the lookup. Any discount definition row with this
    /// current-account code satisfies the check.
    /// </summary>
    internal void CurrentAccountDiscountCodeShouldBeExists(string code)
    {
        if (string.IsNullOrWhiteSpace(code))
            return;
        
        using var context = factory.CreateDbContext();
        // The query runs against the set of the context created just above.
        var exists = discountDefinitionDal.IsExists(x => x.isk_cari_kod == code, query: context.StockCurrentDiscountDefinitions);
        if (exists == false)
            throw new BusinessException("İskonto tanımı bulunamadı.");
    }

    /// <summary>
    /// Shares the discount definition table with the check above but matches on the stock code
    /// column instead.
    /// </summary>
    internal void StockDiscountCodeShouldBeExists(string code)
    {
        if (string.IsNullOrWhiteSpace(code))
            return;
        
        using var context = factory.CreateDbContext();
        // For example, code "ABC" passes if any row has isk_stok_kod "ABC", whatever its
        // isk_cari_kod holds.
        var exists = discountDefinitionDal.IsExists(x => x.isk_stok_kod == code, query: context.StockCurrentDiscountDefinitions);
        if (exists == false)
            throw new BusinessException("İskonto tanımı bulunamadı.");
    }
}
