namespace Business;

/// <summary>
/// Switches read from the "AppOptions" settings section. Nothing binds this class by itself: the
/// start fills it once from configuration, before the first request is served.
/// </summary>
public static class AppOptions
{
    /// <summary>
    /// When true, a document or counting line whose stock code is unknown creates a "TANIMSIZ ÜRÜN"
    /// stock card with a barcode instead of failing.
    /// </summary>
    public static bool CreateUndefinedStock { get; set; }

    /// <summary>
    /// When true, inter-depot shipments are first written to the Aldara virtual tables and reach
    /// the ERP only after the receiving side confirms them.
    /// </summary>
    public static bool DepolarArasiSevkiyatKontrol { get; set; }
}
