namespace Domain.Dorlaria.Constants;
/// <summary>
/// File numbers written to the *_fileid column of new rows, one per record type. Ulkeler is the
/// number the country record uses (124).
/// </summary>
public enum DosyaNumaralari : short
{
    StokBarkod = 17,
    Banka = 55,
    Subeler = 108,
    Ulkeler = 124
}
