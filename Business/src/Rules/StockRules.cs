/*
 * Existence and uniqueness guards for stock cards and barcodes. The static overloads check already
 * loaded models or entities for null. The instance methods reject a null code, open a Dorlaria
 * context for each call, and match sto_kod or bar_kodu against the given value. Every failure
 * throws a BusinessException.
 */
using AutoMapper.Internal;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interfaces;
using Microsoft.EntityFrameworkCore;
using Models.Models.Stock;
using QUASATEC.Core.Exceptions.CustomExceptions;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Entities.V16;
using DataAccess.Dorlaria.Abstract;

namespace Business.Rules;

public class StockRules(IStockDal stockDal, IBarcodeDefinitionDal barcodeDefinitionDal, IDbContextFactory<DorlariaDbContext> factory) : IBusinessRule
{
    internal static void StockShouldExists(StockModel stockModel )
    {
        if (stockModel == null)
            throw new BusinessException("Stok bulunamadı.");
    }

    internal static void StockShouldExists(Stock_V16 stock)
    {
        if (stock == null)
            throw new BusinessException("Stok bulunamadı.");
    }
    
    /// <summary>
    /// This guards stock creation: a match on sto_kod throws, which is the reverse of
    /// StockShouldExistsByCode.
    /// </summary>
    internal void StockShouldNotExistsByCode(string code)
    {
        // A null code gets a separate invalid-value message rather than the existence message, and
        // its interpolated value prints as empty.
        if (code == null)
            throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");
        
        using var context = factory.CreateDbContext();
        var exists = stockDal.IsExists(x => x.sto_kod == code, query: context.Stocks);
        if (exists)
            throw new BusinessException("Stok zaten mevcut.");
    }
    
    internal void StockShouldExistsByCode(string code)
    {
        if (code == null)
            throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");
        
        using var context = factory.CreateDbContext();
        var exists = stockDal.IsExists(x => x.sto_kod == code, query: context.Stocks);
        if (exists == false)
            throw new BusinessException("Stok bulunamadı.");
    }
    
    /// <summary>
    /// Identical to StockShouldExistsByCode except that it passes true as the second argument to
    /// IsExists.
    /// </summary>
    internal void StockShouldExistsByCodeWithTracking(string code)
    {
        if (code == null)
            throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");
        
        using var context = factory.CreateDbContext();
        var exists = stockDal.IsExists(x => x.sto_kod == code, true, query: context.Stocks);
        if (exists == false)
            throw new BusinessException("Stok bulunamadı.");
    }

    internal static void BarcodeShouldExists(BarcodeModel barcode)
    {
        if (barcode == null)
            throw new BusinessException("Barkod bulunamadı.");
    }

    /// <summary>
    /// Unlike the payment reference check, a null barcode throws instead of skipping the check.
    /// </summary>
    internal void BarcodeShouldBeUnique(string barcode, BarcodeDefinition_V16 barcodeDefinition = null!)
    {
        if (barcode == null)
            throw new BusinessException($"Geçersiz değer : {nameof(barcode)} : {barcode}");

        using var context = factory.CreateDbContext();
        var existing =
            barcodeDefinitionDal.Get(x => x.bar_kodu == barcode, query: context.BarcodeDefinitions);
        if (existing != null && barcodeDefinition == null)
            throw new BusinessException("Barkod zaten mevcut.");

        // The row found always has bar_kodu equal to barcode, so on update this throws only when
        // the edited definition holds a different code. Example: a definition with code A
        // resubmitting A passes, but changing it to B, already stored elsewhere, throws.
        if (existing != null && barcodeDefinition != null &&
            existing.bar_kodu != barcodeDefinition.bar_kodu)
            throw new BusinessException("Barkod zaten mevcut.");
    }
}
