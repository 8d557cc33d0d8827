/*
 * Collection receipts and payment receipts share one header model, AddCollPayReceiptHeaderModel,
 * and both return a DocumentResponseModel.
 */
using Models.Models.Document;
using Models.Models.Payment;
using QUASATEC.Core.Interfaces;

namespace Business.Abstract;

public interface IPaymentService : IBusinessService
{
    DocumentResponseModel AddCollectionReceipt(AddCollPayReceiptHeaderModel header);
    DocumentResponseModel AddPaymentReceipt(AddCollPayReceiptHeaderModel header);
}
