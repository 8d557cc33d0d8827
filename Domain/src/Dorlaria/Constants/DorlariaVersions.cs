/*
 * Byte-backed version tags whose numeric values equal the version numbers 15, 16 and 17.
 */
namespace Domain.Dorlaria.Constants;

public enum DorlariaVersions : byte
{
    V15 = 15,
    V16 = 16,
    V17 = 17
}
