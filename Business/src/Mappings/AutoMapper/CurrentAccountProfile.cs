using AutoMapper;
using DataAccess.Dtos.CurrentAccount;
using Domain.Dorlaria.Entities.V16;
using Models.Common;
using Models.Models.CurrentAccount;
using QUASATEC.Core.Interfaces;

namespace Business.Mappings.AutoMapper;

/// <summary>
/// Profile for current accounts and their addresses: reads through ProjectTo, the add and update
/// models onto the account row, the balance totals and the page wrappers.
/// </summary>
public class CurrentAccountProfile : Profile
{
    public CurrentAccountProfile()
    {
        #region CurrentAccount

        // Page wrappers are mapped in memory by member name; the items come from the projection.
        CreateMap<IPaginate<CurrentAccountModel>, EnumerableModel<CurrentAccountModel>>();

        // Projection only (ProjectTo). The tax number is cari_vdaire_no, the column the uniqueness
        // rule checks. IsSent is always true because the rows are read back from the database, and
        // UniqueId is the account code. Balance and discount percentage have no column here and
        // stay null.
        CreateProjection<CurrentAccount_V16, CurrentAccountModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.cari_kod))
            .ForMember(dest => dest.Title1, opt => opt.MapFrom(src => src.cari_unvan1))
            .ForMember(dest => dest.Title2, opt => opt.MapFrom(src => src.cari_unvan2))
            .ForMember(dest => dest.TaxOffice, opt => opt.MapFrom(src => src.cari_vdaire_adi))
            .ForMember(dest => dest.TaxNumber, opt => opt.MapFrom(src => src.cari_vdaire_no))
            .ForMember(dest => dest.SalePriceListOrder, opt => opt.MapFrom(src => src.cari_satis_fk))
            .ForMember(dest => dest.Email, opt => opt.MapFrom(src => src.cari_EMail))
            .ForMember(dest => dest.MobilePhone, opt => opt.MapFrom(src => src.cari_CepTel))
            .ForMember(dest => dest.IsSent, opt => opt.MapFrom(src => true))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.cari_lastup_date))
            .ForMember(dest => dest.RepresentativeCode, opt => opt.MapFrom(src => src.cari_temsilci_kodu))
            .ForMember(dest => dest.InvoiceAddressNo, opt => opt.MapFrom(src => src.cari_fatura_adres_no))
            .ForMember(dest => dest.ShippingAddressNo, opt => opt.MapFrom(src => src.cari_sevk_adres_no))
            .ForMember(dest => dest.UseEInvoice, opt => opt.MapFrom(src => src.cari_efatura_fl))
            .ForMember(dest => dest.PaymentPlanNo, opt => opt.MapFrom(src => src.cari_odemeplan_no))
            .ForMember(dest => dest.CurrentAccountDiscountCode, opt => opt.MapFrom(src => src.cari_satis_isk_kod))
            .ForMember(dest => dest.CurrentAccountBalance, opt => opt.Ignore())
            .ForMember(dest => dest.DiscountPercentage, opt => opt.Ignore())
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.cari_kod}"));

        // In-memory map onto a new row; every column not listed keeps the entity's default. The row
        // gets a fresh Guid, since the entity's default Guid.Empty would be its key.
        CreateMap<CurrentAccountAddModel, CurrentAccount_V16>()
            .ForMember(dest => dest.cari_Guid, opt => opt.MapFrom(src => Guid.NewGuid()))
            .ForMember(dest => dest.cari_kod, opt => opt.MapFrom(src => src.Code))
            .ForMember(dest => dest.cari_unvan1, opt => opt.MapFrom(src => src.Title1))
            .ForMember(dest => dest.cari_unvan2, opt => opt.MapFrom(src => src.Title2 ?? string.Empty))
            .ForMember(dest => dest.cari_vdaire_adi, opt => opt.MapFrom(src => src.TaxOffice ?? string.Empty))
            .ForMember(dest => dest.cari_vdaire_no, opt => opt.MapFrom(src => src.TaxNumber))
            .ForMember(dest => dest.cari_satis_fk, opt => opt.MapFrom(src => src.SalePriceListOrder))
            .ForMember(dest => dest.cari_EMail, opt => opt.MapFrom(src => src.Email ?? string.Empty))
            .ForMember(dest => dest.cari_CepTel, opt => opt.MapFrom(src => src.MobilePhone ?? string.Empty))
            .ForMember(dest => dest.cari_temsilci_kodu, opt => opt.MapFrom(src => src.RepresentativeCode ?? string.Empty))
            .ForMember(dest => dest.cari_fatura_adres_no, opt => opt.MapFrom(src => src.InvoiceAddressNo))
            .ForMember(dest => dest.cari_sevk_adres_no, opt => opt.MapFrom(src => src.ShippingAddressNo))
            .ForMember(dest => dest.cari_efatura_fl, opt => opt.MapFrom(src => src.UseEInvoice))
            .ForMember(dest => dest.cari_odemeplan_no, opt => opt.MapFrom(src => src.PaymentPlanNo ?? 0))
            .ForMember(dest => dest.cari_satis_isk_kod, opt => opt.MapFrom(src => src.CurrentAccountDiscountCode ?? string.Empty));

        // Applied onto the row read by code, so the Guid and every unlisted column are kept; the
        // last update date is stamped with the time of the change.
        CreateMap<CurrentAccountUpdateModel, CurrentAccount_V16>()
            .ForMember(dest => dest.cari_kod, opt => opt.MapFrom(src => src.Code))
            .ForMember(dest => dest.cari_unvan1, opt => opt.MapFrom(src => src.Title1))
            .ForMember(dest => dest.cari_unvan2, opt => opt.MapFrom(src => src.Title2 ?? string.Empty))
            .ForMember(dest => dest.cari_vdaire_adi, opt => opt.MapFrom(src => src.TaxOffice ?? string.Empty))
            .ForMember(dest => dest.cari_vdaire_no, opt => opt.MapFrom(src => src.TaxNumber))
            .ForMember(dest => dest.cari_satis_fk, opt => opt.MapFrom(src => src.SalePriceListOrder))
            .ForMember(dest => dest.cari_EMail, opt => opt.MapFrom(src => src.Email ?? string.Empty))
            .ForMember(dest => dest.cari_CepTel, opt => opt.MapFrom(src => src.MobilePhone ?? string.Empty))
            .ForMember(dest => dest.cari_temsilci_kodu, opt => opt.MapFrom(src => src.RepresentativeCode ?? string.Empty))
            .ForMember(dest => dest.cari_fatura_adres_no, opt => opt.MapFrom(src => src.InvoiceAddressNo))
            .ForMember(dest => dest.cari_sevk_adres_no, opt => opt.MapFrom(src => src.ShippingAddressNo))
            .ForMember(dest => dest.cari_efatura_fl, opt => opt.MapFrom(src => src.UseEInvoice))
            .ForMember(dest => dest.cari_odemeplan_no, opt => opt.MapFrom(src => src.PaymentPlanNo ?? 0))
            .ForMember(dest => dest.cari_satis_isk_kod, opt => opt.MapFrom(src => src.CurrentAccountDiscountCode ?? string.Empty))
            .ForMember(dest => dest.cari_lastup_date, opt => opt.MapFrom(src => DateTime.Now));

        // The six totals carry the same names on both sides.
        CreateMap<CurrentAccountBalanceDto, CurrentAccountBalanceModel>();

        #endregion

        #region CurrentAccountAddress

        CreateMap<IPaginate<CurrentAccountAddressModel>, EnumerableModel<CurrentAccountAddressModel>>();

        // Projection only (ProjectTo). Street (cadde) and lane (sokak) are the two address lines,
        // the modem number is the modem phone column and the seven visit-day flags are the
        // second-visit-day columns. The ERP row has no last-visit date, so LastVisit keeps its
        // default. UniqueId joins the account code and the address number.
        CreateProjection<CurrentAccountAddress_V16, CurrentAccountAddressModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.adr_cari_kod))
            .ForMember(dest => dest.No, opt => opt.MapFrom(src => src.adr_adres_no))
            .ForMember(dest => dest.Address1, opt => opt.MapFrom(src => src.adr_cadde))
            .ForMember(dest => dest.Address2, opt => opt.MapFrom(src => src.adr_sokak))
            .ForMember(dest => dest.District, opt => opt.MapFrom(src => src.adr_ilce))
            .ForMember(dest => dest.City, opt => opt.MapFrom(src => src.adr_il))
            .ForMember(dest => dest.RepresentativeCode, opt => opt.MapFrom(src => src.adr_temsilci_kodu))
            .ForMember(dest => dest.VisitPeriod, opt => opt.MapFrom(src => (byte?)src.adr_ziyaretperyodu))
            .ForMember(dest => dest.VisitDaySingle, opt => opt.MapFrom(src => (double?)(byte?)src.adr_ziyaretgunu))
            .ForMember(dest => dest.VisitWeek, opt => opt.MapFrom(src => (byte?)src.adr_ziyarethaftasi))
            .ForMember(dest => dest.VisitDay1, opt => opt.MapFrom(src => src.adr_ziygunu2_1))
            .ForMember(dest => dest.VisitDay2, opt => opt.MapFrom(src => src.adr_ziygunu2_2))
            .ForMember(dest => dest.VisitDay3, opt => opt.MapFrom(src => src.adr_ziygunu2_3))
            .ForMember(dest => dest.VisitDay4, opt => opt.MapFrom(src => src.adr_ziygunu2_4))
            .ForMember(dest => dest.VisitDay5, opt => opt.MapFrom(src => src.adr_ziygunu2_5))
            .ForMember(dest => dest.VisitDay6, opt => opt.MapFrom(src => src.adr_ziygunu2_6))
            .ForMember(dest => dest.VisitDay7, opt => opt.MapFrom(src => src.adr_ziygunu2_7))
            .ForMember(dest => dest.ModemNo, opt => opt.MapFrom(src => src.adr_tel_modem))
            .ForMember(dest => dest.LastVisit, opt => opt.Ignore())
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.adr_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.adr_cari_kod}|{src.adr_adres_no}"));

        #endregion
    }
}
