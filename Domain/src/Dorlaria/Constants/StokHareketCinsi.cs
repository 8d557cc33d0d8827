namespace Domain.Dorlaria.Constants;
/// <summary>
/// Kind of a stock movement (sth_cins), stored as a byte. Document types seed the number as
/// DetailKind and it is parsed from that number, so unnamed values are valid too: 0 wholesale,
/// 1 retail, 4 waste, 5 consumption, 6 inter-depot transfer, 7 production, 8 outsourcing,
/// 11 turnover.
/// </summary>
public enum StokHareketCinsi : byte
{
    /// <summary>
    /// Perakende: retail movement.
    /// </summary>
    Perakende = 1,

    /// <summary>
    /// Depolar arası transfer: the kind of inter-depot transfer and shipping movements.
    /// </summary>
    AtikBirimFiyatliTransfer = 6
}
