/*
 * Declares stock and barcode reads and writes. It includes paged and last-update sync lists,
 * per-depot quantities, creation of stock and barcode records, and existence checks by code. Of
 * all these members, only the two full paged stock lists are asynchronous.
 */
using DataAccess.Dtos.Stock;
using Models.Common;
using Models.Models.Stock;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Abstract;

public interface IStockService : IBusinessService
{
    /// <summary>
    /// throwError defaults to true, so callers must pass false explicitly to change how a lookup
    /// behaves.
    /// </summary>
    StockModel GetStockByCode(string code, bool throwError = true);
    StockWithDetailModel GetStockWithDetailByCode(string code);
    Task<EnumerableModel<StockModel>> GetStocks(PageRequest pageRequest);
    Task<EnumerableModel<StockWithDetailModel>> GetStocksWithDetail(PageRequest pageRequest);
    /// <summary>
    /// As with the price list sync, depotNo is nullable here.
    /// </summary>
    EnumerableModel<StockModel> GetStocksByLastUpdate(PageRequest pageRequest,DateTime lastUpdate , int? depotNo);
    /// <summary>
    /// Unlike the plain stock sync above, the detailed sync takes no depot number.
    /// </summary>
    EnumerableModel<StockWithDetailModel> GetStocksWithDetailByLastUpdate(PageRequest pageRequest,DateTime lastUpdate);

    // Depot Quantity
    QuantityInDepotsModel GetQuantityInSelfDepot(string stockCode);
    /// <summary>
    /// The self-depot call returns one model, while this call and the next return a list of depot
    /// quantities for the same stock code.
    /// </summary>
    List<QuantityInDepotsModel> GetQuantityInDepots(string stockCode);
    List<QuantityInDepotsModel> GetQuantityInDepotsWithUnits(string stockCode);

    string AddStock(StockAddModel stock);
    /// <summary>
    /// Returns a bool for a stock code, so a caller can check for a stock without fetching the
    /// model.
    /// </summary>
    bool IsExistsStockByCode(string code);

    BarcodeModel GetBarcodeByCode(string code, bool throwError = true);
    EnumerableModel<BarcodeModel> GetBarcodes(PageRequest pageRequest);
    EnumerableModel<BarcodeModel> GetBarcodesByLastUpdate(PageRequest pageRequest, DateTime lastUpdate);
    string AddBarcode(BarcodeAddModel barcode);
        
    bool IsExistsBarcodeByCode(string code);
}
