/*
 * Serves read-only reference data for a company database and a shared reference database through
 * single-record lookups, paged lists and "changed since" paged lists. Each method opens its own
 * DbContext from one of two factories, hands the matching DbSet to a data-access helper that
 * projects rows to a model with AutoMapper, and disposes the context on return. Company-level
 * records come from factory, while countries, cities, districts and tax offices come from
 * baseFactory. Company lookups read both databases to attach a tax office name. The only state
 * kept across calls is the static enum map behind DorlariaTypes, and no method needs another to
 * run first.
 */
using AutoMapper;
using Business.Abstract;
using DataAccess.Dorlaria.Abstract;
using Domain.Dorlaria.Constants;
using Domain.Dorlaria.Entities.V16;
using Models.Common;
using Models.Models.Common;
using Microsoft.EntityFrameworkCore;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Extensions;
using QUASATEC.Core.Interfaces;
using System.Linq.Expressions;
using System.Reflection;
using DataAccess.Dorlaria.EF;
using Business.Rules;
using QUASATEC.Core.Aspects.Autofac.Security;
using QUASATEC.Core.Aspects.Autofac.Caching;

namespace Business.Concrete
{
    /// <summary>
    /// Keeps no mutable instance state: the injected fields are only read, and every query runs on
    /// a context created inside the calling method.
    /// </summary>
    public sealed class CommonManager : ICommonService, IBusinessService
    {
        #region Injections

        /// <summary>
        /// Creates contexts for the company database: companies, branches, banks, depots, safes,
        /// expense accounts, payment plans, responsibility centers, employees, projects and stocks.
        /// Tax ratios, exchange rates and purchase prices are also read on its contexts through
        /// commonDal.
        /// </summary>
        private readonly IDbContextFactory<DorlariaDbContext> factory;
        /// <summary>
        /// Creates contexts for the reference database holding countries, cities, districts and tax
        /// offices. The company methods open one of these next to a factory context so they can
        /// look up tax office names.
        /// </summary>
        private readonly IDbContextFactory<DorlariaBaseDbContext> baseFactory;
        /// <summary>
        /// Each data-access object gets the DbSet to query as the last argument of every call, so
        /// its query runs on the context the calling method opened and disposes.
        /// </summary>
        private readonly ICompanyDal companyDal;
        private readonly IBranchDal branchDal;
        private readonly IBankDal bankDal;
        /// <summary>
        /// ConfigurationProvider drives the row-to-model projections inside the Dal helpers, and
        /// Map later turns their page results into the returned EnumerableModel.
        /// </summary>
        private readonly IMapper mapper;
        private readonly IDepotDal depotDal;
        private readonly ISafeDal safeDal;
        private readonly IExpenseAccountDal expenseAccountDal;
        private readonly IPaymentPlanDal paymentPlanDal;
        private readonly IResponsibilityCenterDal responsibilityCenterDal;
        /// <summary>
        /// Runs the queries not tied to one entity set here: tax ratio by pointer, exchange rate by
        /// date and currency, and purchase condition price by stock code.
        /// </summary>
        private readonly ICommonDal commonDal;
        private readonly ICountryDal countryDal;
        private readonly ICityDal cityDal;
        private readonly IDistrictDal districtDal;
        private readonly ITaxOfficeDal taxOfficeDal;
        private readonly ICurrentEmployeeDal currentEmployeeDal;
        private readonly IStockDal stockDal;
        private readonly IProjectDal projectDal;

        /// <summary>
        /// Only stores the injected services. No context is opened and no query runs until a method
        /// is called.
        /// </summary>
        public CommonManager(IDbContextFactory<DorlariaDbContext> factory, IDbContextFactory<DorlariaBaseDbContext> baseFactory, ICompanyDal companyDal, IBranchDal branchDal, IBankDal bankDal, IMapper mapper,
            IDepotDal depotDal, ISafeDal safeDal, IExpenseAccountDal expenseAccountDal, IPaymentPlanDal paymentPlanDal, IResponsibilityCenterDal responsibilityCenterDal, ICommonDal commonDal, ICountryDal countryDal, ICityDal cityDal, 
            IDistrictDal districtDal, ITaxOfficeDal taxOfficeDal, ICurrentEmployeeDal currentEmployeeDal, IStockDal stockDal, IProjectDal projectDal)
        {
            this.factory = factory;
            this.baseFactory = baseFactory;
            this.companyDal = companyDal;
            this.branchDal = branchDal;
            this.bankDal = bankDal;
            this.mapper = mapper;
            this.depotDal = depotDal;
            this.safeDal = safeDal;
            this.expenseAccountDal = expenseAccountDal;
            this.paymentPlanDal = paymentPlanDal;
            this.responsibilityCenterDal = responsibilityCenterDal;
            this.commonDal = commonDal;
            this.countryDal = countryDal;
            this.cityDal = cityDal;
            this.districtDal = districtDal;
            this.taxOfficeDal = taxOfficeDal;
            this.currentEmployeeDal = currentEmployeeDal;
            this.stockDal = stockDal;
            this.projectDal = projectDal;
        }

        #endregion

        /// <summary>
        /// Returns a map from each enum type name to its members, each member name mapped to its
        /// integer value. For example, an enum Foo with members A = 0 and B = 5 gives "Foo" → {"A":
        /// 0, "B": 5}.
        /// </summary>
        [SecuredOperation]
        public Dictionary<string, Dictionary<string, int>> DorlariaTypes()
        {
            // The enum map is built once and kept in DorlariaStatic. A non-empty dictionary counts as
            // already built and is returned as it is, so enums added later show up only after
            // DorlariaStatic.DorlariaTypes is emptied or the process restarts.
            if (DorlariaStatic.DorlariaTypes.Count > 0)
                return DorlariaStatic.DorlariaTypes;

            // StokCinsi is used only as an anchor. Every enum declared in its assembly and
            // namespace goes into the map, so a new enum placed there is picked up without changes
            // here.
            Type type = typeof(StokCinsi);
            IEnumerable<Type> dorlariaConstantTypes = type.Assembly.GetTypes().Where(x => x.IsEnum && x.Namespace == type.Namespace);

            // The enum types are sorted by name before the outer dictionary is rebuilt.
            // Enum.GetValues lists aliased members once each, and two members with the same value
            // produce the same ToString name, which makes ToDictionary throw. Values must also fit
            // in an int for Convert.ToInt32 to succeed.
            DorlariaStatic.DorlariaTypes = dorlariaConstantTypes.ToDictionary(dorlariaType => dorlariaType.Name, dorlariaType => Enum.GetValues(dorlariaType).Cast<object>().ToDictionary(value => value.ToString(), value => Convert.ToInt32(value))).OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);

            return DorlariaStatic.DorlariaTypes;
        }

        #region Company

        /// <summary>
        /// Results pass through the caching aspect, so a repeated call with the same number may be
        /// answered from the cache, tax office name included, without opening either context.
        /// </summary>
        [SecuredOperation]
        [CacheAspect(240)]
        public CompanyModel GetCompanyByNo(int no)
        {
            using var context = factory.CreateDbContext();
            using var contextBase = baseFactory.CreateDbContext();

            // Projects the matching company row straight to CompanyModel. Its TaxOfficeCode is the
            // key used below to find the office name in the reference database.
            var company = companyDal.GetAutoMapper<CompanyModel>(x => x.fir_sirano == no, mapper.ConfigurationProvider, null, false, context.Companies);

            // Runs before company.TaxOfficeCode is read, so a number with no company never reaches
            // the tax office lookup.
            CommonRules.CompanyShouldExists(company);

            // Tax offices live in the reference database, so the name cannot be joined into the
            // company query and is fetched as a second query on contextBase. Only the name column
            // is selected.
            var taxOffice = taxOfficeDal.Get(x => x.Vgd_orj_kod == company.TaxOfficeCode, x => new { x.Vgd_adi }, null, false, contextBase.TaxOffices);

            // When no office matches the code, TaxOffice keeps whatever value the mapping gave it.
            if (taxOffice is not null)
                company.TaxOffice = taxOffice.Vgd_adi;

            return company;
        }

        [SecuredOperation]
        public EnumerableModel<CompanyModel> GetCompanies(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();
            using var contextBase = baseFactory.CreateDbContext();

            // No filter and no ordering expression are passed, so the page holds all companies in
            // the order the query yields.
            var companies = companyDal.GetPageListAutoMapper<CompanyModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Companies);

            // Runs one tax office query per company on the page. A page of 50 companies costs 1
            // company query plus 50 office queries.
            foreach (var company in companies.Items)
            {
                // This projection returns the name string itself, so a missing office shows up as
                // an empty or null string rather than a null object. Only a name that passes
                // IsNotEmpty replaces the mapped value.
                var taxOffice = taxOfficeDal.Get(x => x.Vgd_orj_kod == company.TaxOfficeCode, x => x.Vgd_adi, null, false, contextBase.TaxOffices);

                if (taxOffice.IsNotEmpty())
                    company.TaxOffice = taxOffice;
            }

            // The items changed in the loop above belong to the source object that Map converts
            // into the returned model.
            return mapper.Map<EnumerableModel<CompanyModel>>(companies);
        }

        [SecuredOperation]
        public EnumerableModel<CompanyModel> GetCompaniesByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();
            using var contextBase = baseFactory.CreateDbContext();

            // The comparison is strictly greater-than. With LastUpdate at 10:00:00, a company
            // stamped exactly 10:00:00 is left out, while one stamped 10:00:01 is returned.
            var companies = companyDal.GetPageListAutoMapper<CompanyModel>(mapper.ConfigurationProvider, x => x.fir_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Companies);

            // Same per-row name lookup as GetCompanies, limited to the companies changed after
            // LastUpdate.
            foreach (var company in companies.Items)
            {
                var taxOffice = taxOfficeDal.Get(x => x.Vgd_orj_kod == company.TaxOfficeCode, x => x.Vgd_adi, null, false, contextBase.TaxOffices);

                if (taxOffice.IsNotEmpty())
                    company.TaxOffice = taxOffice;
            }

            return mapper.Map<EnumerableModel<CompanyModel>>(companies);
        }

        #endregion

        #region Branch

        /// <summary>
        /// Cached by the caching aspect like GetCompanyByNo, so a branch changed after the first
        /// call may be served from the cache.
        /// </summary>
        [SecuredOperation]
        [CacheAspect(240)]
        public BranchModel GetBranchByNo(int branchNo, int companyNo)
        {
            using var context = factory.CreateDbContext();

            // A branch is found by its number together with its company. The same branch number
            // under two companies is two separate rows, and only the one under companyNo matches.
            var branch = branchDal.GetAutoMapper<BranchModel>(x => x.Sube_no == branchNo && x.Sube_bag_firma == companyNo, mapper.ConfigurationProvider, null, false, context.Branches);

            // Runs before returning, so the caller never gets a null branch from this path.
            CommonRules.BranchShouldExists(branch);

            return branch;
        }

        [SecuredOperation]
        public EnumerableModel<BranchModel> GetBranchs(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // All branches of every company are paged together. No company filter and no ordering
            // expression are passed.
            var branches = branchDal.GetPageListAutoMapper<BranchModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Branches);

            return mapper.Map<EnumerableModel<BranchModel>>(branches);
        }

        [SecuredOperation]
        public EnumerableModel<BranchModel> GetBranchsByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Uses the same strict greater-than change filter as the company list, here on the
            // branch update stamp.
            var branches = branchDal.GetPageListAutoMapper<BranchModel>(mapper.ConfigurationProvider, x => x.Sube_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Branches);

            return mapper.Map<EnumerableModel<BranchModel>>(branches);
        }

        #endregion

        #region Bank

        [SecuredOperation]
        public BankModel GetBankByCode(string code)
        {
            using var context = factory.CreateDbContext();

            // The string comparison becomes SQL equality, so case and trailing-space matching
            // follow the database column's collation.
            var bank = bankDal.GetAutoMapper<BankModel>(x => x.ban_kod == code, mapper.ConfigurationProvider, null, false, context.Banks);

            // Runs before returning, so callers never receive a null bank from this method.
            CommonRules.BankShouldExists(bank);

            return bank;
        }

        [SecuredOperation]
        public EnumerableModel<BankModel> GetBanks(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            var banks = bankDal.GetPageListAutoMapper<BankModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Banks);

            return mapper.Map<EnumerableModel<BankModel>>(banks);
        }

        [SecuredOperation]
        public EnumerableModel<BankModel> GetBanksByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Only banks whose update stamp is strictly later than LastUpdate are returned, paged
            // with Page and PageSize.
            var banks = bankDal.GetPageListAutoMapper<BankModel>(mapper.ConfigurationProvider, x => x.ban_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Banks);

            return mapper.Map<EnumerableModel<BankModel>>(banks);
        }

        #endregion

        #region Depot

        [SecuredOperation]
        public DepotModel GetDepotByNo(int no)
        {
            using var context = factory.CreateDbContext();

            // Depots are matched by number alone in the company database, with no branch or
            // company condition.
            var depot = depotDal.GetAutoMapper<DepotModel>(x => x.dep_no == no, mapper.ConfigurationProvider, null, false, context.Depots);

            CommonRules.DepotShouldExists(depot);

            return depot;
        }

        [SecuredOperation]
        public EnumerableModel<DepotModel> GetDepots(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Returns every depot paged, with no filter and no ordering expression.
            var depots = depotDal.GetPageListAutoMapper<DepotModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Depots);

            return mapper.Map<EnumerableModel<DepotModel>>(depots);
        }

        [SecuredOperation]
        public EnumerableModel<DepotModel> GetDepotsByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Uses the strict greater-than filter on the depot update stamp, so a sync repeated
            // with the last seen stamp does not return that row again.
            var depots = depotDal.GetPageListAutoMapper<DepotModel>(mapper.ConfigurationProvider, x => x.dep_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Depots);

            return mapper.Map<EnumerableModel<DepotModel>>(depots);
        }

        #endregion

        #region Safe

        [SecuredOperation]
        public SafeModel GetSafeByCode(string code)
        {
            using var context = factory.CreateDbContext();

            // Safes are keyed by a string code, so the code's matching follows the database
            // collation as with banks.
            var safe = safeDal.GetAutoMapper<SafeModel>(x => x.kas_kod == code, mapper.ConfigurationProvider, null, false, context.Safes);

            CommonRules.SafeShouldExists(safe);

            return safe;
        }

        [SecuredOperation]
        public EnumerableModel<SafeModel> GetSafes(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            var safes = safeDal.GetPageListAutoMapper<SafeModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Safes);

            return mapper.Map<EnumerableModel<SafeModel>>(safes);
        }

        [SecuredOperation]
        public EnumerableModel<SafeModel> GetSafesByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Only safes updated strictly after LastUpdate are paged.
            var safes = safeDal.GetPageListAutoMapper<SafeModel>(mapper.ConfigurationProvider, x => x.kas_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Safes);

            return mapper.Map<EnumerableModel<SafeModel>>(safes);
        }

        #endregion

        #region Expense Account

        [SecuredOperation]
        public ExpenseAccountModel GetExpenseAccountByCode(string code)
        {
            using var context = factory.CreateDbContext();

            // Looks up the expense account by its code in the company database. The existence rule
            // below runs before the model is returned.
            var expenseAccount = expenseAccountDal.GetAutoMapper<ExpenseAccountModel>(x => x.his_kod == code, mapper.ConfigurationProvider, null, false, context.ExpenseAccounts);

            CommonRules.ExpenseAccountShouldExists(expenseAccount);

            return expenseAccount;
        }

        [SecuredOperation]
        public EnumerableModel<ExpenseAccountModel> GetExpenseAccounts(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            var expenseAccounts = expenseAccountDal.GetPageListAutoMapper<ExpenseAccountModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.ExpenseAccounts);

            return mapper.Map<EnumerableModel<ExpenseAccountModel>>(expenseAccounts);
        }

        [SecuredOperation]
        public EnumerableModel<ExpenseAccountModel> GetExpenseAccountsByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Only expense accounts updated strictly after LastUpdate are paged.
            var expenseAccounts = expenseAccountDal.GetPageListAutoMapper<ExpenseAccountModel>(mapper.ConfigurationProvider, x => x.his_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.ExpenseAccounts);

            return mapper.Map<EnumerableModel<ExpenseAccountModel>>(expenseAccounts);
        }

        #endregion

        #region Payment Plan

        [SecuredOperation]
        public PaymentPlanModel GetPaymentPlanByNo(int no)
        {
            using var context = factory.CreateDbContext();

            // Payment plans are keyed by an integer number, matched exactly.
            var paymentPlan = paymentPlanDal.GetAutoMapper<PaymentPlanModel>(x => x.odp_no == no, mapper.ConfigurationProvider, null, false, context.PaymentPlans);

            CommonRules.PaymentPlanShouldExists(paymentPlan);

            return paymentPlan;
        }

        [SecuredOperation]
        public EnumerableModel<PaymentPlanModel> GetPaymentPlans(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            var paymentPlans = paymentPlanDal.GetPageListAutoMapper<PaymentPlanModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.PaymentPlans);

            return mapper.Map<EnumerableModel<PaymentPlanModel>>(paymentPlans);
        }

        [SecuredOperation]
        public EnumerableModel<PaymentPlanModel> GetPaymentPlansByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Only payment plans updated strictly after LastUpdate are paged.
            var paymentPlans = paymentPlanDal.GetPageListAutoMapper<PaymentPlanModel>(mapper.ConfigurationProvider, x => x.odp_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.PaymentPlans);

            return mapper.Map<EnumerableModel<PaymentPlanModel>>(paymentPlans);
        }

        #endregion

        #region Responsibility Center

        [SecuredOperation]
        public ResponsibilityCenterModel GetResponsibilityCenterByCode(string code)
        {
            using var context = factory.CreateDbContext();

            // Looks up the responsibility center by its code. The existence rule below runs before
            // the model is returned.
            var responsibilityCenter = responsibilityCenterDal.GetAutoMapper<ResponsibilityCenterModel>(x => x.som_kod == code, mapper.ConfigurationProvider, null, false, context.ResponsibilityCenters);

            CommonRules.ResponsibilityCenterShouldExists(responsibilityCenter);

            return responsibilityCenter;
        }

        [SecuredOperation]
        public EnumerableModel<ResponsibilityCenterModel> GetResponsibilityCenters(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            var responsibilityCenters = responsibilityCenterDal.GetPageListAutoMapper<ResponsibilityCenterModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.ResponsibilityCenters);

            return mapper.Map<EnumerableModel<ResponsibilityCenterModel>>(responsibilityCenters);
        }

        [SecuredOperation]
        public EnumerableModel<ResponsibilityCenterModel> GetResponsibilityCentersByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Only responsibility centers updated strictly after LastUpdate are paged.
            var responsibilityCenters = responsibilityCenterDal.GetPageListAutoMapper<ResponsibilityCenterModel>(mapper.ConfigurationProvider, x => x.som_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.ResponsibilityCenters);

            return mapper.Map<EnumerableModel<ResponsibilityCenterModel>>(responsibilityCenters);
        }

        #endregion

        #region Tax

        [SecuredOperation]
        public TaxModel GetTaxByPntr(byte taxPntr)
        {
            using var context = factory.CreateDbContext();

            // No try/catch here, so a failing ratio lookup reaches the caller, unlike in GetTaxes
            // where the failure is turned into a zero ratio.
            var result = new TaxModel { Id = taxPntr, Ratio = commonDal.GetTaxRatio(taxPntr, context) };
            // UniqueId joins pointer and ratio, so pointer 3 with ratio 18 gives "3|18". Two
            // pointers with equal ratios still get different keys.
            result.UniqueId = $"{result.Id}|{result.Ratio}";

            return result;
        }

        [SecuredOperation]
        public IEnumerable<TaxModel> GetTaxes()
        {
            using var context = factory.CreateDbContext();

            List<TaxModel> result = [];

            // Pointers 1 through 20 are read on one shared context, so the result always holds
            // exactly 20 entries in pointer order.
            for (byte i = 1; i <= 20; i++)
            {
                // Ratio starts at 0 so that an entry whose lookup fails is still added, with a
                // zero ratio.
                TaxModel tax = new TaxModel { Id = i, Ratio = 0 };
                try
                {
                    tax.Ratio = commonDal.GetTaxRatio(i, context);
                }
                catch (Exception ex)
                {
                    // The failure is only written to the console with its pointer and message, and
                    // the loop moves on to the next pointer.
                    Console.WriteLine($"{i} Vergi alınırken sorun yaşandı : {ex.Message}");
                }
                // Built after the try, so a failed pointer 7 gets UniqueId "7|0".
                tax.UniqueId = $"{tax.Id}|{tax.Ratio}";
                result.Add(tax);
            }

            return result;
        }

        #endregion

        #region Country

        [SecuredOperation]
        public CountryModel GetCountryByCode(string code)
        {
            // Countries live in the reference database, so this opens a baseFactory context
            // despite the variable name.
            using var context = baseFactory.CreateDbContext();

            var country = countryDal.GetAutoMapper<CountryModel>(x => x.ulke_ulkekodu == code, mapper.ConfigurationProvider, null, false, context.Countries);

            CommonRules.CountryShouldExists(country);

            return country;
        }

        [SecuredOperation]
        public EnumerableModel<CountryModel> GetCountries(PageRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // The list is ordered by country code, so paging through it gives a fixed sequence as
            // long as the codes are unique.
            var countries = countryDal.GetPageListAutoMapper<CountryModel>(mapper.ConfigurationProvider, null, x => x.OrderBy(x => x.ulke_ulkekodu), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.Countries);

            return mapper.Map<EnumerableModel<CountryModel>>(countries);
        }

        [SecuredOperation]
        public EnumerableModel<CountryModel> GetCountriesByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // Filtered by the strict greater-than change stamp and kept in country code order for
            // paging.
            var countries = countryDal.GetPageListAutoMapper<CountryModel>(mapper.ConfigurationProvider, x => x.ulke_lastup_date > pageRequest.LastUpdate, x => x.OrderBy(x => x.ulke_ulkekodu), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.Countries);

            return mapper.Map<EnumerableModel<CountryModel>>(countries);
        }

        #endregion

        #region City

        [SecuredOperation]
        public CityModel GetCityByCode(string code)
        {
            using var context = baseFactory.CreateDbContext();

            // Cities are read from the reference database and matched by city code alone.
            var city = cityDal.GetAutoMapper<CityModel>(x => x.iller_ilkodu == code, mapper.ConfigurationProvider, null, false, context.Cities);

            CommonRules.CityShouldExists(city);

            return city;
        }

        [SecuredOperation]
        public EnumerableModel<CityModel> GetCities(PageRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // The list is ordered by city code so that consecutive pages continue where the
            // previous one ended.
            var cities = cityDal.GetPageListAutoMapper<CityModel>(mapper.ConfigurationProvider, null, x => x.OrderBy(x => x.iller_ilkodu), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.Cities);

            return mapper.Map<EnumerableModel<CityModel>>(cities);
        }

        [SecuredOperation]
        public EnumerableModel<CityModel> GetCitiesByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // Only cities updated strictly after LastUpdate are returned, in city code order.
            var cities = cityDal.GetPageListAutoMapper<CityModel>(mapper.ConfigurationProvider, x => x.iller_lastup_date > pageRequest.LastUpdate, x => x.OrderBy(x => x.iller_ilkodu), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.Cities);

            return mapper.Map<EnumerableModel<CityModel>>(cities);
        }

        #endregion

        #region District

        [SecuredOperation]
        public DistrictModel GetDistrictByCode(string districtCode, string cityCode)
        {
            using var context = baseFactory.CreateDbContext();

            // District codes are only unique within a city, so the lookup needs both codes. Using
            // the district code alone could match districts of other cities.
            var district = districtDal.GetAutoMapper<DistrictModel>(x => x.ilceler_ilcekodu == districtCode && x.ilceler_ilkodu == cityCode, mapper.ConfigurationProvider, null, false, context.Districts);

            CommonRules.DistrictShouldExists(district);

            return district;
        }

        [SecuredOperation]
        public EnumerableModel<DistrictModel> GetDistricts(PageRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // The sort is by district code alone. Districts from different cities that share a
            // code sit next to each other, and their order among themselves is left to the
            // database.
            var districts = districtDal.GetPageListAutoMapper<DistrictModel>(mapper.ConfigurationProvider, null, x => x.OrderBy(x => x.ilceler_ilcekodu), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.Districts);

            return mapper.Map<EnumerableModel<DistrictModel>>(districts);
        }

        [SecuredOperation]
        public EnumerableModel<DistrictModel> GetDistrictsByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // Only districts updated strictly after LastUpdate are returned, sorted by district
            // code.
            var districts = districtDal.GetPageListAutoMapper<DistrictModel>(mapper.ConfigurationProvider, x => x.ilceler_lastup_date > pageRequest.LastUpdate, x => x.OrderBy(x => x.ilceler_ilcekodu), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.Districts);

            return mapper.Map<EnumerableModel<DistrictModel>>(districts);
        }

        #endregion

        #region Tax Office

        [SecuredOperation]
        public TaxOfficeModel GetTaxOfficeByCode(string code)
        {
            using var context = baseFactory.CreateDbContext();

            // Matched on the same code column that GetCompanyByNo reads from the company's
            // TaxOfficeCode, but this method fails through TaxOfficeShouldExists when nothing
            // matches.
            var taxOffice = taxOfficeDal.GetAutoMapper<TaxOfficeModel>(x => x.Vgd_orj_kod == code, mapper.ConfigurationProvider, null, false, context.TaxOffices);

            CommonRules.TaxOfficeShouldExists(taxOffice);

            return taxOffice;
        }

        [SecuredOperation]
        public EnumerableModel<TaxOfficeModel> GetTaxOffices(PageRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // Ordered by that code so that pages follow one after another.
            var taxOffices = taxOfficeDal.GetPageListAutoMapper<TaxOfficeModel>(mapper.ConfigurationProvider, null, x => x.OrderBy(x => x.Vgd_orj_kod), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.TaxOffices);

            return mapper.Map<EnumerableModel<TaxOfficeModel>>(taxOffices);
        }

        [SecuredOperation]
        public EnumerableModel<TaxOfficeModel> GetTaxOfficesByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var contextBase = baseFactory.CreateDbContext();

            // Only tax offices updated strictly after LastUpdate are returned, in code order.
            var taxOffices = taxOfficeDal.GetPageListAutoMapper<TaxOfficeModel>(mapper.ConfigurationProvider, x => x.Vgd_lastup_date > pageRequest.LastUpdate, x => x.OrderBy(x => x.Vgd_orj_kod), null, pageRequest.Page, pageRequest.PageSize, 0, false, contextBase.TaxOffices);

            return mapper.Map<EnumerableModel<TaxOfficeModel>>(taxOffices);
        }

        #endregion

        #region Current Employee

        [SecuredOperation]
        public CurrentEmployeeModel GetCurrentEmployeeByCode(string code)
        {
            using var context = factory.CreateDbContext();

            // Employees are read from the company database and matched by their string code.
            var currentEmployee = currentEmployeeDal.GetAutoMapper<CurrentEmployeeModel>(x => x.cari_per_kod == code, mapper.ConfigurationProvider, null, false, context.CurrentEmployees);

            CommonRules.CurrentEmployeeShouldExists(currentEmployee);

            return currentEmployee;
        }

        [SecuredOperation]
        public EnumerableModel<CurrentEmployeeModel> GetCurrentEmployees(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            var currentEmployees = currentEmployeeDal.GetPageListAutoMapper<CurrentEmployeeModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.CurrentEmployees);

            return mapper.Map<EnumerableModel<CurrentEmployeeModel>>(currentEmployees);
        }

        [SecuredOperation]
        public EnumerableModel<CurrentEmployeeModel> GetCurrentEmployeesByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Only employees updated strictly after LastUpdate are paged, with no ordering
            // expression passed.
            var currentEmployees = currentEmployeeDal.GetPageListAutoMapper<CurrentEmployeeModel>(mapper.ConfigurationProvider, x => x.cari_per_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.CurrentEmployees);

            return mapper.Map<EnumerableModel<CurrentEmployeeModel>>(currentEmployees);
        }

        #endregion

        #region Exchange Rate

        /// <summary>
        /// Carries no SecuredOperation attribute of its own. It opens a company context and passes
        /// it to commonDal, and calculationType selects which calculation that query applies for
        /// the date and currency number.
        /// </summary>
        public double GetExchangeRate(DateTime date, byte currencyNo, KurHesaplamaSekli calculationType)
        {
            using var context = factory.CreateDbContext();

            // The context is passed by name as customContext, and it is disposed as soon as the
            // rate is returned.
            return commonDal.GetExchangeRate(date, currencyNo, calculationType, customContext: context);
        }

        #endregion

        #region Project

        [SecuredOperation]
        public ProjectModel GetProjectByCode(string code)
        {
            using var context = factory.CreateDbContext();

            // Projects are looked up by code in the company database and checked before being
            // returned.
            var project = projectDal.GetAutoMapper<ProjectModel>(x => x.pro_kodu == code, mapper.ConfigurationProvider, null, false, context.Projects);

            CommonRules.ProjectShouldExists(project);

            return project;
        }

        [SecuredOperation]
        public EnumerableModel<ProjectModel> GetProjects(PageRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            var projects = projectDal.GetPageListAutoMapper<ProjectModel>(mapper.ConfigurationProvider, null, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Projects);

            return mapper.Map<EnumerableModel<ProjectModel>>(projects);
        }

        [SecuredOperation]
        public EnumerableModel<ProjectModel> GetProjectsByLastUpdate(PageLastUpdateRequestModel pageRequest)
        {
            using var context = factory.CreateDbContext();

            // Only projects updated strictly after LastUpdate are paged.
            var projects = projectDal.GetPageListAutoMapper<ProjectModel>(mapper.ConfigurationProvider, x => x.pro_lastup_date > pageRequest.LastUpdate, null, null, pageRequest.Page, pageRequest.PageSize, 0, false, context.Projects);

            return mapper.Map<EnumerableModel<ProjectModel>>(projects);
        }

        #endregion

        #region Stock

        [SecuredOperation]
        public double GetPurchaseConditionPrice(string stockCode)
        {
            using var context = factory.CreateDbContext();

            // Checks that the stock exists before the price query runs, so an unknown code ends in
            // a BusinessException instead of a price.
            bool stockExists = stockDal.IsExists(x => x.sto_kod == stockCode, true, query: context.Stocks);

            if (!stockExists)
                throw new BusinessException("Stok bulunamadı.");

            // Runs on the same context as the existence check, so the two queries share one
            // connection scope and are disposed together.
            return commonDal.GetPurchaseConditionPrice(stockCode, context);
        }

        #endregion
    }
}
