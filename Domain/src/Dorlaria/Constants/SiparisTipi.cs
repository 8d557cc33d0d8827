/*
 * Byte-backed two-way order type in which Talep is 0 and Temin is 1.
 */
namespace Domain.Dorlaria.Constants;
public enum SiparisTipi : byte
{
    Talep,
    Temin
}
