/*
 * Byte-backed tax-kind selector in which OIVYok, the zero default, means no tax.
 */
namespace Domain.Dorlaria.Constants;
public enum OIVTuru : byte
{
    OIVYok,
    OIV,
    Kanun5035GoreOIV
}
