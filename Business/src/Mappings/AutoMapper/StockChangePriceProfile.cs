/*
 * Defines how AutoMapper turns stock price change records into intraday price change report rows,
 * and a paginated set of those rows into the common enumerable model.
 */
using AutoMapper;
using Domain.Dorlaria.Entities.V16;
using Models.Models.DorlariaReports;
using QUASATEC.Core.Interfaces;



namespace Business.Mappings.AutoMapper
{
    public class StockChangePriceProfile : Profile
    {
        public StockChangePriceProfile()
        {
            // No members are configured here, so AutoMapper fills the target only from members
            // whose names match.
            CreateMap<IPaginate<IntradayPriceChangeReportModel>, Models.Common.EnumerableModel<IntradayPriceChangeReportModel>>();

            // StockName and SotockName both come from the related Stock_V16 record's sto_isim, so
            // that record must be present on the source for either name to be set.
            CreateMap<StockPriceChanges_V16, IntradayPriceChangeReportModel>()
                .ForMember(dest => dest.StockName, opt => opt.MapFrom(src => src.Stock_V16.sto_isim))
                .ForMember(dest => dest.StockCode, opt => opt.MapFrom(src => src.fid_stok_kod))
                .ForMember(dest => dest.SotockName, opt => opt.MapFrom(src => src.Stock_V16.sto_isim))
                .ForMember(dest => dest.ChangeDate, opt => opt.MapFrom(src => src.fid_tarih))
                .ForMember(dest => dest.OldPrice, opt => opt.MapFrom(src => src.fid_eskifiy_tutar))
                .ForMember(dest => dest.NewPrice, opt => opt.MapFrom(src => src.fid_yenifiy_tutar));


        }
    }
}
