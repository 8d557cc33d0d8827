namespace Domain.Dorlaria.Constants;
/// <summary>
/// Document type of a stock movement (sth_evraktip), stored as a byte. Document types seed the
/// number as DetailDocumentType and it is parsed from that number, so unnamed values are valid
/// too: 0 outgoing warehouse slips, 1 outgoing dispatch, 2 inter-depot transfer, 3 purchase
/// invoice, 4 sales invoice, 12 incoming warehouse slips, 13 incoming dispatch, 15 inter-depot
/// sale, 17 inter-depot shipping.
/// </summary>
public enum StokHareketEvrakTipi : byte
{
    /// <summary>
    /// Giriş (alış) faturası: the stock enters with a purchase invoice.
    /// </summary>
    GirisFaturasi = 3,

    /// <summary>
    /// Depolar arası nakliye fişi: the goods leave the output depot and wait in the shipping depot
    /// until the receipt is confirmed.
    /// </summary>
    HareketFor = 17
}
