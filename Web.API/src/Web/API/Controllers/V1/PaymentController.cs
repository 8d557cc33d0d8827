using Asp.Versioning;
using Business.Abstract;
using Microsoft.AspNetCore.Mvc;
using Models.Models.Payment;
using QUASATEC.Core.Controller;

namespace Web.API.Controllers.V1;

[ApiController]
[Route("v{version:apiVersion}/[controller]")]
[ApiVersion("1")]
public class PaymentController : BaseController
{
    private readonly IPaymentService _paymentService;

    public PaymentController(IPaymentService paymentService)
    {
        _paymentService = paymentService;
    }

    [HttpPost("AddCollectionReceipt")] public IActionResult AddCollectionReceipt([FromBody] AddCollPayReceiptHeaderModel header) => Ok(_paymentService.AddCollectionReceipt(header)); // Tahsilat makbuzu kaydeder.....
    [HttpPost("AddPaymentReceipt")] public IActionResult AddPaymentReceipt([FromBody] AddCollPayReceiptHeaderModel header) => Ok(_paymentService.AddPaymentReceipt(header)); // Tediye makbuzu kaydeder.....
}
