using QUASATEC.Core.Controller;
using Business.Abstract;
using Microsoft.AspNetCore.Mvc;
using Models.Common;
using Microsoft.AspNetCore.Http;
using Models.Models.Common;
using Asp.Versioning;
using Asp.Versioning.Routing;
using Microsoft.AspNetCore.Authorization;

namespace Web.API.Controllers.V1
{
	/// <summary>
	/// Genel tanımların işlemi için kullanılır.
	/// </summary>
    [ApiController]
    [Route("v{version:apiVersion}/[controller]")]
    [ApiVersion("1")]
    public class CommonController(ICommonService commonService) : BaseController
    {
		/// <summary>
		/// GALLARIA Web Servis Version
		/// </summary>
		[HttpGet("GetVersion")]
		public IActionResult GetVersion()
		{
			// The version is a fixed literal returned as-is. It is not read from assembly
			// metadata, so it changes only when this string is edited.
			string result = "24082701";
			return Ok(result);
		}

		/// <summary>
		/// Bu metod ürünlerde yararlanılacak ödeme tiplerini ve oranlarını döner
		/// </summary>
		[HttpGet("DorlariaTypes")]
		public IActionResult DorlariaTypes()
		{
			// This action takes no input and no paging model, so callers cannot page or filter
			// what comes back.
			var result = commonService.DorlariaTypes();
			return Ok(result);
		}

		/// <summary>
		/// Firma No ile Firma detay bilgisini döner
		/// </summary>
		[HttpGet("GetCompanyByNo")]
		public IActionResult GetCompanyByNo([FromQuery] int companyNo)
		{
			// Ok wraps whatever the service returns. A null result goes out as 204 No Content
			// through the default MVC output formatter, not as 404, and every lookup action below
			// behaves the same way.
			var result = commonService.GetCompanyByNo(companyNo);
			return Ok(result);
		}

		/// <summary>
		/// Müşterileri Listeler
		/// </summary>
		[HttpGet("GetCompanies")]
		public IActionResult GetCompanies([FromQuery] PageRequestModel model)
		{
			// The paging model binds from the query string. Under [ApiController], values that
			// fail to convert get an automatic 400 before this body runs, and the controller adds
			// no other checks.
			var result = commonService.GetCompanies(model);
			
			return Ok(result);
		}

		/// <summary>
		/// Müşterilerin son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetCompaniesByLastUpdate")]
		public IActionResult GetCompaniesByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetCompaniesByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Firma no, şube no ile Şube detay bilgisini döner
		/// </summary>
		[HttpGet("GetBranchByNo")]
		public IActionResult GetBranchByNo([FromQuery] int branchNo, [FromQuery] int companyNo)
		{
			// Both arguments are int, so swapping them still compiles but looks up the wrong
			// branch. The service takes the branch number first and the company number second.
			var result = commonService.GetBranchByNo(branchNo, companyNo);
			return Ok(result);
		}

		/// <summary>
		/// Müşteri şubelerini listeler
		/// </summary>
		[HttpGet("GetBranchs")]
		public IActionResult GetBranchs([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetBranchs(model);

			return Ok(result);
		}

		/// <summary>
		/// Müşteri şubelerini için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetBranchsByLastUpdate")]
		public IActionResult GetBranchsByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetBranchsByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Banka Kodu ile Banka detay bilgisini döner
		/// </summary>
		[HttpGet("GetBankByCode")]
		public IActionResult GetBankByCode([FromQuery] string code)
		{
			var result = commonService.GetBankByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Banka tanımlarını listeler
		/// </summary>
		[HttpGet("GetBanks")]
		public IActionResult GetBanks([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetBanks(model);

			return Ok(result);
		}

		/// <summary>
		/// Banka tanımlarını için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetBanksByLastUpdate")]
		public IActionResult GetBanksByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetBanksByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Depo no ile Depo detay bilgisini döner
		/// </summary>
		[HttpGet("GetDepotByCode")]
		public IActionResult GetDepotByCode([FromQuery] int depotNo)
		{
			// This action looks up by number even though the route says ByCode. The route text and
			// the query key depotNo are what clients call, so renaming either one changes the
			// public contract.
			var result = commonService.GetDepotByNo(depotNo);
			return Ok(result);
		}

		/// <summary>
		/// Depoları listeler
		/// </summary>
		[HttpGet("GetDepots")]
		public IActionResult GetDepots([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetDepots(model);

			return Ok(result);
		}

		/// <summary>
		/// Depoları için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetDepotsByLastUpdate")]
		public IActionResult GetDepotsByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetDepotsByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Kasa Kodu ile Kasa detay bilgisini döner
		/// </summary>
		[HttpGet("GetSafeByCode")]
		public IActionResult GetSafeByCode([FromQuery] string code)
		{
			var result = commonService.GetSafeByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Kasa tanımlarını listeler
		/// </summary>
		[HttpGet("GetSafes")]
		public IActionResult GetSafes([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetSafes(model);

			return Ok(result);
		}

		/// <summary>
		/// Kasaları için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetSafesByLastUpdate")]
		public IActionResult GetSafesByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetSafesByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Gider/Gelir Hesabı Kodu ile Gider/Gelir Hesabı detay bilgisini döner
		/// </summary>
		[HttpGet("GetExpenseAccountByCode")]
		public IActionResult GetExpenseAccountByCode([FromQuery] string code)
		{
			var result = commonService.GetExpenseAccountByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Gider/Gelir Hesaplarını Listeler
		/// </summary>
		[HttpGet("GetExpenseAccounts")]
		public IActionResult GetExpenseAccounts([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetExpenseAccounts(model);

			return Ok(result);
		}

		/// <summary>
		/// Gider/Gelir Hesaplarını için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetExpenseAccountsByLastUpdate")]
		public IActionResult GetExpenseAccountsByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetExpenseAccountsByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Ödeme Planı No ile Ödeme Planı detay bilgisini döner
		/// </summary>
		[HttpGet("GetPaymentPlanByNo")]
		public IActionResult GetPaymentPlanByNo([FromQuery] int paymnetPlanNo)
		{
			// Clients must send the query key spelled exactly like this parameter name. Renaming
			// the parameter changes the public contract.
			var result = commonService.GetPaymentPlanByNo(paymnetPlanNo);
			return Ok(result);
		}

		/// <summary>
		/// Ödeme Planlarını Listeler
		/// </summary>
		[HttpGet("GetPaymentPlans")]
		public IActionResult GetPaymentPlans([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetPaymentPlans(model);
			return Ok(result);
		}

		/// <summary>
		/// Ödeme Planlarını için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetPaymentPlansByLastUpdate")]
		public IActionResult GetPaymentPlansByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetPaymentPlansByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Sorumluluk Merkezi Kodu ile Sorumluluk Merkezi detay bilgisini döner
		/// </summary>
		[HttpGet("GetResponsibilityCenterByCode")]
		public IActionResult GetResponsibilityCenterByCode([FromQuery] string code)
		{
			var result = commonService.GetResponsibilityCenterByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Sorumluluk Merkezlerini Listeler
		/// </summary>
		[HttpGet("GetResponsibilityCenters")]
		public IActionResult GetResponsibilityCenters([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetResponsibilityCenters(model);

			return Ok(result);
		}

		/// <summary>
		/// Sorumluluk Merkezlerini için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetResponsibilityCentersByLastUpdate")]
		public IActionResult GetResponsibilityCentersByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetResponsibilityCentersByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Id alana göre vergi bilgisini döner
		/// </summary>
		[HttpGet("GetTaxById")]
		public IActionResult GetTaxById([FromQuery] byte id)
		{
			// The id is a byte, so a query value outside 0 to 255 fails binding and
			// [ApiController] answers 400. The value is forwarded to GetTaxByPntr.
			var result = commonService.GetTaxByPntr(id);
			return Ok(result);
		}

		/// <summary>
		/// Manuel olarak tanımlanan vergi bilgilerini listeler
		/// </summary>
		[HttpGet("GetTaxes")]
		public IActionResult GetTaxes()
		{
			// Unlike the other list actions, this one takes no paging model.
			var result = commonService.GetTaxes();
			return Ok(result);
		}

		/// <summary>
		/// Ülke kodu alanına göre Ülke detay bilgisini döner
		/// </summary>
		[HttpGet("GetCountryByCode")]
		public IActionResult GetCountryByCode([FromQuery] string code)
		{
			var result = commonService.GetCountryByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Ülkeleri Listeler
		/// </summary>
		[HttpGet("GetCountries")]
		public IActionResult GetCountries([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetCountries(model);

			return Ok(result);
		}

		/// <summary>
		/// Ülkeri için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetCountriesByLastUpdate")]
		public IActionResult GetCountriesByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetCountriesByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// İl kodu alanına göre İl detay bilgisini döner
		/// </summary>
		[HttpGet("GetCityByCode")]
		public IActionResult GetCityByCode([FromQuery] string code)
		{
			var result = commonService.GetCityByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// İlleri Listeler
		/// </summary>
		[HttpGet("GetCities")]
		public IActionResult GetCities([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetCities(model);
			return Ok(result);
		}

		/// <summary>
		/// Illeri için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetCitiesByLastUpdate")]
		public IActionResult GetCitiesByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetCitiesByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// İlçe kodu ve il  kodu alanına göre İlçe detay bilgisini döner
		/// </summary>
		[HttpGet("GetDistrictByCode")]
		public IActionResult GetDistrictByCode([FromQuery] string districtCode,string cityCode)
		{
			// cityCode has no [FromQuery], but [ApiController] binds simple types from the query
			// string by default. Both codes therefore come from the query.
			var result = commonService.GetDistrictByCode(districtCode,cityCode);
			return Ok(result);
		}

		/// <summary>
		/// İlçeleri Listeler
		/// </summary>
		[HttpGet("GetDistricts")]
		public IActionResult GetDistricts([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetDistricts(model);
			return Ok(result);
		}

		/// <summary>
		/// İlçeleri için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetDistrictsByLastUpdate")]
		public IActionResult GetDistrictsByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetDistrictsByLastUpdate(model);

			return Ok(result);
		}
		
		/// <summary>
		/// Vergi dairesi kodu alanına göre Vergi Dairesi detay bilgisini döner
		/// </summary>
		[HttpGet("GetTaxOfficeByCode")]
		public IActionResult GetTaxOfficeByCode([FromQuery] string code)
		{
			var result = commonService.GetTaxOfficeByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Vergi Dairelerini Listeler
		/// </summary>
		[HttpGet("GetTaxOffices")]
		public IActionResult GetTaxOffices([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetTaxOffices(model);

			return Ok(result);
		}

		/// <summary>
		/// Vergi dairelerini için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetTaxOfficesByLastUpdate")]
		public IActionResult GetTaxOfficesByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetTaxOfficesByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Personel Kartı Kodu ile Personel Kartı detay bilgisini döner
		/// </summary>
		[HttpGet("GetCurrentEmployeeByCode")]
		public IActionResult GetCurrentEmployeeByCode([FromQuery] string code)
		{
			var result = commonService.GetCurrentEmployeeByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Personel Kartını Listeler
		/// </summary>
		[HttpGet("GetCurrentEmployees")]
		public IActionResult GetCurrentEmployees([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetCurrentEmployees(model);

			return Ok(result);
		}

		/// <summary>
		/// Personel Kartını için son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetCurrentEmployeesByLastUpdate")]
		public IActionResult GetCurrentEmployeesByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetCurrentEmployeesByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// Proje Kodu ile Proje detay bilgisini döner
		/// </summary>
		[HttpGet("GetProjectByCode")]
		public IActionResult GetProjectByCode([FromQuery] string code)
		{
			var result = commonService.GetProjectByCode(code);
			return Ok(result);
		}

		/// <summary>
		/// Projeleri listeler
		/// </summary>
		[HttpGet("GetProjects")]
		public IActionResult GetProjects([FromQuery] PageRequestModel model)
		{
			var result = commonService.GetProjects(model);

			return Ok(result);
		}

		/// <summary>
		/// Projelerin son güncellenme tarihine göre Listeler
		/// </summary>
		[HttpGet("GetProjectsByLastUpdate")]
		public IActionResult GetProjectsByLastUpdate([FromQuery] PageLastUpdateRequestModel model)
		{
			var result = commonService.GetProjectsByLastUpdate(model);

			return Ok(result);
		}

		/// <summary>
		/// İlgili stokdaki ortalama alış fiyatını buluyor.
		/// </summary>
		[HttpGet("GetPurchaseConditionPrice")]
		public IActionResult GetPurchaseConditionPrice([FromQuery] PurchaseConditionPriceRequestModel purchase)        
		{
            // Only StockCode from the bound query model is passed to the service.
            var result = commonService.GetPurchaseConditionPrice(purchase.StockCode);
            return Ok(result);
        }
	}
}
