namespace Domain.Dorlaria.Constants;
/// <summary>
/// Byte values by position: VadeyeGore is 0, SatisUzerinden is 1.
/// </summary>
public enum OdemeSekli : byte
{
    /// <summary>
    /// Vadeye Göre
    /// </summary>
    VadeyeGore,

    /// <summary>
    /// Satış Üzerinden
    /// </summary>
    SatisUzerinden
}
