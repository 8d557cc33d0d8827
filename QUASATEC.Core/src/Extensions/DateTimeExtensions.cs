using System.Globalization;

namespace QUASATEC.Core.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// The date as a yyyyMMdd number, for example 2024-03-05 gives 20240305. The time is dropped.
    /// </summary>
    public static int ToIntFormat(this DateTime date)
    {
        return int.Parse(date.ToString("yyyyMMdd", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
    }
}
