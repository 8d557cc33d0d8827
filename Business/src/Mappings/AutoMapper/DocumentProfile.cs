/*
 * Defines the AutoMapper rules that move document type records and inter-depot stock transaction
 * rows between storage entities and API models. Reads go through query projections, where
 * DorlariaDocumentType and StockTransaction_V16 queries become DocumentTypeModel and
 * InterDepotShippingReceiptsModel results, and IPaginate wrappers of those models are mapped to
 * EnumerableModel. Writes go the other way: add and update request models are mapped onto
 * DorlariaDocumentType, trimming text and converting the OpenClose flag and timestamps. The stock
 * transaction maps are registered only for the Dorlaria version held in DorlariaStatic when the
 * constructor runs, so that value must be set before the mapper configuration is built.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Constants;
using Models.Common;
using Models.Models.Document;
using QUASATEC.Core.Interfaces;

namespace Business.Mappings.AutoMapper
{
    /// <summary>
    /// Holds no state of its own. Every map is declared in the constructor, and AutoMapper reads
    /// them when this profile is added to a mapper configuration, after which they stay fixed for
    /// that configuration.
    /// </summary>
    public class DocumentProfile : Profile
    {
        /// <summary>
        /// Everything is registered here, including the version-dependent block at the end. The
        /// same entity is a projection source for reads and a map destination for writes. Each
        /// direction has its own separate rules, so changing one does not change the other.
        /// </summary>
        public DocumentProfile()
        {

            // Has no member rules, so AutoMapper matches the wrapper's members by name. The
            // element type is DocumentTypeModel on both sides, so the items are already in their
            // final shape when this runs.
            CreateMap<IPaginate<DocumentTypeModel>, EnumerableModel<DocumentTypeModel>>();

            // Registered as a projection, so it serves ProjectTo on IQueryable queries and is
            // turned into the query rather than run on loaded objects; plain Map calls cannot use
            // it. UniqueId is the Id formatted as text, for example Id 42 gives "42". OpenClose is
            // copied as stored, whereas the add and update maps below build it from a bool.
            CreateProjection<DorlariaDocumentType, DocumentTypeModel>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.ShortName, opt => opt.MapFrom(src => src.ShortName))
                .ForMember(dest => dest.Serial, opt => opt.MapFrom(src => src.Serial))
                .ForMember(dest => dest.TableType, opt => opt.MapFrom(src => src.TableType))
                .ForMember(dest => dest.HeaderDocumentType, opt => opt.MapFrom(src => src.HeaderDocumentType))
                .ForMember(dest => dest.HeaderType, opt => opt.MapFrom(src => src.HeaderType))
                .ForMember(dest => dest.HeaderKind, opt => opt.MapFrom(src => src.HeaderKind))
                .ForMember(dest => dest.OpenClose, opt => opt.MapFrom(src => src.OpenClose))
                .ForMember(dest => dest.TradeType, opt => opt.MapFrom(src => src.TradeType))
                .ForMember(dest => dest.IsReturn, opt => opt.MapFrom(src => src.IsReturn))
                .ForMember(dest => dest.DetailDocumentType, opt => opt.MapFrom(src => src.DetailDocumentType))
                .ForMember(dest => dest.DetailType, opt => opt.MapFrom(src => src.DetailType))
                .ForMember(dest => dest.DetailKind, opt => opt.MapFrom(src => src.DetailKind))
                .ForMember(dest => dest.IsCurrentAccountActive, opt => opt.MapFrom(src => src.IsCurrentAccountActive))
                .ForMember(dest => dest.IsCurrentAccountRequired, opt => opt.MapFrom(src => src.IsCurrentAccountRequired))
                .ForMember(dest => dest.UnitPriceActive, opt => opt.MapFrom(src => src.UnitPriceActive))
                .ForMember(dest => dest.QuantityActive, opt => opt.MapFrom(src => src.QuantityActive))
                .ForMember(dest => dest.DetailAmountActive, opt => opt.MapFrom(src => src.DetailAmountActive))
                .ForMember(dest => dest.DetailDiscountActive, opt => opt.MapFrom(src => src.DetailDiscountActive))
                .ForMember(dest => dest.TotalDiscountActive, opt => opt.MapFrom(src => src.TotalDiscountActive))
                .ForMember(dest => dest.TaxActive, opt => opt.MapFrom(src => src.TaxActive))
                .ForMember(dest => dest.AmountActive, opt => opt.MapFrom(src => src.AmountActive))
                .ForMember(dest => dest.PaymentPlanActive, opt => opt.MapFrom(src => src.PaymentPlanActive))
                .ForMember(dest => dest.InputDepotActive, opt => opt.MapFrom(src => src.InputDepotActive))
                .ForMember(dest => dest.OutputDepotActive, opt => opt.MapFrom(src => src.OutputDepotActive))
                .ForMember(dest => dest.ExpenseAccountActive, opt => opt.MapFrom(src => src.ExpenseAccountActive))
                .ForMember(dest => dest.UnitPriceIncludeTax, opt => opt.MapFrom(src => src.UnitPriceIncludeTax))
                .ForMember(dest => dest.ShippingDateActive, opt => opt.MapFrom(src => src.ShippingDateActive))
                .ForMember(dest => dest.IsWorkOrderActive, opt => opt.MapFrom(src => src.IsWorkOrderActive))
                .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.LastUpdate))
                .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.Id}"));

            // Builds a new entity from an add request. Name and Serial are trimmed. ShortName
            // becomes an empty string when it is null, empty or whitespace, and is trimmed
            // otherwise, so "  AB " is stored as "AB" and "   " as "". OpenClose turns true into
            // CariCinsi.AcikHesap and false into CariCinsi.KasadanKapanacak. CreateDate and
            // LastUpdate are each read from DateTime.Now, the local clock, at mapping time;
            // because they are read separately, they can differ by a few ticks. Id is copied from
            // the request as given.
            CreateMap<AddDocumentTypeModel, DorlariaDocumentType>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name.Trim()))
                .ForMember(dest => dest.ShortName, opt => opt.MapFrom(src => string.IsNullOrWhiteSpace(src.ShortName) ? string.Empty : src.ShortName.Trim()))
                .ForMember(dest => dest.Serial, opt => opt.MapFrom(src => src.Serial.Trim()))
                .ForMember(dest => dest.TableType, opt => opt.MapFrom(src => src.TableType))
                .ForMember(dest => dest.HeaderDocumentType, opt => opt.MapFrom(src => src.HeaderDocumentType))
                .ForMember(dest => dest.HeaderType, opt => opt.MapFrom(src => src.HeaderType))
                .ForMember(dest => dest.HeaderKind, opt => opt.MapFrom(src => src.HeaderKind))
                .ForMember(dest => dest.OpenClose, opt => opt.MapFrom(src => src.OpenClose ? CariCinsi.AcikHesap : CariCinsi.KasadanKapanacak))
                .ForMember(dest => dest.TradeType, opt => opt.MapFrom(src => src.TradeType))
                .ForMember(dest => dest.IsReturn, opt => opt.MapFrom(src => src.IsReturn))
                .ForMember(dest => dest.DetailDocumentType, opt => opt.MapFrom(src => src.DetailDocumentType))
                .ForMember(dest => dest.DetailType, opt => opt.MapFrom(src => src.DetailType))
                .ForMember(dest => dest.DetailKind, opt => opt.MapFrom(src => src.DetailKind))
                .ForMember(dest => dest.IsCurrentAccountActive, opt => opt.MapFrom(src => src.IsCurrentAccountActive))
                .ForMember(dest => dest.IsCurrentAccountRequired, opt => opt.MapFrom(src => src.IsCurrentAccountRequired))
                .ForMember(dest => dest.UnitPriceActive, opt => opt.MapFrom(src => src.UnitPriceActive))
                .ForMember(dest => dest.QuantityActive, opt => opt.MapFrom(src => src.QuantityActive))
                .ForMember(dest => dest.DetailAmountActive, opt => opt.MapFrom(src => src.DetailAmountActive))
                .ForMember(dest => dest.DetailDiscountActive, opt => opt.MapFrom(src => src.DetailDiscountActive))
                .ForMember(dest => dest.TotalDiscountActive, opt => opt.MapFrom(src => src.TotalDiscountActive))
                .ForMember(dest => dest.TaxActive, opt => opt.MapFrom(src => src.TaxActive))
                .ForMember(dest => dest.AmountActive, opt => opt.MapFrom(src => src.AmountActive))
                .ForMember(dest => dest.PaymentPlanActive, opt => opt.MapFrom(src => src.PaymentPlanActive))
                .ForMember(dest => dest.InputDepotActive, opt => opt.MapFrom(src => src.InputDepotActive))
                .ForMember(dest => dest.OutputDepotActive, opt => opt.MapFrom(src => src.OutputDepotActive))
                .ForMember(dest => dest.ExpenseAccountActive, opt => opt.MapFrom(src => src.ExpenseAccountActive))
                .ForMember(dest => dest.UnitPriceIncludeTax, opt => opt.MapFrom(src => src.UnitPriceIncludeTax))
                .ForMember(dest => dest.ShippingDateActive, opt => opt.MapFrom(src => src.ShippingDateActive))
                .ForMember(dest => dest.IsWorkOrderActive, opt => opt.MapFrom(src => src.IsWorkOrderActive))
                .ForMember(dest => dest.CreateDate, opt => opt.MapFrom(src => DateTime.Now))
                .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => DateTime.Now));

            // Uses the same text trimming and OpenClose conversion as the add map, so both paths
            // store identical values for the same input. Unlike the add map, it gives CreateDate
            // no rule and stamps only LastUpdate with DateTime.Now. Any member added to the entity
            // needs a rule in both this map and the add map if the two paths are to stay
            // identical.
            CreateMap<UpdateDocumentTypeModel, DorlariaDocumentType>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Name.Trim()))
                .ForMember(dest => dest.ShortName, opt => opt.MapFrom(src => string.IsNullOrWhiteSpace(src.ShortName) ? string.Empty : src.ShortName.Trim()))
                .ForMember(dest => dest.Serial, opt => opt.MapFrom(src => src.Serial.Trim()))
                .ForMember(dest => dest.TableType, opt => opt.MapFrom(src => src.TableType))
                .ForMember(dest => dest.HeaderDocumentType, opt => opt.MapFrom(src => src.HeaderDocumentType))
                .ForMember(dest => dest.HeaderType, opt => opt.MapFrom(src => src.HeaderType))
                .ForMember(dest => dest.HeaderKind, opt => opt.MapFrom(src => src.HeaderKind))
                .ForMember(dest => dest.OpenClose, opt => opt.MapFrom(src => src.OpenClose ? CariCinsi.AcikHesap : CariCinsi.KasadanKapanacak))
                .ForMember(dest => dest.TradeType, opt => opt.MapFrom(src => src.TradeType))
                .ForMember(dest => dest.IsReturn, opt => opt.MapFrom(src => src.IsReturn))
                .ForMember(dest => dest.DetailDocumentType, opt => opt.MapFrom(src => src.DetailDocumentType))
                .ForMember(dest => dest.DetailType, opt => opt.MapFrom(src => src.DetailType))
                .ForMember(dest => dest.DetailKind, opt => opt.MapFrom(src => src.DetailKind))
                .ForMember(dest => dest.IsCurrentAccountActive, opt => opt.MapFrom(src => src.IsCurrentAccountActive))
                .ForMember(dest => dest.IsCurrentAccountRequired, opt => opt.MapFrom(src => src.IsCurrentAccountRequired))
                .ForMember(dest => dest.UnitPriceActive, opt => opt.MapFrom(src => src.UnitPriceActive))
                .ForMember(dest => dest.QuantityActive, opt => opt.MapFrom(src => src.QuantityActive))
                .ForMember(dest => dest.DetailAmountActive, opt => opt.MapFrom(src => src.DetailAmountActive))
                .ForMember(dest => dest.DetailDiscountActive, opt => opt.MapFrom(src => src.DetailDiscountActive))
                .ForMember(dest => dest.TotalDiscountActive, opt => opt.MapFrom(src => src.TotalDiscountActive))
                .ForMember(dest => dest.TaxActive, opt => opt.MapFrom(src => src.TaxActive))
                .ForMember(dest => dest.AmountActive, opt => opt.MapFrom(src => src.AmountActive))
                .ForMember(dest => dest.PaymentPlanActive, opt => opt.MapFrom(src => src.PaymentPlanActive))
                .ForMember(dest => dest.InputDepotActive, opt => opt.MapFrom(src => src.InputDepotActive))
                .ForMember(dest => dest.OutputDepotActive, opt => opt.MapFrom(src => src.OutputDepotActive))
                .ForMember(dest => dest.ExpenseAccountActive, opt => opt.MapFrom(src => src.ExpenseAccountActive))
                .ForMember(dest => dest.UnitPriceIncludeTax, opt => opt.MapFrom(src => src.UnitPriceIncludeTax))
                .ForMember(dest => dest.ShippingDateActive, opt => opt.MapFrom(src => src.ShippingDateActive))
                .ForMember(dest => dest.IsWorkOrderActive, opt => opt.MapFrom(src => src.IsWorkOrderActive))
                .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => DateTime.Now));

            #region Dorlaria 16 ve 17
            // DorlariaStatic.Version is read once, while this constructor runs, so changing it
            // later does not alter the registered maps. For a version other than V16 or V17,
            // neither branch runs and no maps for InterDepotShippingReceiptsModel are registered.
            // Any mapping or projection to it then fails for lack of a map.
            if (DorlariaStatic.Version == DorlariaVersions.V16)
            {
                // Each branch registers its own copy of this page map, so it exists only when the
                // version check matches.
                CreateMap<IPaginate<InterDepotShippingReceiptsModel>, EnumerableModel<InterDepotShippingReceiptsModel>>();
                // This is a projection, so the expressions are translated into the query. Any
                // function used here, like the DorlariaFunctions calls, must be one the query
                // provider can translate, and it runs per row in the database. DeliveryStatus
                // folds the shipping status as follows: 0 stays 0, 1 stays 1, and any other value,
                // e.g. 2, becomes -1.
                CreateProjection<Domain.Dorlaria.Entities.V16.StockTransaction_V16, InterDepotShippingReceiptsModel>()
                .ForMember(dest => dest.DorlariaGuid, opt => opt.MapFrom(src => src.sth_Guid))
                .ForMember(dest => dest.StockCode, opt => opt.MapFrom(src => src.sth_stok_kod))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(src => src.sth_tarih))
                .ForMember(dest => dest.StockName, opt => opt.MapFrom(src => (DataAccess.Dorlaria.EF.DorlariaFunctions.StockName(src.sth_stok_kod))))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(src => src.sth_miktar))
                .ForMember(dest => dest.Quantity2, opt => opt.MapFrom(src => src.sth_miktar2))
                .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => (DataAccess.Dorlaria.EF.DorlariaFunctions.StockUnitName(src.sth_stok_kod, src.sth_birim_pntr))))
                .ForMember(dest => dest.UnitPntr, opt => opt.MapFrom(src => src.sth_birim_pntr))
                .ForMember(dest => dest.UnitPrice, opt => opt.MapFrom(src => src.sth_tutar / src.sth_miktar))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.sth_tutar))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.sth_aciklama))
                .ForMember(dest => dest.ShippingStatus, opt => opt.MapFrom(src => src.sth_nakliyedurumu))
                .ForMember(dest => dest.SenderDepotNo, opt => opt.MapFrom(src => src.sth_cikis_depo_no))
                .ForMember(dest => dest.DocumentNumberSerial, opt => opt.MapFrom(src => src.sth_evrakno_seri))
                .ForMember(dest => dest.DocumentNumberOrder, opt => opt.MapFrom(src => src.sth_evrakno_sira))
                .ForMember(dest => dest.DeliveryStatus, opt => opt.MapFrom(src => (int)src.sth_nakliyedurumu == 0 ? 0
                    : (int)src.sth_nakliyedurumu == 1 ? 1 : -1))
                ;
            }
            else if (DorlariaStatic.Version == DorlariaVersions.V17)
            {
                // Identical to the V16 page map. It is repeated here because the branches are
                // exclusive and at most one of them registers it.
                CreateMap<IPaginate<InterDepotShippingReceiptsModel>, EnumerableModel<InterDepotShippingReceiptsModel>>();
                // Projects from the same StockTransaction_V16 entity as the V16 branch, and every
                // member matches that branch except UnitPrice. Here UnitPrice is read from
                // sth_birimfiyat as stored, while V16 derives it as sth_tutar divided by
                // sth_miktar, for example 150 over 3 gives 50. The StockName and Unit calls and
                // the DeliveryStatus folding are the same expressions as in the V16 branch and go
                // into the query the same way.
                CreateProjection<Domain.Dorlaria.Entities.V16.StockTransaction_V16, InterDepotShippingReceiptsModel>()
                .ForMember(dest => dest.DorlariaGuid, opt => opt.MapFrom(src => src.sth_Guid))
                .ForMember(dest => dest.StockCode, opt => opt.MapFrom(src => src.sth_stok_kod))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(src => src.sth_tarih))
                .ForMember(dest => dest.StockName, opt => opt.MapFrom(src => (DataAccess.Dorlaria.EF.DorlariaFunctions.StockName(src.sth_stok_kod))))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(src => src.sth_miktar))
                .ForMember(dest => dest.Quantity2, opt => opt.MapFrom(src => src.sth_miktar2))
                .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => (DataAccess.Dorlaria.EF.DorlariaFunctions.StockUnitName(src.sth_stok_kod, src.sth_birim_pntr))))
                .ForMember(dest => dest.UnitPntr, opt => opt.MapFrom(src => src.sth_birim_pntr))
                .ForMember(dest => dest.UnitPrice, opt => opt.MapFrom(src => src.sth_birimfiyat))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.sth_tutar))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.sth_aciklama))
                .ForMember(dest => dest.ShippingStatus, opt => opt.MapFrom(src => src.sth_nakliyedurumu))
                .ForMember(dest => dest.SenderDepotNo, opt => opt.MapFrom(src => src.sth_cikis_depo_no))
                .ForMember(dest => dest.DocumentNumberSerial, opt => opt.MapFrom(src => src.sth_evrakno_seri))
                .ForMember(dest => dest.DocumentNumberOrder, opt => opt.MapFrom(src => src.sth_evrakno_sira))
                .ForMember(dest => dest.DeliveryStatus, opt => opt.MapFrom(src => (int)src.sth_nakliyedurumu == 0 ? 0
                    : (int)src.sth_nakliyedurumu == 1 ? 1 : -1))
                ;
            }
            #endregion
        }
    }
}
