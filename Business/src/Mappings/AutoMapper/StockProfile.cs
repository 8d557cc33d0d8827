/*
 * Configures AutoMapper conversions between the V16 stock and barcode entities, whose members use
 * Turkish abbreviations, and the English-named stock models. Reads go through projections
 * (CreateProjection), which AutoMapper applies to queryables via ProjectTo instead of Map. The add
 * models map the other way, into entities. Paged results are converted with plain maps that match
 * members by name. Derived flags and identifiers are computed inside the mapping expressions, so
 * every consumer of these maps sees the same rules.
 */
using System;
using AutoMapper;
using DataAccess.Dtos.Stock;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Models.Common;
using Models.Models.Stock;

namespace Business.Mappings.AutoMapper;

/// <summary>
/// AutoMapper finds Profile subclasses by scanning assemblies, so this type can stay internal and
/// never be instantiated directly.
/// </summary>
internal class StockProfile : Profile
{
    /// <summary>
    /// Every map is registered in the constructor; AutoMapper reads them once when the
    /// configuration is built.
    /// </summary>
    public StockProfile()
    {
        #region Stock

        // No member rules are given, so the page wrapper is filled only where IPaginate and
        // EnumerableModel share member names.
        CreateMap<QUASATEC.Core.Interfaces.IPaginate<StockModel>, EnumerableModel<StockModel>>();

        // The two flag columns count as true only when equal to 1, so a stored 0 or 2 gives false.
        // IsDomesticProduct is true only when the origin equals the literal country name, ignoring
        // case. IsActive inverts the passive flag. WillBeTriggered is always false for rows read
        // here. UniqueId is the stock code rendered as a string; for code "A100" it is "A100".
        CreateProjection<Stock_V16, StockModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.sto_kod))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.sto_isim))
            .ForMember(dest => dest.ShortName, opt => opt.MapFrom(src => src.sto_kisa_ismi))
            .ForMember(dest => dest.ForeignName, opt => opt.MapFrom(src => src.sto_yabanci_isim))
            .ForMember(dest => dest.Unit1, opt => opt.MapFrom(src => src.sto_birim1_ad))
            .ForMember(dest => dest.Unit1Factor, opt => opt.MapFrom(src => src.sto_birim1_katsayi))
            .ForMember(dest => dest.Unit2, opt => opt.MapFrom(src => src.sto_birim2_ad))
            .ForMember(dest => dest.Unit2Factor, opt => opt.MapFrom(src => src.sto_birim2_katsayi))
            .ForMember(dest => dest.Unit3, opt => opt.MapFrom(src => src.sto_birim3_ad))
            .ForMember(dest => dest.Unit3Factor, opt => opt.MapFrom(src => src.sto_birim3_katsayi))
            .ForMember(dest => dest.Unit4, opt => opt.MapFrom(src => src.sto_birim4_ad))
            .ForMember(dest => dest.Unit4Factor, opt => opt.MapFrom(src => src.sto_birim4_katsayi))
            .ForMember(dest => dest.RetailTax, opt => opt.MapFrom(src => src.sto_perakende_vergi))
            .ForMember(dest => dest.WholesaleTax, opt => opt.MapFrom(src => src.sto_toptan_vergi))
            .ForMember(dest => dest.StopSale, opt => opt.MapFrom(src => src.sto_satis_dursun == 1))
            .ForMember(dest => dest.StopAcceptance, opt => opt.MapFrom(src => src.sto_malkabul_dursun == 1))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.sto_lastup_date))
            .ForMember(dest => dest.MinStockLevel, opt => opt.MapFrom(src => src.sto_min_stok))
            .ForMember(dest => dest.MaxStockLevel, opt => opt.MapFrom(src => src.sto_max_stok))
            .ForMember(dest => dest.SellerCurrentCode, opt => opt.MapFrom(src => src.sto_sat_cari_kod))
            .ForMember(dest => dest.DetailTracking, opt => opt.MapFrom(src => (byte?) src.sto_detay_takip))
            .ForMember(dest => dest.IsDomesticProduct, opt => opt.MapFrom(src => string.Equals(src.sto_mensei, "TÜRKİYE", StringComparison.OrdinalIgnoreCase)))
            .ForMember(dest => dest.Origin, opt => opt.MapFrom(src => src.sto_mensei))
            .ForMember(dest => dest.CreateDate, opt => opt.MapFrom(src => src.sto_create_date))
            .ForMember(dest => dest.IsActive, opt => opt.MapFrom(src => !src.sto_pasif_fl))
            .ForMember(dest => dest.WillBeTriggered, opt => opt.MapFrom(src => false))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.sto_kod}"));

        // This is the same name-convention page conversion as the one above, applied to the
        // detailed stock model.
        CreateMap<QUASATEC.Core.Interfaces.IPaginate<StockWithDetailModel>, EnumerableModel<StockWithDetailModel>>();

        // This is a regular map rather than a projection, so it can be used with Map. IncludeBase
        // reuses every StockModel rule above, so the list below adds only the grouping and
        // classification codes, each copied one-to-one from its column.
        CreateMap<Stock_V16, StockWithDetailModel>()
            .IncludeBase<Stock_V16, StockModel>()
            .ForMember(dest => dest.CategoryCode, opt => opt.MapFrom(src => src.sto_kategori_kodu))
            .ForMember(dest => dest.ProductResponsibleCode, opt => opt.MapFrom(src => src.sto_urun_sorkod))
            .ForMember(dest => dest.SubGroupCode, opt => opt.MapFrom(src => src.sto_altgrup_kod))
            .ForMember(dest => dest.MainGroupCode, opt => opt.MapFrom(src => src.sto_anagrup_kod))
            .ForMember(dest => dest.ManufacturerCode, opt => opt.MapFrom(src => src.sto_uretici_kodu))
            .ForMember(dest => dest.SectorCode, opt => opt.MapFrom(src => src.sto_sektor_kodu))
            .ForMember(dest => dest.SectionCode, opt => opt.MapFrom(src => src.sto_reyon_kodu))
            .ForMember(dest => dest.AccountingGroupCode, opt => opt.MapFrom(src => src.sto_muhgrup_kodu))
            .ForMember(dest => dest.PackagingCode, opt => opt.MapFrom(src => src.sto_ambalaj_kodu))
            .ForMember(dest => dest.BrandCode, opt => opt.MapFrom(src => src.sto_marka_kodu))
            .ForMember(dest => dest.ModelCode, opt => opt.MapFrom(src => src.sto_model_kodu))
            .ForMember(dest => dest.ColorCode, opt => opt.MapFrom(src => src.sto_renk_kodu))
            .ForMember(dest => dest.SizeCode, opt => opt.MapFrom(src => src.sto_beden_kodu))
            .ForMember(dest => dest.SeasonCode, opt => opt.MapFrom(src => src.sto_sezon_kodu))
            .ForMember(dest => dest.RawMaterialCode, opt => opt.MapFrom(src => src.sto_hammadde_kodu))
            .ForMember(dest => dest.PremiumCode, opt => opt.MapFrom(src => src.sto_prim_kodu))
            .ForMember(dest => dest.QualityControlCode, opt => opt.MapFrom(src => src.sto_kalkon_kodu))
            .ForMember(dest => dest.PackageCode, opt => opt.MapFrom(src => src.sto_paket_kodu))
            .ForMember(dest => dest.PositionFlagCode, opt => opt.MapFrom(src => src.sto_pozisyonbayrak_kodu));

        #endregion

        #region Quantity in depot

        // The DTO and model share member names, so no per-member rules are needed.
        CreateMap<QuantityInDepotDto, QuantityInDepotsModel>();

        #endregion

        #region StockAdd

        // Code and name are trimmed, so an input of " A100 " is stored as "A100". The unit and tax
        // members are copied unchanged; Trim is applied only to the two string keys above. Entity
        // members not listed keep AutoMapper's convention matching.
        CreateMap<StockAddModel, Stock_V16>()
            .ForMember(dest => dest.sto_kod, opt => opt.MapFrom(src => src.Code.Trim()))
            .ForMember(dest => dest.sto_isim, opt => opt.MapFrom(src => src.Name.Trim()))
            .ForMember(dest => dest.sto_birim1_ad, opt => opt.MapFrom(src => src.Unit1Name))
            .ForMember(dest => dest.sto_birim1_katsayi, opt => opt.MapFrom(src => src.Unit1Factor))
            .ForMember(dest => dest.sto_toptan_vergi, opt => opt.MapFrom(src => src.WholesaleTaxPntr))
            .ForMember(dest => dest.sto_perakende_vergi, opt => opt.MapFrom(src => src.RetailTaxPntr));

        #endregion

        #region Barcode

        // This converts the paged barcode result by name convention, in the same way as the stock
        // wrappers.
        CreateMap<QUASATEC.Core.Interfaces.IPaginate<BarcodeModel>, EnumerableModel<BarcodeModel>>();

        // Content and type are cast to byte. The size and color pointers become strings through
        // ToString. IsSent is always true for projected rows, and UniqueId is the barcode text
        // itself.
        CreateProjection<BarcodeDefinition_V16, BarcodeModel>()
            .ForMember(dest => dest.StockCode, opt => opt.MapFrom(src => src.bar_stokkodu))
            .ForMember(dest => dest.Barcode, opt => opt.MapFrom(src => src.bar_kodu))
            .ForMember(dest => dest.BarcodeContent, opt => opt.MapFrom(src => (byte) src.bar_icerigi))
            .ForMember(dest => dest.BarcodeType, opt => opt.MapFrom(src => (byte) src.bar_barkodtipi))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.bar_lastup_date))
            .ForMember(dest => dest.SizeBreakdown, opt => opt.MapFrom(src => src.bar_bedenpntr.ToString()))
            .ForMember(dest => dest.ColorBreakdown, opt => opt.MapFrom(src => src.bar_renkpntr.ToString()))
            .ForMember(dest => dest.UnitPntr, opt => opt.MapFrom(src => src.bar_birimpntr))
            .ForMember(dest => dest.IsSent, opt => opt.MapFrom(src => true))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.bar_kodu}"));

        // This is the reverse of the projection above, used when adding a barcode. Stock code and
        // barcode are trimmed before storage; content, type and unit pointer are copied as given.
        CreateMap<BarcodeAddModel, BarcodeDefinition_V16>()
            .ForMember(dest => dest.bar_stokkodu, opt => opt.MapFrom(src => src.StockCode.Trim()))
            .ForMember(dest => dest.bar_kodu, opt => opt.MapFrom(src => src.Barcode.Trim()))
            .ForMember(dest => dest.bar_icerigi, opt => opt.MapFrom(src => src.BarcodeContent))
            .ForMember(dest => dest.bar_barkodtipi, opt => opt.MapFrom(src => src.BarcodeType))
            .ForMember(dest => dest.bar_birimpntr, opt => opt.MapFrom(src => src.UnitPntr));

        #endregion
    }
}
