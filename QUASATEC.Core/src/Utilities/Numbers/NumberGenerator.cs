/*
 * Builds the next code in a sequence as an upper-case letter prefix followed by the count plus
 * one, zero-padded to a minimum number of digits. An optional limit caps the total length. For
 * example, count 41, prefix " ab ", 5 digits and limit 8 give "AB00042".
 */
using System.Text.RegularExpressions;

namespace QUASATEC.Core.Utilities.Numbers;

#nullable disable
public static partial class NumberGenerator
{
    public static string NumberIncrementAndToString(int count, string prefix = "", int numberDigit = 0, int lengthLimit = 0)
    {
        // A null prefix throws NullReferenceException here. ToUpper uses the current culture, so
        // under tr-TR an "i" becomes "İ".
        prefix = prefix.Trim().ToUpper();
        if (count < 0) throw new Exception("Sayı değeri 0 veya daha büyük olmalıdır.");
        if (lengthLimit < 0) throw new Exception("Uzunluk sınırı 0 dan büyük olmalıdır. Varsayılan değer: 0 (Sınırsız)");
        // The prefix must leave at least one character for the number.
        if (lengthLimit > 0 && lengthLimit <= prefix.Length) throw new Exception("Ön ek karakter sayısı, uzunluk sınırından küçük olmalıdır.");
        if (lengthLimit > 0 && lengthLimit < numberDigit) throw new Exception("Numara karakter uzunluğu, uzunluk sınırıyla aynı veya küçük olmalıdır.");
        if (lengthLimit > 0 && lengthLimit < (prefix.Length + numberDigit)) throw new Exception("Ön ek ve numara karakter uzunluğu toplamı, uzunluk sınırıyla aynı veya küçük olmalıdır.");
        // The pattern allows an empty prefix and Turkish letters; digits, spaces and symbols are
        // rejected.
        if (!RegexPrefix().IsMatch(prefix)) throw new Exception("Ön ek boşluk veya özel karakter içermemelidir."); 
        count +=1;
        // With 0 digits there is no padding: count 9 becomes "10".
        var number = count.ToString($"D{numberDigit}");
        var returnString = prefix + number;
        // Padding is only a minimum, so large counts can still exceed the limit. For example,
        // count 99999 with 3 digits, prefix "AB" and limit 6 gives "AB100000", which is 8
        // characters long and throws.
        if (lengthLimit > 0 && lengthLimit < returnString.Length)
            throw new Exception("Oluşturulan numara karakter sınırını geçmektedir.");
        return returnString;
    }

    [GeneratedRegex(@"^[a-zA-ZğüşöçıİÇÖŞÜĞ]*$")]
    private static partial Regex RegexPrefix();
}
