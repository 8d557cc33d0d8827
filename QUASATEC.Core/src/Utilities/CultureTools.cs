/*
 * Holds one shared Turkish (tr-TR) culture instance for culture-sensitive formatting and
 * comparisons.
 */
using System.Globalization;

namespace QUASATEC.Core.Utilities;

public class CultureTools
{
    public static readonly CultureInfo TrCulture = new("tr-TR");
}
