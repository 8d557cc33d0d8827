using QUASATEC.Core.Constants;

namespace QUASATEC.Core.Extensions;

public static class ComparisonExtensions
{
    /// <summary>
    /// True when the text equals one of the values under the given comparer.
    /// </summary>
    public static bool IsIn(this string text, StringComparer comparer, params string[] values)
    {
        return values.Any(x => comparer.Equals(text, x));
    }

    /// <summary>
    /// Whether the value lies between first and second, the bounds counted as the type says.
    /// </summary>
    public static bool Between<T>(this T value, T first, T second, NumberBetweenType type) where T : IComparable<T>
    {
        return type switch
        {
            NumberBetweenType.EqualToFirstAndSecondResult => value.CompareTo(first) >= 0 && value.CompareTo(second) <= 0,
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, "Tanımsız aralık tipi.")
        };
    }
}
