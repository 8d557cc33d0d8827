/*
 * Maps C# static methods onto dbo scalar functions so that LINQ queries can call them and EF Core
 * translates each call into SQL. The method bodies only throw NotImplementedException, so the
 * methods work inside translated queries and fail if run in memory. Several methods share one SQL
 * function name with different argument lists. This lets callers pick the signature that the
 * installed database provides.
 */
using Domain.Dorlaria.Constants;

using Microsoft.EntityFrameworkCore;

namespace DataAccess.Dorlaria.EF;

public class DorlariaFunctions
{
    [DbFunction("fn_EldekiMiktar", "dbo")] public static double QuantityInDepots(string code) => throw new NotImplementedException();
    /// <summary>
    /// AldaraSonGirisMaliyeti is mapped three times, with five, four or six arguments, and callers
    /// must use the one matching the database definition. An expression tree cannot omit optional
    /// arguments, so LINQ callers pass purchaseCondition and invoiceDependency explicitly.
    /// </summary>
    [DbFunction("AldaraSonGirisMaliyeti", "dbo")] public static double FinalEntryCostV1(string code, DateTime date, bool taxIncluded, int depotNo, int purchaseCondition = 1) => throw new NotImplementedException();
    [DbFunction("AldaraSonGirisMaliyeti", "dbo")] public static double FinalEntryCostV2(string code, DateTime date, bool taxIncluded, int depotNo) => throw new NotImplementedException();
    [DbFunction("AldaraSonGirisMaliyeti", "dbo")] public static double FinalEntryCostV3(string code, DateTime date, bool taxIncluded, int depotNo, int purchaseCondition = 1 ,bool invoiceDependency = true) => throw new NotImplementedException();
    [DbFunction("fn_VergiYuzde", "dbo")] public static double TaxRatio(byte taxPntr) => throw new NotImplementedException();
    [DbFunction("fn_KurBul", "dbo")] public static double ExchangeRate(DateTime date, byte currencyNo, KurHesaplamaSekli calculationType) => throw new NotImplementedException();
    [DbFunction("fn_VergiDairesiAdi", "dbo")] public static string TaxOfficeName(string code) => throw new NotImplementedException();
    [DbFunction("fn_StokIsmi", "dbo")] public static string StockName(string code) => throw new NotImplementedException();
    [DbFunction("fn_StokBirimi", "dbo")] public static string StockUnitName(string code, byte unitPntr) => throw new NotImplementedException();
    [DbFunction("fn_StokSatinAlmaSartiFoyu", "dbo")] public static double PurchaseConditionPrice(string stockCode) => throw new NotImplementedException();
    /// <summary>
    /// langChar defaults to '\0', but a LINQ expression must still supply it explicitly like any
    /// optional argument.
    /// </summary>
    [DbFunction("fn_GetResource", "dbo")] public static string GetResource(char resType, int resNo, char langChar = default) => throw new NotImplementedException();
    [DbFunction("fn_CarininIsminiBul", "dbo")] public static string GetCurrentName(byte code, string currentCode) => throw new NotImplementedException();
    [DbFunction("fn_TalepTemin", "dbo")] public static string GetOrderType(SiparisTipi orderType) => throw new NotImplementedException();
    [DbFunction("fn_SiparisCins", "dbo")] public static string GetOrderKind(SiparisCinsi orderKind) => throw new NotImplementedException();
    /// <summary>
    /// The 19-argument mapping of fn_SiparisNetTutar; OrderDal's raw SQL path fills the same
    /// positions, with a literal 2 in the currencyType slot.
    /// </summary>
    [DbFunction("fn_SiparisNetTutar", "dbo")] public static double GetOrderNetAmountV1(double orderAmount, double discount1, double discount2, double discount3, double discount4, double discount5, double discount6, double expense1, double expense2, double expense3, double expense4, double tax, double taxExpense, double otvTax, double otvAmount, bool taxFree, byte currencyType, double orderExchangeRate, double alternativeExchangeRate) => throw new NotImplementedException();
    /// <summary>
    /// Adds orderValuationType as a twentieth argument, matching the case where OrderDal's schema
    /// check finds 20 parameters.
    /// </summary>
    [DbFunction("fn_SiparisNetTutar", "dbo")] public static double GetOrderNetAmountV2(double orderAmount, double discount1, double discount2, double discount3, double discount4, double discount5, double discount6, double expense1, double expense2, double expense3, double expense4, double tax, double taxExpense, double otvTax, double otvAmount, bool taxFree, byte currencyType, double orderExchangeRate, double alternativeExchangeRate,byte orderValuationType) => throw new NotImplementedException();
    [DbFunction("fn_Evrak_Kalan_Miktar", "dbo")] public static double RemainingDocumentQuantity(double documentQuantity, double deliveredDocumentQuantity, bool documentClosed) => throw new NotImplementedException();

}
