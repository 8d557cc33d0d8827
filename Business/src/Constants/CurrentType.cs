namespace Business;

/// <summary>
/// Account kind passed as the first argument of fn_CarininIsminiBul. The numbering follows
/// HesapHizmetCinsleri, where 0 is a current account (cari hesap).
/// </summary>
public enum CurrentType : byte
{
    Vendor = 0
}
