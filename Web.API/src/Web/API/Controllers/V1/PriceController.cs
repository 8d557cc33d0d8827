/*
 * Publishes price data through IPriceService over version-1 GET endpoints covering sale price
 * lists, sale price list definitions, discount definitions and the last entry cost. Most kinds of
 * data come in three shapes: a single item selected by a key or request model, a paged list driven
 * by PageRequest, and a paged list that also takes a lastUpdate time. Each action returns the
 * service result inside a 200 OK without changing it.
 */
using Asp.Versioning;
using Business.Abstract;
using DataAccess.Dtos.Stock;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Models.Common;
using Models.Models.Price;
using Models.Models.Stock;
using Newtonsoft.Json;
using QUASATEC.Core.Controller;
using QUASATEC.Core.Paging;

namespace Web.API.Controllers.V1
{
    [ApiController]
    [Route("v{version:apiVersion}/[controller]")]
    [ApiVersion("1")]
    public class PriceController : BaseController
    {
        private readonly IPriceService _priceService;

        public PriceController(IPriceService priceService)
        {
            _priceService = priceService;
        }

        [HttpGet("GetSalePriceList")]
        public IActionResult GetSalePriceList([FromQuery] SalePriceRequestModel request)
        {
            SalePriceListModel response = _priceService.GetSalePriceList(request);
            return Ok(response);
        }

        [HttpGet("GetSalePriceLists")]
        public IActionResult GetSalePriceLists([FromQuery] PageRequest pageRequest)
        {
            EnumerableModel<SalePriceListModel> response = _priceService.GetSalePriceLists(pageRequest);
            return Ok(response);
        }

        [HttpGet("GetSalePriceListsByLastUpdate")]
        public IActionResult GetSalePriceListsByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate,[FromQuery] int? DepotNo)
        {
            // DepotNo is nullable, so leaving it out of the query string passes null to the
            // service rather than zero; this is the only ByLastUpdate action here with a depot
            // filter.
            EnumerableModel<SalePriceListModel> response = _priceService.GetSalePriceListsByLastUpdate(pageRequest, lastUpdate, DepotNo);
            return Ok(response);
        }

        [HttpGet("GetSalePriceByStockCode")]
        public IActionResult GetSalePriceByStockCode([FromQuery] SalePriceStockRequestModel model)
        {
            SalePriceStockModel response = _priceService.GetSalePriceByStockCode(model);
            return Ok(response);
        }

        [HttpGet("GetSalePriceListDefinitionByListNo")]
        public IActionResult GetSalePriceListDefinitionByListNo([FromQuery] int listNo)
        {
            // listNo is a plain int. When it is absent, the binder leaves it at 0. An unparsable
            // value fails model validation, which [ApiController] turns into a 400 before this
            // code runs.
            SalePriceListDefinitionModel response = _priceService.GetSalePriceListDefinitionByListNo(listNo);
            return Ok(response);
        }


        [HttpGet("GetSalePriceListDefinitions")]
        public IActionResult GetSalePriceListDefinitions([FromQuery] PageRequest pageRequest)
        {
            EnumerableModel<SalePriceListDefinitionModel> response = _priceService.GetSalePriceListDefinitions(pageRequest);
            return Ok(response);
        }

        [HttpGet("GetSalePriceListDefinitionsByLastUpdate")]
        public IActionResult GetSalePriceListDefinitionsByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate)
        {
            // Like the other ByLastUpdate actions, this forwards the PageRequest and the bound
            // lastUpdate value unchanged.
            EnumerableModel<SalePriceListDefinitionModel> response = _priceService.GetSalePriceListDefinitionsByLastUpdate(pageRequest, lastUpdate);
            return Ok(response);
        }

        [HttpGet("GetLastEntryCost")]
        public IActionResult GetLastEntryCost([FromQuery] LastEntryCostRequestModel request)
        {
            // The cost comes back as a bare double, so the response body is a plain JSON number
            // with no wrapper object.
            double response = _priceService.GetLastEntryCost(request);
            return Ok(response);
        }

        [HttpGet("GetDiscountDefinitionByListNo")]
        public IActionResult GetDiscountDefinitionByListNo([FromQuery] DiscountDefinitionRequestModel request)
        {
            // Although the route says ByListNo, the action takes a whole
            // DiscountDefinitionRequestModel from the query string and calls GetDiscountDefinition
            // with it.
            DiscountDefinitionModel response = _priceService.GetDiscountDefinition(request);
            return Ok(response);
        }

        [HttpGet("GetDiscountDefinitions")]
        public IActionResult GetDiscountDefinitions([FromQuery] PageRequest pageRequest)
        {
            EnumerableModel<DiscountDefinitionModel> response = _priceService.GetDiscountDefinitions(pageRequest);
            return Ok(response);
        }

        [HttpGet("GetDiscountDefinitionsByLastUpdate")]
        public IActionResult GetDiscountDefinitionsByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate)
        {
            EnumerableModel<DiscountDefinitionModel> response = _priceService.GetDiscountDefinitionsByLastUpdate(pageRequest, lastUpdate);
            return Ok(response);
        }

    }
}
