/*
 * Binds a counting header from the request body, passes it to the injected counting service, and
 * returns that service's result.
 */
using Asp.Versioning;
using Business.Abstract;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Models.Models.Counting;
using QUASATEC.Core.Controller;

namespace Web.API.Controllers.V1
{
	///<summary>
	///Sayım işlemleri için kullanılır.
	///</summary>
	[ApiController]
	[Route("v{version:apiVersion}/[controller]")]
	[ApiVersion("1")]
	public class CountingController(ICountingService countingService) : BaseController
	{
		/// <summary>
		/// Yeni sayım sonuç tanımı eklenir.
		/// </summary>
		[HttpPost("AddCountResult")]
		public IActionResult AddCountResult([FromBody] CountingHeaderAddModel model)
		{

			var result = countingService.AddCountResult(model);

			// Ok wraps the result unconditionally, so the response is 200 whenever the service
			// returns without throwing.
			return Ok(result);
		}

	}
}
