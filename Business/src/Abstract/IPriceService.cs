/*
 * Declares price reads: sale price lists, per-stock sale prices, list definitions, last entry
 * costs and discount definitions. Single lookups go through dedicated request models. Paged lists
 * take PageRequest, and sync variants also take a lastUpdate DateTime.
 */
using Models.Common;
using Models.Models.Price;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Abstract;

public interface IPriceService : IBusinessService
{
    // SalePriceList
    SalePriceListModel GetSalePriceList(SalePriceRequestModel request);
    EnumerableModel<SalePriceListModel> GetSalePriceLists(PageRequest pageRequest);
    /// <summary>
    /// depotNo is nullable, so the depot can be left out of this sync request.
    /// </summary>
    EnumerableModel<SalePriceListModel> GetSalePriceListsByLastUpdate(PageRequest pageRequest, DateTime lastUpdate,int? depotNo);

    /// <summary>
    /// A sale price for one stock is requested through its own request model rather than a bare
    /// stock code.
    /// </summary>
    SalePriceStockModel GetSalePriceByStockCode(SalePriceStockRequestModel request);

    /// <summary>
    /// List definitions are addressed by an integer list number.
    /// </summary>
    SalePriceListDefinitionModel GetSalePriceListDefinitionByListNo(int listNo);
    EnumerableModel<SalePriceListDefinitionModel> GetSalePriceListDefinitions(PageRequest pageRequest);
    EnumerableModel<SalePriceListDefinitionModel> GetSalePriceListDefinitionsByLastUpdate(PageRequest pageRequest, DateTime lastUpdate);
    
    // GetLastEntryCost
    double GetLastEntryCost(LastEntryCostRequestModel request);
    /// <summary>
    /// Takes the same request model as GetLastEntryCost and also returns a double. The two calls
    /// are separate entry points.
    /// </summary>
    double GetLastEntryCostWithTracking(LastEntryCostRequestModel request);
    
    // Discount Definition
    DiscountDefinitionModel GetDiscountDefinition(DiscountDefinitionRequestModel request);
    EnumerableModel<DiscountDefinitionModel> GetDiscountDefinitions(PageRequest pageRequest);
    EnumerableModel<DiscountDefinitionModel> GetDiscountDefinitionsByLastUpdate(PageRequest pageRequest, DateTime lastUpdate);
}
