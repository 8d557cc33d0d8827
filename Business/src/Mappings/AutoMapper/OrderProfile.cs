/*
 * Declares AutoMapper mappings for order data: two that turn paged query results into enumerable
 * response models, and one query projection that turns order entity rows into order detail models.
 * In the projection, most detail fields copy an entity column directly. Stock name, vendor title
 * and unit name are looked up through database functions keyed by the stock or customer code.
 * Remaining quantity is ordered minus delivered; for example, 10 ordered and 4 delivered gives 6.
 */
using AutoMapper;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Models.Common;
using Models.Models.Order;
using QUASATEC.Core.Interfaces;

namespace Business.Mappings.AutoMapper
{
    public class OrderProfile : Profile
    {
        /// <summary>
        /// AutoMapper reads these registrations when the profile is added to a mapper
        /// configuration, so a map defined elsewhere for the same type pair would collide with
        /// these.
        /// </summary>
        public OrderProfile()
        {
            // No members are configured here, so values move only between source and destination
            // members that AutoMapper matches by name.
            CreateMap<IPaginate<OrderGroupModel>, EnumerableModel<OrderGroupModel>>();
            // Used for order detail pages; the projection below has already built the element
            // type, so items are mapped OrderDetailModel to OrderDetailModel.
            CreateMap<IPaginate<OrderDetailModel>, EnumerableModel<OrderDetailModel>>();

            // Defined with CreateProjection, so this map works only through ProjectTo on an
            // IQueryable and cannot be used by Map. The whole expression, including the
            // DorlariaFunctions calls, becomes part of the database query, so every member must stay
            // translatable by Entity Framework Core.
            CreateProjection<
                Order_V16,
                OrderDetailModel>()
                .ForMember(dest => dest.DorlariaGuid, opt => opt.MapFrom(src => src.sip_Guid))
                .ForMember(dest => dest.DocumentSerial, opt => opt.MapFrom(src => src.sip_evrakno_seri))
                .ForMember(dest => dest.DocumentOrderNo, opt => opt.MapFrom(src => src.sip_evrakno_sira))
                .ForMember(dest => dest.StockCode, opt => opt.MapFrom(src => src.sip_stok_kod))
                .ForMember(dest => dest.StockName, opt => opt.MapFrom(src => DorlariaFunctions.StockName(src.sip_stok_kod)))
                .ForMember(dest => dest.Date, opt => opt.MapFrom(src => src.sip_tarih))
                .ForMember(dest => dest.DeliveryDate, opt => opt.MapFrom(src => src.sip_teslim_tarih))
                .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.sip_tip))
                .ForMember(dest => dest.Quantity, opt => opt.MapFrom(src => src.sip_miktar))
                .ForMember(dest => dest.Kind, opt => opt.MapFrom(src => src.sip_cins))
                .ForMember(dest => dest.CurrentCode, opt => opt.MapFrom(src => src.sip_musteri_kod))
                .ForMember(dest => dest.CurrentTitle, opt => opt.MapFrom(src => DorlariaFunctions.GetCurrentName((byte)CurrentType.Vendor, src.sip_musteri_kod)))
                .ForMember(dest => dest.Unit, opt => opt.MapFrom(src => DorlariaFunctions.StockUnitName(src.sip_stok_kod!, src.sip_birim_pntr)))
                .ForMember(dest => dest.Amount, opt => opt.MapFrom(src => src.sip_tutar))
                .ForMember(dest => dest.TaxPntr, opt => opt.MapFrom(src => src.sip_vergi_pntr))
                .ForMember(dest => dest.DeliveredQuantity, opt => opt.MapFrom(src => src.sip_teslim_miktar))
                .ForMember(dest => dest.RemainingQuantity, opt => opt.MapFrom(src => src.sip_miktar - src.sip_teslim_miktar))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.sip_aciklama))
                ;
        }
    }
}
