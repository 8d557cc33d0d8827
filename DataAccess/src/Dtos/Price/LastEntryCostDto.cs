/*
 * Carries the arguments for SalePriceListDal.GetLastEntryCost, whose function call takes four,
 * five or six of them.
 */
using QUASATEC.Core.Interfaces;

namespace DataAccess.Dtos.Price;

public class LastEntryCostDto : IDto
{
    public string StockCode { get; set; }
    public DateTime Date { get; set; }
    public bool TaxIncluded { get; set; }
    /// <summary>
    /// With the parameterless constructor these defaults stand. PurchaseCondition and
    /// InvoiceDependency are passed to the function only when it takes five or six parameters.
    /// </summary>
    public int DepotNo { get; set; } = 0;
    public int PurchaseCondition { get; set; } = 1;
    public bool InvoiceDependency { get; set; } = true;
    public LastEntryCostDto()
    {
        
    }
    public LastEntryCostDto(string stockCode, DateTime date, bool taxIncluded, int depotNo, int purchaseCondition, bool invoiceDependency)
    {
        StockCode = stockCode;
        Date = date;
        TaxIncluded = taxIncluded;
        DepotNo = depotNo;
        PurchaseCondition = purchaseCondition;
        InvoiceDependency = invoiceDependency;
    }
}
