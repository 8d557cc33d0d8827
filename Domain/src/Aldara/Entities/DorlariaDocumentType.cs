/*
 * Describes one document type: its DorlariaDocumentTypes Id, names, Serial and TableType, the
 * header and detail type, kind and document-type bytes, and boolean flags such as UnitPriceActive
 * and TaxActive.
 */
using Domain.Aldara.Constants;
using Domain.Dorlaria.Constants;
using QUASATEC.Core.Interfaces;

namespace Domain.Aldara.Entities;

public class DorlariaDocumentType : IEntity
{
    public DorlariaDocumentTypes Id { get; set; }
    public string Name { get; set; }
    public string ShortName { get; set; }
    public string Serial { get; set; }
    public TabloTipi TableType { get; set; }

    /// <summary>
    /// All six header and detail bytes default to 255 rather than 0, so a row built without them
    /// can be told apart from one explicitly set to 0.
    /// </summary>
    public byte HeaderDocumentType { get; set; } = 255;
    public byte HeaderType { get; set; } = 255;
    public byte HeaderKind { get; set; } = 255;
    /// <summary>
    /// TradeType defaults to ToptanYurtIciTicaret, while
    /// InterDepotShippingReceiptVirtualTable.sth_disticaret_turu defaults to
    /// PerakendeYurtIciTicaret.
    /// </summary>
    public CariCinsi OpenClose { get; set; } = CariCinsi.AcikHesap;
    public TicaretTuru TradeType { get; set; } = TicaretTuru.ToptanYurtIciTicaret;
    /// <summary>
    /// IsReturn and every flag below start false, so each one is off until a row sets it.
    /// </summary>
    public bool IsReturn { get; set; } = false;
    public byte DetailDocumentType { get; set; } = 255;
    public byte DetailType { get; set; } = 255;
    public byte DetailKind { get; set; } = 255;
    public bool IsCurrentAccountActive { get; set; } = false;
    public bool IsCurrentAccountRequired { get; set; } = false;
    public bool UnitPriceActive { get; set; } = false;
    public bool QuantityActive { get; set; } = false;
    public bool DetailAmountActive { get; set; } = false;
    public bool DetailDiscountActive { get; set; } = false;
    public bool TotalDiscountActive { get; set; } = false;
    public bool TaxActive { get; set; } = false;
    public bool AmountActive { get; set; } = false;
    public bool PaymentPlanActive { get; set; } = false;
    public bool InputDepotActive { get; set; } = false;
    public bool OutputDepotActive { get; set; } = false;
    public bool ExpenseAccountActive { get; set; } = false;
    public bool UnitPriceIncludeTax { get; set; } = false;
    public bool ShippingDateActive { get; set; } = false;
    public bool IsWorkOrderActive { get; set; } = false;

    public DateTime CreateDate { get; set; }
    public DateTime LastUpdate { get; set; }
}//mikronun evrak tipi tablosu
