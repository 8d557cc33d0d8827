/*
 * Declares read access to shared reference data: companies, branches, banks, depots, safes,
 * expense accounts, payment plans, responsibility centers, taxes, countries, cities, districts,
 * tax offices, current employees and projects. Most of these entities get the same three calls:
 * one lookup by key, one paged list driven by PageRequestModel, and one list of changes since a
 * point in time driven by PageLastUpdateRequestModel. Taxes break this pattern. The contract also
 * has separate calls for an exchange rate, a purchase condition price and a type map.
 */
using Models.Common;
using Models.Models.Common;
using QUASATEC.Core.Interfaces;
using Domain.Dorlaria;

namespace Business.Abstract;

public interface ICommonService : IBusinessService
{
    /// <summary>
    /// Returns a two-level map: outer string keys lead to inner maps from string to int. Nothing in
    /// this contract fixes what the keys hold.
    /// </summary>
    Dictionary<string, Dictionary<string, int>> DorlariaTypes();
    
    CompanyModel GetCompanyByNo(int no);
    EnumerableModel<CompanyModel> GetCompanies(PageRequestModel pageRequest);
    EnumerableModel<CompanyModel> GetCompaniesByLastUpdate(PageLastUpdateRequestModel pageRequest);

    /// <summary>
    /// A branch is looked up by its branch number together with a company number, so the pair
    /// identifies it rather than the branch number alone.
    /// </summary>
    BranchModel GetBranchByNo(int branchNo, int companyNo);
    EnumerableModel<BranchModel> GetBranchs(PageRequestModel pageRequest);
    EnumerableModel<BranchModel> GetBranchsByLastUpdate(PageLastUpdateRequestModel pageRequest);

    BankModel GetBankByCode(string code);
    EnumerableModel<BankModel> GetBanks(PageRequestModel pageRequest);
    EnumerableModel<BankModel> GetBanksByLastUpdate(PageLastUpdateRequestModel pageRequest);

    DepotModel GetDepotByNo(int no);
    EnumerableModel<DepotModel> GetDepots(PageRequestModel pageRequest);
    EnumerableModel<DepotModel> GetDepotsByLastUpdate(PageLastUpdateRequestModel pageRequest);

    SafeModel GetSafeByCode(string code);
    EnumerableModel<SafeModel> GetSafes(PageRequestModel pageRequest);
    EnumerableModel<SafeModel> GetSafesByLastUpdate(PageLastUpdateRequestModel pageRequest);

    ExpenseAccountModel GetExpenseAccountByCode(string code);
    EnumerableModel<ExpenseAccountModel> GetExpenseAccounts(PageRequestModel pageRequest);
    EnumerableModel<ExpenseAccountModel> GetExpenseAccountsByLastUpdate(PageLastUpdateRequestModel pageRequest);

    PaymentPlanModel GetPaymentPlanByNo(int no);
    EnumerableModel<PaymentPlanModel> GetPaymentPlans(PageRequestModel pageRequest);
    EnumerableModel<PaymentPlanModel> GetPaymentPlansByLastUpdate(PageLastUpdateRequestModel pageRequest);

    ResponsibilityCenterModel GetResponsibilityCenterByCode(string code);
    EnumerableModel<ResponsibilityCenterModel> GetResponsibilityCenters(PageRequestModel pageRequest);
    EnumerableModel<ResponsibilityCenterModel> GetResponsibilityCentersByLastUpdate(PageLastUpdateRequestModel pageRequest);

    /// <summary>
    /// Taxes are addressed by a single byte. They are listed in full through GetTaxes as a plain
    /// IEnumerable, with no paging or last-update variant, unlike the other reference data here.
    /// </summary>
    TaxModel GetTaxByPntr(byte taxPntr);
    IEnumerable<TaxModel> GetTaxes();

    CountryModel GetCountryByCode(string code);
    EnumerableModel<CountryModel> GetCountries(PageRequestModel pageRequest);
    EnumerableModel<CountryModel> GetCountriesByLastUpdate(PageLastUpdateRequestModel pageRequest);

    CityModel GetCityByCode(string code);
    EnumerableModel<CityModel> GetCities(PageRequestModel pageRequest);
    EnumerableModel<CityModel> GetCitiesByLastUpdate(PageLastUpdateRequestModel pageRequest);

    /// <summary>
    /// A district is looked up by its district code paired with a city code, so both values are
    /// needed to find one.
    /// </summary>
    DistrictModel GetDistrictByCode(string districtCode, string cityCode);
    EnumerableModel<DistrictModel> GetDistricts(PageRequestModel pageRequest);
    EnumerableModel<DistrictModel> GetDistrictsByLastUpdate(PageLastUpdateRequestModel pageRequest);

    TaxOfficeModel GetTaxOfficeByCode(string code);
    EnumerableModel<TaxOfficeModel> GetTaxOffices(PageRequestModel pageRequest);
    EnumerableModel<TaxOfficeModel> GetTaxOfficesByLastUpdate(PageLastUpdateRequestModel pageRequest);

    CurrentEmployeeModel GetCurrentEmployeeByCode(string code);
    EnumerableModel<CurrentEmployeeModel> GetCurrentEmployees(PageRequestModel pageRequest);
    EnumerableModel<CurrentEmployeeModel> GetCurrentEmployeesByLastUpdate(PageLastUpdateRequestModel pageRequest);

    /// <summary>
    /// The rate depends on a date, a byte currency number and a calculation type from
    /// Domain.Dorlaria.Constants, and comes back as a double.
    /// </summary>
    double GetExchangeRate(DateTime date, byte currencyNo, Domain.Dorlaria.Constants.KurHesaplamaSekli calculationType);

    ProjectModel GetProjectByCode(string code);
    EnumerableModel<ProjectModel> GetProjects(PageRequestModel pageRequest);
    EnumerableModel<ProjectModel> GetProjectsByLastUpdate(PageLastUpdateRequestModel pageRequest);

    /// <summary>
    /// Takes only a stock code and returns a double. There is no company, depot or date argument.
    /// </summary>
    double GetPurchaseConditionPrice(string stockCode);
}
