/*
 * Declares the contract for document types and document entry, including a variant for POS. It
 * also covers the inter-depot shipping receipt flow: receipts can be listed by outgoing or
 * incoming depot, sent, and then confirmed. Each write call returns a DocumentResponseModel.
 */
using Models.Common;
using Models.Models.Document;
using QUASATEC.Core.Interfaces;
using QUASATEC.Core.Paging;

namespace Business.Abstract;

public interface IDocumentService : IBusinessService
{
    DocumentTypeModel GetDocumentType(int id);
    EnumerableModel<DocumentTypeModel> GetDocumentTypes(PageRequest pageRequest);
    EnumerableModel<DocumentTypeModel> GetDocumentTypesByLastUpdate(PageRequest pageRequest, DateTime lastUpdate);
    string AddDocumentType(AddDocumentTypeModel model);
    string UpdateDocumentType(UpdateDocumentTypeModel model);

    DocumentResponseModel AddDocument(AddDocumentHeaderModel header);
    DocumentResponseModel AddDocumentForPos(AddDocumentForPosModel model);

    /// <summary>
    /// Confirmation addresses a single receipt by its Guid and records the user name given by the
    /// caller.
    /// </summary>
    DocumentResponseModel ConfirmationInterDepotShippingReceipt(Guid id, string userName);

    /// <summary>
    /// This call and the next take the same request model. They differ only in whether receipts are
    /// matched by the outgoing or the incoming depot.
    /// </summary>
    EnumerableModel<InterDepotShippingReceiptsModel> GetInterDepotShippingReceiptsByOutDepotNo(InterDepotShippingReceiptsRequestModel model);
    EnumerableModel<InterDepotShippingReceiptsModel> GetInterDepotShippingReceiptsByInDepotNo(InterDepotShippingReceiptsRequestModel model);
    IEnumerable<InterDepotShippingReceiptsHeaderModel> GetInterDepotShippingReceiptVirtualTables(InterDepotShippingReceiptsRequestModel model);
    /// <summary>
    /// Sending takes a list of Guids, so several receipts can be submitted in one call.
    /// </summary>
    DocumentResponseModel SenderInterDepotShippingReceipt(List<Guid> id);
}
