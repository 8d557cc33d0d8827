/*
 * Configures AutoMapper translations from price, price-list and discount entities to the models
 * returned to callers. Each CreateProjection map copies entity columns onto model properties one
 * by one. These maps are meant for ProjectTo on queries rather than for IMapper.Map, so the
 * mapping runs as part of the query itself. Each projection also builds UniqueId by joining its
 * key columns with "|". For example, stock code A1, list 2, depot 0, unit 1 and payment plan 0
 * give "A1|2|0|1|0". A price-list definition's UniqueId is just its order number, and a discount's
 * joins stock code, account code and payment plan. The IPaginate-to-EnumerableModel maps have no
 * member rules, so they copy only properties whose names match, wrapping pages of already
 * projected models into the list model.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using DataAccess.Dtos.Price;
using Domain.Dorlaria.Entities.V16;
using Models.Common;
using Models.Models.Price;

namespace Business.Mappings.AutoMapper;

/// <summary>
/// Profile for price and discount mappings
/// </summary>
public class PriceProfile : Profile
{
    /// <summary>
    /// Constructor
    /// </summary>
    public PriceProfile()
    {
        #region SalePriceList

        // Map paginated list
        CreateMap<QUASATEC.Core.Interfaces.IPaginate<SalePriceListModel>, EnumerableModel<SalePriceListModel>>();

        // Map SalePriceList_V16 to SalePriceListModel
        CreateProjection<SalePriceList_V16, SalePriceListModel>()
            .ForMember(dest => dest.StockCode, opt => opt.MapFrom(src => src.sfiyat_stokkod))
            .ForMember(dest => dest.ListOrderNo, opt => opt.MapFrom(src => src.sfiyat_listesirano))
            .ForMember(dest => dest.DepotNo, opt => opt.MapFrom(src => src.sfiyat_deposirano))
            .ForMember(dest => dest.SalePrice, opt => opt.MapFrom(src => src.sfiyat_fiyati))
            .ForMember(dest => dest.CurrencyType, opt => opt.MapFrom(src => src.sfiyat_doviz))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.sfiyat_lastup_date))
            .ForMember(dest => dest.StockDiscountCode, opt => opt.MapFrom(src => src.sfiyat_iskontokod))
            .ForMember(dest => dest.UnitPntr, opt => opt.MapFrom(src => src.sfiyat_birim_pntr))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.sfiyat_stokkod}|{src.sfiyat_listesirano}|{src.sfiyat_deposirano}|{src.sfiyat_birim_pntr}|{src.sfiyat_odemeplan}"));

        #endregion SalePriceList

        #region SalePriceListDefinition

        // Map paginated list
        CreateMap<QUASATEC.Core.Interfaces.IPaginate<SalePriceListDefinitionModel>, EnumerableModel<SalePriceListDefinitionModel>>();

        // Map SalePriceListDefinition_V16 to SalePriceListDefinitionModel
        CreateProjection<SalePriceListDefinition_V16, SalePriceListDefinitionModel>()
            .ForMember(dest => dest.OrderNo, opt => opt.MapFrom(src => src.sfl_sirano))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.sfl_aciklama))
            .ForMember(dest => dest.TaxIncluded, opt => opt.MapFrom(src => src.sfl_kdvdahil))
            .ForMember(dest => dest.StartDate, opt => opt.MapFrom(src => src.sfl_ilktarih))
            .ForMember(dest => dest.EndDate, opt => opt.MapFrom(src => src.sfl_sontarih))
            .ForMember(dest => dest.ApplyPriceInstead, opt => opt.MapFrom(src => src.sfl_yerineuygulanacakfiyat))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.sfl_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.sfl_sirano}"));

        #endregion SalePriceListDefinition

        #region LastEntryCost
        // Unlike the projections, this is an ordinary map usable with IMapper.Map, and it has no
        // ForMember rules. Every DTO property is filled only from a request property with a
        // matching name. Any DTO property without a match keeps its default value. The paginated
        // DiscountDefinitionModel map on the next lines sits in this region but wraps results of
        // the discount projection below.
        CreateMap<LastEntryCostRequestModel, LastEntryCostDto>();

        // Map paginated list
        CreateMap<QUASATEC.Core.Interfaces.IPaginate<DiscountDefinitionModel>, EnumerableModel<DiscountDefinitionModel>>();
        #endregion
        #region StockCurrentDiscountDefinition

        // Map StockCurrentDiscountDefinition_V16 to DiscountDefinitionModel
        CreateProjection<StockCurrentDiscountDefinition_V16, DiscountDefinitionModel>()
            .ForMember(dest => dest.StockDiscountCode, opt => opt.MapFrom(src => src.isk_stok_kod))
            .ForMember(dest => dest.CurrentAccountDiscountCode, opt => opt.MapFrom(src => src.isk_cari_kod))
            .ForMember(dest => dest.DiscountRatio1, opt => opt.MapFrom(src => src.isk_isk1_yuzde))
            .ForMember(dest => dest.DiscountApplication1, opt => opt.MapFrom(src => src.isk_isk1_uygulama))
            .ForMember(dest => dest.DiscountRatio2, opt => opt.MapFrom(src => src.isk_isk2_yuzde))
            .ForMember(dest => dest.DiscountApplication2, opt => opt.MapFrom(src => src.isk_isk2_uygulama))
            .ForMember(dest => dest.DiscountRatio3, opt => opt.MapFrom(src => src.isk_isk3_yuzde))
            .ForMember(dest => dest.DiscountApplication3, opt => opt.MapFrom(src => src.isk_isk3_uygulama))
            .ForMember(dest => dest.DiscountRatio4, opt => opt.MapFrom(src => src.isk_isk4_yuzde))
            .ForMember(dest => dest.DiscountApplication4, opt => opt.MapFrom(src => src.isk_isk4_uygulama))
            .ForMember(dest => dest.DiscountRatio5, opt => opt.MapFrom(src => src.isk_isk5_yuzde))
            .ForMember(dest => dest.DiscountApplication5, opt => opt.MapFrom(src => src.isk_isk5_uygulama))
            .ForMember(dest => dest.DiscountRatio6, opt => opt.MapFrom(src => src.isk_isk6_yuzde))
            .ForMember(dest => dest.DiscountApplication6, opt => opt.MapFrom(src => src.isk_isk6_uygulama))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.isk_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.isk_stok_kod}|{src.isk_cari_kod}|{src.isk_uygulama_odeme_plani}"));

        #endregion StockCurrentDiscountDefinition
    }
}
