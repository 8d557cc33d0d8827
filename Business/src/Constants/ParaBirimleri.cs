namespace Business;

/// <summary>
/// Currency numbers of the ERP's exchange rate table (Lira 0, Dolar 1, Euro 20).
/// </summary>
public enum ParaBirimleri : byte
{
    TL = 0,
    USD = 1,
    EUR = 20
}
