/*
 * Guards for document types, documents, depots and detail counts: each returns silently when its
 * rule holds and throws a BusinessException with a Turkish user message otherwise. The static
 * checks work only on values the caller has already loaded. The instance checks open a short-lived
 * context from the matching factory, query it through the injected data-access objects, and
 * dispose it when the method returns. Callers run these guards before acting, so a thrown
 * exception stops the operation.
 */
using Domain.Aldara.Constants;
using Domain.Aldara.Entities;
using Domain.Dorlaria.Entities.V16;
using Microsoft.EntityFrameworkCore;
using Models.Models.Document;
using QUASATEC.Core.Interfaces;
using DataAccess.Aldara.EF;
using DataAccess.Dorlaria.EF;
using QUASATEC.Core.Exceptions.CustomExceptions;
using DataAccess.Aldara.Abstract;
using DataAccess.Dorlaria.Abstract;

namespace Business.Rules;

public class DocumentRules(IDorlariaDocumentTypeDal documentTypeDal, IDepotDal depotDal, IDbContextFactory<AldaraDbContext> appFactory, IDbContextFactory<DorlariaDbContext> factory) : IBusinessRule
{ 
    /// <summary>
    /// This overload and the one below apply the same null check and message, one to the mapped
    /// model and one to the entity.
    /// </summary>
    internal static void DocumentTypeShouldExists(DocumentTypeModel documentType)
    {
        if (documentType == null)
            throw new BusinessException("Evrak tipi bulunamadı.");
    }

    internal static void DocumentTypeShouldExists(DorlariaDocumentType documentType)
    {
        if (documentType == null)
            throw new BusinessException("Evrak tipi bulunamadı.");
    }
    
    /// <summary>
    /// Document types are read from the Aldara context, while depots are read from the Dorlaria
    /// context, so the two factories are not interchangeable.
    /// </summary>
    internal void DocumentTypeShouldExistsById(DorlariaDocumentTypes id)
    {
        using var context = appFactory.CreateDbContext();
        var exists = documentTypeDal.IsExists(x => x.Id == id, query: context.DorlariaDocumentTypes);
        if (exists == false)
            throw new BusinessException("Evrak tipi bulunamadı.");
    }

    /// <summary>
    /// Create calls pass only id, so any existing row with that id throws. Update calls pass the
    /// edited type, and a match passes only when it is that same row. Example: if id 7 exists and
    /// type.Id is 5, it throws; if type.Id is 7, it passes.
    /// </summary>
    internal void DocumentTypeIdShouldBeUnique(DorlariaDocumentTypes id, DorlariaDocumentType type = null!)
    {
        using var context = appFactory.CreateDbContext();
        var existing = documentTypeDal.Get(x => x.Id == id, query: context.DorlariaDocumentTypes);
        if (existing != null && type == null)
            throw new BusinessException("Döküman tip no zaten mevcut.");

        if (existing != null && type != null && existing.Id != type.Id)
            throw new BusinessException("Döküman tip no zaten mevcut.");
    }
    
    /// <summary>
    /// A value of 255 in any of the three header fields is rejected. The checks run in order, so
    /// only the first failing field is reported.
    /// </summary>
    internal static void TypesShouldBeValidForHeader(DorlariaDocumentType documentType)
    {
        if (documentType.HeaderDocumentType == 255)
            throw new BusinessException("Geçersiz başlık evrak tipi");        
        if (documentType.HeaderType == 255)
            throw new BusinessException("Geçersiz başlık hareket tipi");        
        if (documentType.HeaderKind == 255)
            throw new BusinessException("Geçersiz başlık cinsi");        
    }
    
    /// <summary>
    /// Applies the same 255 rejection and first-failure order to the three detail fields.
    /// </summary>
    internal static void TypesShouldBeValidForDetail(DorlariaDocumentType documentType)
    {

        if (documentType.DetailDocumentType == 255)
            throw new BusinessException("Geçersiz detay evrak tipi");        
        if (documentType.DetailType == 255)
            throw new BusinessException("Geçersiz detay hareket tipi");        
        if (documentType.DetailKind == 255)
            throw new BusinessException("Geçersiz detay cinsi");        
    }
    
    internal static void DocumentShouldExists(StockTransaction_V16? stockTransaction)
    {
        if (stockTransaction == null)
            throw new BusinessException("Evrak bulunamadı.");
    }

    internal static void SourceAndDestinationDepotShouldBeDifferent(AddDocumentHeaderModel model)
    {
        // Only the two depot numbers are compared, so InDepotNo 3 with OutDepotNo 3 throws.
        if (model.InDepotNo == model.OutDepotNo)
            throw new BusinessException("Kaynak ve hedef depo aynı olamaz.");
    }

    internal void DepotTypeShouldBeShippingDepot(int shippingDepotNo)
    {
        // Depots are read from the Dorlaria context, unlike the document-type lookups above.
        using var context = factory.CreateDbContext();
        var depot = depotDal.Get(x => x.dep_no == shippingDepotNo, query: context.Depots);
        // A missing depot and a depot whose dep_tipi is not NakliyeDepo fail with the same
        // message.
        if (depot == null || depot.dep_tipi != Domain.Dorlaria.Constants.DepoTipi.NakliyeDepo)
          throw new BusinessException("Nakliye depo tipi mikrodan nakliye deposu olarak ayarlanmalıdır.");
    }
    
    /// <summary>
    /// Example: 4 details in the request against 5 stored rows throws, and 5 against 5 passes.
    /// </summary>
    internal static void DetailCountsShouldBeEqual(int requestDetailCount, int dbDetailCount)
    {
        if(requestDetailCount != dbDetailCount)
            throw new BusinessException("İstek ve kayıt sayısı eşit olmalıdır.");
    }
}
