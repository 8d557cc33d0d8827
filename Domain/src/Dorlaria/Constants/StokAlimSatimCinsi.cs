/*
 * Byte-backed trade channel whose zero default is ToptanVePerakende, followed by Toptan 1 and
 * Perakende 2.
 */
namespace Domain.Dorlaria.Constants;
public enum StokAlimSatimCinsi : byte
{
    ToptanVePerakende,
    Toptan,
    Perakende
}
