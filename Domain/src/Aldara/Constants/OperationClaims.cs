/*
 * Declares the claim names as compile-time string constants whose values equal their own
 * identifiers, so OperationClaims.Admin is the string "Admin". Because they are const, they can
 * appear in attribute arguments and switch cases, and their values are copied into the referencing
 * code at compile time.
 */
namespace Domain.Aldara.Constants;

/// <summary>
/// The struct holds only constants, so it is never needed as an instance. Each value comes from
/// nameof, so renaming a constant also changes the string it stands for, and any text that was
/// stored or compared under the old name no longer matches.
/// </summary>
public struct OperationClaims
{
    public const string ByPass = nameof(ByPass);
    public const string Admin = nameof(Admin);
    public const string UserList = nameof(UserList);
    public const string UserAdd = nameof(UserAdd);
    public const string UserUpdate = nameof(UserUpdate);
    public const string UserPasswordChange = nameof(UserPasswordChange);
    public const string UserAssignClaim = nameof(UserAssignClaim);
    public const string UserStatus = nameof(UserStatus);
    public const string StockList = nameof(StockList);
    public const string QuantityInSelfDepot = nameof(QuantityInSelfDepot);
    public const string QuantityInDepots = nameof(QuantityInDepots);
    public const string CurrentAccountList = nameof(CurrentAccountList);
    public const string CurrentAccountAdd = nameof(CurrentAccountAdd);
    public const string CurrentAccountUpdate = nameof(CurrentAccountUpdate);
    public const string CurrentAccountBalance = nameof(CurrentAccountBalance);
    public const string BarcodeAdd = nameof(BarcodeAdd);
    public const string PriceList = nameof(PriceList);
    public const string CostList = nameof(CostList);
    public const string DocumentTypeList = nameof(DocumentTypeList);
    public const string DocumentTypeAdd = nameof(DocumentTypeAdd);
    public const string DocumentTypeUpdate = nameof(DocumentTypeUpdate);
    public const string OrderList = nameof(OrderList);
    public const string OrderClose = nameof(OrderClose);
    public const string EtiketBasList = nameof(EtiketBasList);
    public const string DorlariaReports = nameof(DorlariaReports);
    public const string IntradayPriceChangeReport = nameof(IntradayPriceChangeReport);
    public const string CurrentMovements = nameof(CurrentMovements);
}
