/*
 * Routes order queries and order closing to IOrderService. Each action binds one request object or
 * identifier from the query string and returns the service result unchanged inside a 200 OK.
 */
using Asp.Versioning;
using Business.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Models.Common;
using Models.Models;
using Models.Models.Order;
using Newtonsoft.Json;
using QUASATEC.Core.Controller;
using QUASATEC.Core.Paging;

namespace Web.API.Controllers.V1
{
    [ApiController]
    [Route("v{version:apiVersion}/[controller]")]
    [ApiVersion("1")]
    public class OrderController : BaseController
    {
        private readonly IOrderService _orderService;

        public OrderController(IOrderService orderService)
        {
            _orderService = orderService;
        }

        [HttpGet("GetOrderHeadersByCurrentCode")]
        public IActionResult GetOrderHeadersByCurrentCode([FromQuery] OrderGroupRequestModel model)
        {
            EnumerableModel<OrderGroupModel> response = _orderService.GetOrderHeadersByCurrentCode(model);
            return Ok(response);
        }

        [HttpGet("GetOrdersByStockCodeAndCurrentCode")]
        public IActionResult GetOrdersByStockCodeAndCurrentCode([FromQuery] OrderDetailRequestModel model)
        {
            EnumerableModel<OrderDetailModel> response = _orderService.GetOrdersByStockCodeAndCurrentCode(model);
            return Ok(response);
        }

        [HttpGet("GetOrdersByDocumentInfo")]
        public IActionResult GetOrdersByDocumentInfo([FromQuery] OrderDocumentInfoRequestModel model)
        {
            // Like GetOrdersByStockCodeAndCurrentCode, this returns a page of OrderDetailModel;
            // the two actions differ only in the request model that selects the orders.
            EnumerableModel<OrderDetailModel> response = _orderService.GetOrdersByDocumentInfo(model);
            return Ok(response);
        }

        [HttpPost("CloseOrder")]
        public IActionResult CloseOrder([FromQuery] Guid dorlariaId)
        {
            // The order is identified only by the dorlariaId Guid taken from the query string, not
            // from a body, and the service's string result is returned as the response body.
            string response = _orderService.CloseOrder(dorlariaId);
            return Ok(response);
        }
    }
}
