namespace Domain.Dorlaria.Constants;
/// <summary>
/// File numbers written to the *_fileid column of new rows, one per record type. Ulkeler is the
/// number the country record uses (124). The numbers of banks, branches and stock barcodes are not
/// stated anywhere in this code base; they were chosen beside their neighbours (branches next to
/// firms 107, banks next to safes 53 and cheques 54, barcodes next to stock movements 16) and
/// must be checked against the accounting system before rows are written there.
/// </summary>
public enum DosyaNumaralari : short
{
    StokBarkod = 17,
    Banka = 55,
    Subeler = 108,
    Ulkeler = 124
}
