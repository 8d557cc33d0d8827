/*
 * Registers AutoMapper configuration that turns query inputs and V16 database entities into API
 * models. DynamicModel requests map to the Dynamic type together with their sort and filter
 * children. Each entity type gets a projection that renames its columns to model properties and
 * fills a string UniqueId from its key columns. Each entity type also gets a plain map that wraps
 * an IPaginate page of the projected models into an EnumerableModel. Because those page maps take
 * models rather than entities, projection happens before paging and wrapping.
 */
using AutoMapper;
using DataAccess.Dorlaria.EF;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Models.Common;
using Models.Models.Common;
using QUASATEC.Core.Dynamic;
using QUASATEC.Core.Interfaces;

namespace Business.Mappings.AutoMapper;

/// <summary>
/// As an AutoMapper Profile, its maps take effect only once it is added to a mapper configuration.
/// The constructor only records them, so the order of the calls below does not matter, even where
/// one map depends on another.
/// </summary>
public class CommonProfile : Profile
{
    public CommonProfile()
    {
        // Sorts and Filter are mapped explicitly from their source members. Their element and
        // object types are converted through the SortModel and FilterModel maps registered next;
        // without those two maps AutoMapper has no way to convert the nested values.
        CreateMap<DynamicModel, Dynamic>()
            .ForMember(dest => dest.Sorts, opt => opt.MapFrom(src => src.Sorts))
            .ForMember(dest => dest.Filter, opt => opt.MapFrom(src => src.Filter));
        // This map and the next have no member configuration, so every member is matched by name
        // alone. A destination member with no same-named source stays unmapped and fails
        // configuration validation if validation is run.
        CreateMap<SortModel, Sort>();
        CreateMap<FilterModel, Filter>();
        
        // Wraps a page of already projected CompanyModel items. With no member configuration, each
        // EnumerableModel property is filled from the same-named IPaginate member, so renaming a
        // member on either side leaves it unmapped. The other page maps below follow the same
        // pattern.
        CreateMap<IPaginate<CompanyModel>, EnumerableModel<CompanyModel>>();

        // CreateProjection sets up this pair only for queryable projection (ProjectTo), so Map
        // calls with a Company_V16 instance are not supported. Each MapFrom lambda becomes part of
        // the query expression instead of running on a loaded entity. TaxOffice is the one
        // computed member: DorlariaFunctions.TaxOfficeName receives fir_FVergiDaire inside that
        // expression, while TaxOfficeCode keeps the raw value. UniqueId formats fir_sirano as
        // text, so company 12 yields "12".
        CreateProjection<Company_V16, CompanyModel>()
            .ForMember(dest => dest.OrderNo, opt => opt.MapFrom(src => src.fir_sirano))
            .ForMember(dest => dest.Title1, opt => opt.MapFrom(src => src.fir_unvan))
            .ForMember(dest => dest.Title2, opt => opt.MapFrom(src => src.fir_unvan2))
            .ForMember(dest => dest.TCKN, opt => opt.MapFrom(src => src.fir_TCkimlik))
            .ForMember(dest => dest.TaxOfficeCode, opt => opt.MapFrom(src => src.fir_FVergiDaire))
            .ForMember(dest => dest.TaxOffice, opt => opt.MapFrom(src => DorlariaFunctions.TaxOfficeName(src.fir_FVergiDaire)))
            .ForMember(dest => dest.TaxNo, opt => opt.MapFrom(src => src.fir_FVergiNo))
            .ForMember(dest => dest.StartDate, opt => opt.MapFrom(src => src.fir_baslangic_tarihi))
            .ForMember(dest => dest.TradeRegistryNo, opt => opt.MapFrom(src => src.fir_TicSicilNo))
            .ForMember(dest => dest.EInvoiceStartDate, opt => opt.MapFrom(src => src.fir_efatura_baslangic))
            .ForMember(dest => dest.EArchiveStartDate, opt => opt.MapFrom(src => src.fir_earsiv_baslangic))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.fir_isletmetipi))
            .ForMember(dest => dest.TradeRegistryDirectorate, opt => opt.MapFrom(src => src.fir_Ticaret_Sicil_Mudurlugu))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.fir_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.fir_sirano}"));
        
        // Page wrapper for branch models, relying on name matching like the company one.
        CreateMap<IPaginate<BranchModel>, EnumerableModel<BranchModel>>();
        // UniqueId joins Sube_no and Sube_bag_firma with a pipe. Branch 3 under company 1 yields
        // "3|1", and the same branch number under company 2 yields "3|2", so the id differs by
        // owning company. The address, phone and fax members are copied one to one with no
        // formatting or combining.
        CreateProjection<Branch_V16, BranchModel>()
            .ForMember(dest => dest.BranchNo, opt => opt.MapFrom(src => src.Sube_no))
            .ForMember(dest => dest.CompanyNo, opt => opt.MapFrom(src => src.Sube_bag_firma))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Sube_adi))
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Sube_kodu))
            .ForMember(dest => dest.MersisNo, opt => opt.MapFrom(src => src.Sube_MersisNo))
            .ForMember(dest => dest.AuthorizedEmail, opt => opt.MapFrom(src => src.sube_yetkili_email))
            .ForMember(dest => dest.MainRoad, opt => opt.MapFrom(src => src.sube_Cadde))
            .ForMember(dest => dest.Neighborhood, opt => opt.MapFrom(src => src.sube_Mahalle))
            .ForMember(dest => dest.Street, opt => opt.MapFrom(src => src.sube_Sokak))
            .ForMember(dest => dest.Ward, opt => opt.MapFrom(src => src.sube_Semt))
            .ForMember(dest => dest.BuildingNo, opt => opt.MapFrom(src => src.sube_Apt_No))
            .ForMember(dest => dest.ApartmentNo, opt => opt.MapFrom(src => src.sube_Daire_No))
            .ForMember(dest => dest.PostalCode, opt => opt.MapFrom(src => src.sube_Posta_Kodu))
            .ForMember(dest => dest.AddressCode, opt => opt.MapFrom(src => src.sube_Adres_kodu))
            .ForMember(dest => dest.PhoneCode, opt => opt.MapFrom(src => src.sube_TelBolgekodu))
            .ForMember(dest => dest.Phone1, opt => opt.MapFrom(src => src.sube_TelNo1))
            .ForMember(dest => dest.Phone2, opt => opt.MapFrom(src => src.sube_TelNo2))
            .ForMember(dest => dest.Fax, opt => opt.MapFrom(src => src.sube_TelFaxno))
            .ForMember(dest => dest.ModemNo, opt => opt.MapFrom(src => src.sube_TelModem))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.Sube_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.Sube_no}|{src.Sube_bag_firma}"));
            
        // Page wrapper for bank models.
        CreateMap<IPaginate<BankModel>, EnumerableModel<BankModel>>();
        // Bank UniqueId is ban_kod alone, rendered as text like the other single-key entities.
        CreateProjection<Bank_V16, BankModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.ban_kod))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.ban_ismi))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.ban_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.ban_kod}"));
        
        // Page wrapper for depot models.
        CreateMap<IPaginate<DepotModel>, EnumerableModel<DepotModel>>();
        // NegativeStockWarningType and LockDate are copied as stored, with no conversion. UniqueId
        // is dep_no as text, so depot 5 yields "5".
        CreateProjection<Depot_V16, DepotModel>()
            .ForMember(dest => dest.No, opt => opt.MapFrom(src => src.dep_no))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.dep_adi))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.dep_lastup_date))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.dep_tipi))
            .ForMember(dest => dest.NegativeStockWarningType, opt => opt.MapFrom(src => src.dep_EksiyeDusurenStkHar))
            .ForMember(dest => dest.LockDate, opt => opt.MapFrom(src => src.dep_KilitTarihi))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.dep_no}"));
        
        // Page wrapper for safe models.
        CreateMap<IPaginate<SafeModel>, EnumerableModel<SafeModel>>();
        // kas_tip is cast to int for SafeType, so the model carries the numeric value instead of
        // the source member's type. The cast sits inside the projection expression with the other
        // mappings.
        CreateProjection<Safe_V16, SafeModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.kas_kod))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.kas_isim))
            .ForMember(dest => dest.SafeType, opt => opt.MapFrom(src => (int)src.kas_tip))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.kas_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.kas_kod}"));
        
        // Page wrapper for expense account models.
        CreateMap<IPaginate<ExpenseAccountModel>, EnumerableModel<ExpenseAccountModel>>();
        // TaxPntr takes his_KDV and CurrencyType takes his_dovcinsi unchanged. UniqueId is his_kod
        // as text.
        CreateProjection<ExpenseAccount_V16, ExpenseAccountModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.his_kod))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.his_isim))
            .ForMember(dest => dest.GroupCode, opt => opt.MapFrom(src => src.his_grupkod))
            .ForMember(dest => dest.TaxPntr, opt => opt.MapFrom(src => src.his_KDV))
            .ForMember(dest => dest.CurrencyType, opt => opt.MapFrom(src => src.his_dovcinsi))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.his_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.his_kod}"));
        
        // Page wrapper for payment plan models.
        CreateMap<IPaginate<PaymentPlanModel>, EnumerableModel<PaymentPlanModel>>();
        // UniqueId is odp_no as text, so plan 4 yields "4".
        CreateProjection<PaymentPlan_V16, PaymentPlanModel>()
            .ForMember(dest => dest.No, opt => opt.MapFrom(src => src.odp_no))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.odp_adi))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.odp_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.odp_no}"));
        
        // Page wrapper for responsibility center models.
        CreateMap<IPaginate<ResponsibilityCenterModel>, EnumerableModel<ResponsibilityCenterModel>>();
        // UniqueId is som_kod as text; Code and UniqueId therefore carry the same value in
        // different types when som_kod is not already a string.
        CreateProjection<ResponsibilityCenter_V16, ResponsibilityCenterModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.som_kod))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.som_isim))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.som_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.som_kod}"));
        
        // Page wrapper for city models.
        CreateMap<IPaginate<CityModel>, EnumerableModel<CityModel>>();
        // City UniqueId joins code and name with a pipe, so code 7 named Alpha yields "7|Alpha". A
        // rename of the city therefore changes its UniqueId even though Code stays the same.
        CreateProjection<City_V16, CityModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.iller_ilkodu))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.iller_iladi))
            .ForMember(dest => dest.RegionCode, opt => opt.MapFrom(src => src.iller_bolgekodu))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.iller_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.iller_ilkodu}|{src.iller_iladi}"));
        
        // Page wrapper for country models.
        CreateMap<IPaginate<CountryModel>, EnumerableModel<CountryModel>>();
        // Country UniqueId joins the column mapped to Code with the one mapped to EngName, not the
        // one mapped to Name. Code "AB" with EngName "Beta" yields "AB|Beta".
        CreateProjection<Country_V16, CountryModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.ulke_ulkekodu))
            .ForMember(dest => dest.PhoneCode, opt => opt.MapFrom(src => src.ulke_ulkenumkodu))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.ulke_ulkeadi))
            .ForMember(dest => dest.EngName, opt => opt.MapFrom(src => src.ulke_ulkeingadi))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.ulke_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.ulke_ulkekodu}|{src.ulke_ulkeingadi}"));
        
        // Page wrapper for district models.
        CreateMap<IPaginate<DistrictModel>, EnumerableModel<DistrictModel>>();
        // District UniqueId pairs the city code column with the district name, not the district
        // code, which is exposed only as Code. City 7 with district name Gamma yields "7|Gamma",
        // whatever the district code is.
        CreateProjection<District_V16, DistrictModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.ilceler_ilcekodu))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.ilceler_ilceadi))
            .ForMember(dest => dest.CityCode, opt => opt.MapFrom(src => src.ilceler_ilkodu))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.ilceler_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.ilceler_ilkodu}|{src.ilceler_ilceadi}"));
        
        // Page wrapper for tax office models.
        CreateMap<IPaginate<TaxOfficeModel>, EnumerableModel<TaxOfficeModel>>();
        // Code and UniqueId both come from Vgd_orj_kod, and TaxProvince is Vgd_Il as stored.
        CreateProjection<TaxOffice_V16, TaxOfficeModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.Vgd_orj_kod))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.Vgd_adi))
            .ForMember(dest => dest.TaxProvince, opt => opt.MapFrom(src => src.Vgd_Il))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.Vgd_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.Vgd_orj_kod}"));
        
        // Page wrapper for current employee models.
        CreateMap<IPaginate<CurrentEmployeeModel>, EnumerableModel<CurrentEmployeeModel>>();
        // First and last names stay separate members with no combined full name. UniqueId is
        // cari_per_kod as text.
        CreateProjection<CurrentEmployee_V16, CurrentEmployeeModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.cari_per_kod))
            .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.cari_per_adi))
            .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.cari_per_soyadi))
            .ForMember(dest => dest.Type, opt => opt.MapFrom(src => src.cari_per_tip))
            .ForMember(dest => dest.CurrencyType, opt => opt.MapFrom(src => src.cari_per_doviz_cinsi))
            .ForMember(dest => dest.Mobile, opt => opt.MapFrom(src => src.cari_per_cepno))
            .ForMember(dest => dest.Email, opt => opt.MapFrom(src => src.cari_per_mail))
            .ForMember(dest => dest.TCKN, opt => opt.MapFrom(src => src.cari_per_TcKimlikNo))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.cari_per_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.cari_per_kod}"));
        
        // Page wrapper for project models.
        CreateMap<IPaginate<ProjectModel>, EnumerableModel<ProjectModel>>();
        // CurrentAccountCode, ResponsibilityCenterCode, RegionCode, SectorCode, GroupCode and
        // MainProjectCode are copied as raw codes, with no joins to the related records. Planned
        // and real start and end dates pass through unchanged. UniqueId is pro_kodu as text.
        CreateProjection<Project_V16, ProjectModel>()
            .ForMember(dest => dest.Code, opt => opt.MapFrom(src => src.pro_kodu))
            .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.pro_adi))
            .ForMember(dest => dest.CurrentAccountCode, opt => opt.MapFrom(src => src.pro_musterikodu))
            .ForMember(dest => dest.ResponsibilityCenterCode, opt => opt.MapFrom(src => src.pro_sormerkodu))
            .ForMember(dest => dest.RegionCode, opt => opt.MapFrom(src => src.pro_bolgekodu))
            .ForMember(dest => dest.SectorCode, opt => opt.MapFrom(src => src.pro_sektorkodu))
            .ForMember(dest => dest.GroupCode, opt => opt.MapFrom(src => src.pro_grupkodu))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.pro_durumu))
            .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.pro_aciklama))
            .ForMember(dest => dest.MainProjectCode, opt => opt.MapFrom(src => src.pro_ana_projekodu))
            .ForMember(dest => dest.PlannedTime, opt => opt.MapFrom(src => src.pro_planlanan_sure))
            .ForMember(dest => dest.PlannedStartDate, opt => opt.MapFrom(src => src.pro_planlanan_bastarih))
            .ForMember(dest => dest.PlannedEndDate, opt => opt.MapFrom(src => src.pro_planlanan_bittarih))
            .ForMember(dest => dest.RealStartDate, opt => opt.MapFrom(src => src.pro_gerceklesen_bastarih))
            .ForMember(dest => dest.RealEndDate, opt => opt.MapFrom(src => src.pro_gerceklesen_bittarih))
            .ForMember(dest => dest.StartDelayReason, opt => opt.MapFrom(src => src.pro_baslangic_gecikmesebep))
            .ForMember(dest => dest.EndDelayReason, opt => opt.MapFrom(src => src.pro_bitis_gecikmesebep))
            .ForMember(dest => dest.LastUpdate, opt => opt.MapFrom(src => src.pro_lastup_date))
            .ForMember(dest => dest.UniqueId, opt => opt.MapFrom(src => $"{src.pro_kodu}"));
                    
    }       
}
