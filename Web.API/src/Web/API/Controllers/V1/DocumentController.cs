/*
 * Exposes version-1 HTTP endpoints for document types, documents and inter-depot shipping
 * receipts. Each action forwards its bound input to IDocumentService and wraps the returned value
 * in a 200 OK response. The controller keeps no state beyond its injected references, so requests
 * neither depend on each other nor on call order. With the route template and version attribute,
 * an action such as GetDocumentType is reached at v1/Document/GetDocumentType. No action catches
 * exceptions, so a failing service call propagates to the ASP.NET Core pipeline.
 */
using Asp.Versioning;
using Business.Abstract;
using DataAccess.Aldara.Abstract;
using DataAccess.Dorlaria.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Models.Common;
using Models.Models;
using Models.Models.Document;
using Newtonsoft.Json;
using QUASATEC.Core.Controller;
using QUASATEC.Core.Paging;

namespace Web.API.Controllers.V1
{
    [ApiController]
    [Route("v{version:apiVersion}/[controller]")]
    [ApiVersion("1")]
    public class DocumentController : BaseController
    {
        private readonly IInterDepotShippingReceiptVirtualTableDal _interDepot;

        private readonly IDocumentService _documentService;
        public DocumentController(IDocumentService documentService, IInterDepotShippingReceiptVirtualTableDal interDepotShipping)
        {
            _documentService = documentService;
            _interDepot = interDepotShipping;
        }

        [HttpGet("GetDocumentType")]
        public IActionResult GetDocumentType([FromQuery] int id)
        {
            DocumentTypeModel response = _documentService.GetDocumentType(id);
            return Ok(response);
        }

        [HttpGet("GetDocumentTypes")]
        public IActionResult GetDocumentTypes([FromQuery] PageRequest pageRequest)
        {
            EnumerableModel<DocumentTypeModel> response = _documentService.GetDocumentTypes(pageRequest);
            return Ok(response);
        }

        [HttpGet("GetDocumentTypesByLastUpdate")]
        public IActionResult GetDocumentTypesByLastUpdate([FromQuery] PageRequest pageRequest, [FromQuery] DateTime lastUpdate)
        {
            // lastUpdate is bound from the query string as a DateTime and handed to the service,
            // together with the paging request, without any adjustment.
            EnumerableModel<DocumentTypeModel> response = _documentService.GetDocumentTypesByLastUpdate(pageRequest, lastUpdate);
            return Ok(response);
        }

        [HttpPost("AddDocumentType")]
        public IActionResult AddDocumentType([FromBody] AddDocumentTypeModel model)
        {
            // The service's string result becomes the response body as it is; this action does not
            // inspect it to choose a status code.
            string response = _documentService.AddDocumentType(model);
            return Ok(response);
        }

        [HttpPost("UpdateDocumentType")]
        public IActionResult UpdateDocumentType([FromBody] UpdateDocumentTypeModel model)
        {
            string response = _documentService.UpdateDocumentType(model);
            return Ok(response);
        }

        [HttpPost("AddDocument")]
        public IActionResult AddDocument([FromBody] AddDocumentHeaderModel model)
        {
            // Date, ShippingDate and CustomDocumentDate are cut down to midnight of their own day
            // before the service sees them, so a value sent with a time of 14:35:20 arrives as
            // 00:00:00 on the same day. The rebuilt values have DateTimeKind.Unspecified, so the
            // incoming Kind is not carried over.
            model.Date = new DateTime(model.Date.Year, model.Date.Month, model.Date.Day, 0, 0, 0);
            model.ShippingDate = new DateTime(model.ShippingDate.Year, model.ShippingDate.Month, model.ShippingDate.Day, 0, 0, 0);
            model.CustomDocumentDate = new DateTime(model.CustomDocumentDate.Year, model.CustomDocumentDate.Month, model.CustomDocumentDate.Day, 0, 0, 0);
            DocumentResponseModel response = _documentService.AddDocument(model);
            return Ok(response);
        }

        [HttpGet("ConfirmationInterDepotShippingReceipt")]
        public IActionResult ConfirmationInterDepotShippingReceipt([FromQuery] Guid id,[FromQuery] string userName)
        {
            // The receipt is identified by its Guid, and the caller's userName is forwarded with
            // it; both values come from the query string of this GET request.
            DocumentResponseModel response = _documentService.ConfirmationInterDepotShippingReceipt(id,userName);
            return Ok(response);
        }

        [HttpGet("GetInterDepotShippingReceiptsByOutDepotNo")]
        public IActionResult GetInterDepotShippingReceiptsByOutDepotNo([FromQuery] InterDepotShippingReceiptsRequestModel model)
        {
            EnumerableModel<InterDepotShippingReceiptsModel> response = _documentService.GetInterDepotShippingReceiptsByOutDepotNo(model);
            return Ok(response);
        }

        [HttpGet("GetInterDepotShippingReceiptsByInDepotNo")]
        public IActionResult GetInterDepotShippingReceiptsByInDepotNo([FromQuery] InterDepotShippingReceiptsRequestModel model)
        {
            // Takes the same request model as the ByOutDepotNo action and differs from it only in
            // which service method it calls.
            EnumerableModel<InterDepotShippingReceiptsModel> response = _documentService.GetInterDepotShippingReceiptsByInDepotNo(model);
            return Ok(response);
        }

        /// <summary>
        /// The route segment is singular (GetInterDepotShippingReceiptVirtualTable) while the
        /// method name is plural; clients must use the route text.
        /// </summary>
        [HttpGet("GetInterDepotShippingReceiptVirtualTable")]
        public IActionResult GetInterDepotShippingReceiptVirtualTables([FromQuery] InterDepotShippingReceiptsRequestModel model)
        {
            IEnumerable<InterDepotShippingReceiptsHeaderModel> response = _documentService.GetInterDepotShippingReceiptVirtualTables(model);
            return Ok(response);
        }

        [HttpPost("SenderInterDepotShippingReceipt")]
        public IActionResult SenderInterDepotShippingReceipt([FromQuery] List<Guid> id)
        {
            // id is bound as a list from the query string, so several receipts are sent as
            // repeated parameters such as ?id=...&id=..., and the whole list goes to the service
            // in one call.
            DocumentResponseModel response = _documentService.SenderInterDepotShippingReceipt(id);
            return Ok(response);
        }
    }
}
