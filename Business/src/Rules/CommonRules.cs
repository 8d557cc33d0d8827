/*
 * Guard methods that throw a BusinessException with a Turkish not-found message when a referenced
 * master record is missing. The records covered are companies, branches, banks, depots, safes,
 * expense accounts, payment plans, responsibility centers, countries, cities, districts, tax
 * offices, current employees and projects. For each entity a static method only tests an already
 * loaded model for null. An instance method checks by key: it opens a short-lived context from one
 * of two factories and asks that entity's data access object whether a row with the key exists.
 * None of the methods returns a value, so a check passes simply by returning normally.
 */
using Castle.Core;
using QUASATEC.Core.Exceptions.CustomExceptions;
using QUASATEC.Core.Interfaces;
using DataAccess.Dorlaria.Abstract;
using DataAccess.Dorlaria.EF;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Models.Models.Common;

namespace Business.Rules
{
    /// <summary>
    /// Holds one data access object per entity plus the two context factories. The instance checks
    /// share no state between calls, because each call creates its own context and disposes it.
    /// </summary>
    public class CommonRules : IBusinessRule
    {
        private readonly ICompanyDal companyDal;
        private readonly IBranchDal branchDal;
        private readonly IBankDal bankDal;
        private readonly IDepotDal depotDal;
        private readonly ISafeDal safeDal;
        private readonly IExpenseAccountDal expenseAccountDal;
        private readonly IPaymentPlanDal paymentPlanDal;
        private readonly IResponsibilityCenterDal responsibilityCenterDal;
        private readonly ICountryDal countryDal;
        private readonly ICityDal cityDal;
        private readonly IDistrictDal districtDal;
        private readonly ITaxOfficeDal taxOfficeDal;
        private readonly ICurrentEmployeeDal currentEmployeeDal;
        /// <summary>
        /// Creates the contexts for the country, city, district and tax office checks, which read
        /// db.Countries, db.Cities, db.Districts and db.TaxOffices from this base context.
        /// </summary>
        private readonly IDbContextFactory<DorlariaBaseDbContext> baseFactory;
        /// <summary>
        /// Creates the contexts for every other ByCode check in this class. The chosen factory's
        /// context must expose the DbSet passed to IsExists, so moving a check to the other factory
        /// needs a matching set there.
        /// </summary>
        private readonly IDbContextFactory<DorlariaDbContext> factory;
        private readonly IProjectDal projectDal;

        /// <summary>
        /// Stores the injected dependencies without checking them. A null dependency only surfaces
        /// when a ByCode method that uses it runs.
        /// </summary>
        public CommonRules(ICompanyDal companyDal, IBranchDal branchDal, IBankDal bankDal, IDepotDal depotDal, ISafeDal safeDal, IExpenseAccountDal expenseAccountDal, IPaymentPlanDal paymentPlanDal, IResponsibilityCenterDal responsibilityCenterDal, ICountryDal countryDal, ICityDal cityDal, IDistrictDal districtDal, ITaxOfficeDal taxOfficeDal, ICurrentEmployeeDal currentEmployeeDal, IDbContextFactory<DorlariaBaseDbContext> baseFactory, IDbContextFactory<DorlariaDbContext> factory, IProjectDal projectDal)
        {
            this.companyDal = companyDal;
            this.branchDal = branchDal;
            this.bankDal = bankDal;
            this.depotDal = depotDal;
            this.safeDal = safeDal;
            this.expenseAccountDal = expenseAccountDal;
            this.paymentPlanDal = paymentPlanDal;
            this.responsibilityCenterDal = responsibilityCenterDal;
            this.countryDal = countryDal;
            this.cityDal = cityDal;
            this.districtDal = districtDal;
            this.taxOfficeDal = taxOfficeDal;
            this.currentEmployeeDal = currentEmployeeDal;
            this.baseFactory = baseFactory;
            this.factory = factory;
            this.projectDal = projectDal;
        }

        /// <summary>
        /// Needs no database access, so it can be called right after the caller's own lookup
        /// returns. Only null fails; any non-null model passes whatever its contents.
        /// </summary>
        internal static void CompanyShouldExists(CompanyModel companyModel)
        {
            if (companyModel == null)
                throw new BusinessException("Firma bulunamadı.");
        }

        internal void CompanyShouldExistsByCode(int no)
        {
            using DorlariaDbContext db = factory.CreateDbContext();
            // The using declaration keeps the context alive until the method returns and then
            // disposes it. Companies are matched on fir_sirano alone.
            bool isExists = companyDal.IsExists(x => x.fir_sirano == no, false, db.Companies);

            if (!isExists)
                throw new BusinessException("Firma bulunamadı.");
        }

        internal static void BranchShouldExists(BranchModel branchModel)
        {
            if (branchModel == null)
                throw new BusinessException("Şube bulunamadı.");
        }

        /// <summary>
        /// A branch counts as found only when both its number and its owning company match. For
        /// example, branch 3 that exists under company 1 still fails when checked with companyNo 2.
        /// </summary>
        internal void BranchShouldExistsByCode(int branchNo, int companyNo)
        {
            using DorlariaDbContext db = factory.CreateDbContext();
            bool isExists = branchDal.IsExists(x => x.Sube_no == branchNo && x.Sube_bag_firma == companyNo, false, db.Branches);

            if (!isExists)
                throw new BusinessException("Şube bulunamadı.");
        }

        internal static void BankShouldExists(BankModel bankModel)
        {
            if (bankModel == null)
                throw new BusinessException("Banka bulunamadı.");
        }

        internal void BankShouldExistsByCode(string? code)
        {
            // String keys are checked for null before any context is opened. Because the null
            // value is interpolated into the message, the message names the parameter but shows no
            // value.
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaDbContext db = factory.CreateDbContext();
            bool isExists = bankDal.IsExists(x => x.ban_kod == code, false, db.Banks);

            if (!isExists)
                throw new BusinessException("Banka bulunamadı.");
        }

        internal static void DepotShouldExists(DepotModel depotModel)
        {
            if (depotModel == null)
                throw new BusinessException("Depo bulunamadı.");
        }

        /// <summary>
        /// An integer key cannot be null, so there is no guard. Depots are matched on dep_no alone,
        /// with no company filter, unlike the branch check.
        /// </summary>
        internal void DepotShouldExistsByCode(int depotNo)
        {
            using DorlariaDbContext db = factory.CreateDbContext();
            bool isExists = depotDal.IsExists(x => x.dep_no == depotNo, false, db.Depots);

            if (!isExists)
                throw new BusinessException("Depo bulunamadı.");
        }

        /// <summary>
        /// Unlike the other static checks, this one declares its model as nullable, so callers can
        /// pass a possibly missing lookup result without a nullable warning.
        /// </summary>
        internal static void SafeShouldExists(SafeModel? safeModel)
        {
            if (safeModel == null)
                throw new BusinessException("Kasa bulunamadı.");
        }

        internal void SafeShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaDbContext db = factory.CreateDbContext();
            bool isExists = safeDal.IsExists(x => x.kas_kod == code, false, db.Safes);

            if (!isExists)
                throw new BusinessException("Kasa bulunamadı.");
        }

        internal static void ExpenseAccountShouldExists(ExpenseAccountModel expenseAccountModel)
        {
            if (expenseAccountModel == null)
                throw new BusinessException("Masraf hesabı bulunamadı.");
        }

        internal void ExpenseAccountShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaDbContext db = factory.CreateDbContext();
            // Follows the same order as the bank and safe checks: null guard, then a fresh
            // context, then an existence query, here on his_kod.
            bool isExists = expenseAccountDal.IsExists(x => x.his_kod == code, false, db.ExpenseAccounts);

            if (!isExists)
                throw new BusinessException("Masraf hesabı bulunamadı.");
        }

        internal static void PaymentPlanShouldExists(PaymentPlanModel paymentPlanModel)
        {
            if (paymentPlanModel == null)
                throw new BusinessException("Ödeme planı bulunamadı.");
        }

        internal void PaymentPlanShouldExistsByCode(int no)
        {
            using DorlariaDbContext db = factory.CreateDbContext();
            // Payment plans are matched on odp_no alone; an int key needs no null guard.
            bool isExists = paymentPlanDal.IsExists(x => x.odp_no == no, false, db.PaymentPlans);

            if (!isExists)
                throw new BusinessException("Ödeme planı bulunamadı.");
        }

        internal static void ResponsibilityCenterShouldExists(ResponsibilityCenterModel responsibilityCenterModel)
        {
            if (responsibilityCenterModel == null)
                throw new BusinessException("Sorumluluk merkezi bulunamadı.");
        }

        internal void ResponsibilityCenterShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaDbContext db = factory.CreateDbContext();
            // Responsibility centers are matched on som_kod through the company context.
            bool isExists = responsibilityCenterDal.IsExists(x => x.som_kod == code, false, db.ResponsibilityCenters);

            if (!isExists)
                throw new BusinessException("Sorumluluk merkezi bulunamadı.");
        }

        internal static void CountryShouldExists(CountryModel countryModel)
        {
            if (countryModel == null)
                throw new BusinessException("Ülke bulunamadı.");
        }

        internal void CountryShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaBaseDbContext db = baseFactory.CreateDbContext();
            // Runs against the base context rather than the company context, so countries are
            // looked up on ulke_ulkekodu through baseFactory.
            bool isExists = countryDal.IsExists(x => x.ulke_ulkekodu == code, false, db.Countries);

            if (!isExists)
                throw new BusinessException("Ülke bulunamadı.");
        }

        internal static void CityShouldExists(CityModel cityModel)
        {
            if (cityModel == null)
                throw new BusinessException("Şehir bulunamadı.");
        }

        internal void CityShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaBaseDbContext db = baseFactory.CreateDbContext();
            // Cities are matched on iller_ilkodu in the base context.
            bool isExists = cityDal.IsExists(x => x.iller_ilkodu == code, false, db.Cities);
            if (!isExists)
                throw new BusinessException("Şehir bulunamadı.");
        }

        internal static void DistrictShouldExists(DistrictModel districtModel)
        {
            if (districtModel == null)
                throw new BusinessException("İlçe bulunamadı.");
        }

        internal void DistrictShouldExistsByCode(string districtCode, string cityCode)
        {
            using DorlariaBaseDbContext db = baseFactory.CreateDbContext();
            // A district is found only when both its own code and its city code match. A district
            // code that exists only under another city therefore fails.
            bool isExists = districtDal.IsExists(x => x.ilceler_ilcekodu == districtCode && x.ilceler_ilkodu == cityCode, false, db.Districts);

            if (!isExists)
                throw new BusinessException("İlçe bulunamadı.");
        }

        internal static void TaxOfficeShouldExists(TaxOfficeModel taxOfficeModel)
        {
            if (taxOfficeModel == null)
                throw new BusinessException("Vergi dairesi bulunamadı.");
        }

        internal void TaxOfficeShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaBaseDbContext db = baseFactory.CreateDbContext();
            // Tax offices are matched on Vgd_orj_kod in the base context.
            bool isExists = taxOfficeDal.IsExists(x => x.Vgd_orj_kod == code, false, db.TaxOffices);

            if (!isExists)
                throw new BusinessException("Vergi dairesi bulunamadı.");
        }

        internal static void CurrentEmployeeShouldExists(CurrentEmployeeModel currentEmployeeModel)
        {
            if (currentEmployeeModel == null)
                throw new BusinessException("Cari personel bulunamadı.");
        }

        internal void CurrentEmployeeShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaDbContext db = factory.CreateDbContext();
            // Current employees are matched on cari_per_kod through the company context.
            bool isExists = currentEmployeeDal.IsExists(x => x.cari_per_kod == code, false, db.CurrentEmployees);

            if (!isExists)
                throw new BusinessException("Cari personel bulunamadı.");
        }

        internal static void ProjectShouldExists(ProjectModel projectModel)
        {
            if (projectModel == null)
                throw new BusinessException("Proje bulunamadı.");
        }

        internal void ProjectShouldExistsByCode(string? code)
        {
            if (code is null)
                throw new BusinessException($"Geçersiz değer : {nameof(code)} : {code}");

            using DorlariaDbContext db = factory.CreateDbContext();
            // Projects are matched on pro_kodu through the company context.
            bool isExists = projectDal.IsExists(x => x.pro_kodu == code, false, db.Projects);

            if (!isExists)
                throw new BusinessException("Proje bulunamadı.");
        }

    }
}
