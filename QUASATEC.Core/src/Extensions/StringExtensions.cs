/*
 * Turkish-oriented string helpers: blank checks and trimming, Turkish-to-ASCII letters, unit
 * abbreviations, fixed-width receipt padding, byte-array fills, a keyword-based SQL text check,
 * and numbers spelled as Turkish words. Spelling splits numbers into three-digit groups named from
 * the static tables; ConvertToText first runs TextPrepare to fill the cached _denominators, which
 * ConvertFractionalToWords then reads.
 */
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace QUASATEC.Core.Extensions;

public static class StringExtensions
{
    private static readonly string[] _ones =
    [
        "SIFIR", "BİR", "İKİ", "ÜÇ", "DÖRT", "BEŞ", "ALTI", "YEDİ", "SEKİZ", "DOKUZ"
    ];

    private static readonly string[] _teens =
    [
        "ON", "ON BİR", "ON İKİ", "ON ÜÇ", "ON DÖRT", "ON BEŞ", "ON ALTI", "ON YEDİ", "ON SEKİZ", "ON DOKUZ"
    ];

    /// <summary>
    /// Entries 0 and 1 stay empty because values under 20 come from _ones and _teens; this table is
    /// read only for a two-digit rest of 20 or more.
    /// </summary>
    private static readonly string[] _tens =
    [
        string.Empty, string.Empty, "YİRMİ", "OTUZ", "KIRK", "ELLİ", "ALTMIŞ", "YETMİŞ", "SEKSEN", "DOKSAN"
    ];

    /// <summary>
    /// Index i names the i-th three-digit group: 0 for units (no word), 1 for thousands, 2 for
    /// millions; TextPrepare derives decimal denominators from entries 1 onward.
    /// </summary>
    private static readonly string[] _thousandsGroups =
    [
        string.Empty,
        "BİN", "MİLYON", "MİLYAR", "TRİLYON",
        "KATRİLYON", "KENTİLYON", "SEKSTİLYON",
        "SEPTİLYON", "OKTİLYON", "NONİLYON",
        "DESİLYON", "UNDESİLYON", "DODESİLYON",
        "TREDESİLYON", "KATORDESİLYON", "KENDESİLYON",
        "SEKSDESİLYON", "SEPTENDESİLYON", "OKTODESİLYON",
        "NOVEMDESİLYON", "VİGİNTİLYON"
    ];

    /// <summary>
    /// Null until TextPrepare first runs, then 65 names, the one for d decimal places at index d -
    /// 1.
    /// </summary>
    private static string[] _denominators;

    public static string ReplaceTurkishToLatin(this string text)
    {
        return text
            .Replace("Ç", "C")
            .Replace("ç", "c")
            .Replace("Ğ", "G")
            .Replace("ğ", "g")
            .Replace("İ", "I")
            .Replace("ı", "i")
            .Replace("Ö", "O")
            .Replace("ö", "o")
            .Replace("Ş", "S")
            .Replace("ş", "s")
            .Replace("Ü", "U")
            .Replace("ü", "u");
    }

    public static string IfEmptyThrow(this string text, Exception exception = null)
    {
        // Null, empty or whitespace text throws the given exception, or an ArgumentNullException
        // when none is given; otherwise the trimmed text comes back.
        if (string.IsNullOrWhiteSpace(text)) throw exception ?? new ArgumentNullException(text, "Geçersiz Veri");
        return text.Trim();
    }

    /// <summary>
    /// Removes each given string in turn, then trims; blank or null text is returned as it came,
    /// and with no strings this is a plain trim.
    /// </summary>
    public static string Trim(this string text, params string[] strings)
    {
        if (text.IsEmpty()) return text;

        if (strings.Length == 0) return text.Trim();

        foreach (string item in strings)
        {
            text = text.Replace(item, string.Empty);
        }

        text = text.Trim();
        return text;
    }

    public static string EmptyOrTrim(this string text, params string[] strings)
    {
        if (text.IsEmpty()) return string.Empty;

        if (strings.Length == 0) return text.Trim();

        foreach (string item in strings)
        {
            text = text.Replace(item, string.Empty);
        }

        text = text.Trim();
        return text;
    }

    public static string EmptyOrTrim(this string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return string.Empty;
        return text.Trim();
    }

    public static bool IsEmpty(this string text)
    {
        return string.IsNullOrWhiteSpace(text);
    }

    public static bool IsNotEmpty(this string text)
    {
        return !string.IsNullOrWhiteSpace(text);
    }

    public static string UnitShort(this string unit)
    {
        // ToUpper follows the current culture: under Turkish culture "kilogram" becomes
        // "KİLOGRAM", elsewhere "KILOGRAM", so both map to KG; unknown units return as passed.
        return unit.ToUpper() switch
        {
            "KİLOGRAM" => "KG",
            "KILOGRAM" => "KG",
            "GRAM" => "GR",
            "ADET" => "AD",
            "PAKET" => "PK",
            "METRE" => "MT",
            "SANTİMETRE" => "CM",
            "SANTIMETRE" => "CM",
            "MİLİMETRE" => "MM",
            "MILIMETRE" => "MM",
            "LİTRE" => "LT",
            "LITRE" => "LT",
            _ => unit
        };
    }

    public static string ReverseString(this string text)
    {
        char[] charArray = text.ToCharArray();
        Array.Reverse(charArray);
        return new string(charArray);
    }

    public static string FirstLetterUpper(this string text, CultureInfo culture)
    {
        // Lower-casing first lets ToTitleCase also change all-caps words, which it otherwise
        // leaves unchanged.
        string[] words = text.ToLower().Split(' ');
        for (int i = 0; i < words.Length; i++)
        {
            words[i] = culture.TextInfo.ToTitleCase(words[i]);
        }

        return string.Join(" ", words);
    }

    /// <summary>
    /// Takes up to length characters from start and pads to exactly length. Example: ("12,50", 0,
    /// 8, false) gives "   12,50". A start past the end gives only spaces.
    /// </summary>
    public static string SettingTextLength(this string text, int start, int length, bool rightSpace = true)
    {
        string part = string.Empty;
        // Example: ("ABCDEF", 4, 3) has no full window, so the tail "EF" is taken and padded to
        // "EF ".
        if (text.Length >= start + length)
            part = text.Substring(start, length);
        else if (text.Length > start) part = text.Substring(start, text.Length - start);

        if (!rightSpace) return part.PadLeft(length);
        return part.PadRight(length);
    }

    /// <summary>
    /// Cuts to at most length characters. Shorter text is returned as is.
    /// </summary>
    public static string FixTextLength(this string text, int length)
    {
        if (text.Length <= length) return text;

        return Left(text, length);

        static string Left(string text, int length)
        {
            return text.Substring(0, length);
        }
    }

    public static string AddSpaceForInvoiceReceipt(this string text, int distance)
    {
        // Centers text: "AB" with 7 is left-padded to 4 characters, then right-padded to "  AB
        // "; text longer than distance comes back unchanged.
        return text.PadLeft(text.Length + (distance - text.Length) / 2, ' ').PadRight(distance, ' ');
    }

    public static void ConvertAscToBcdArray(this string text, ref byte[] array)
    {
        // Copies text.Length bytes of the Encoding.Default encoding into the start of the caller's
        // array, which must already be at least that long.
        Array.Copy(System.Text.Encoding.Default.GetBytes(text), 0, array, 0, text.Length);
    }

    public static void ConvertStringToHexArray(this string s, ref byte[] outByteArr)
    {
        // Each hex digit pair becomes one byte, e.g. "0AFF" gives 0x0A and 0xFF; an odd last digit
        // is ignored.
        byte[] bytes = new byte[s.Length / 2];

        for (int i = 0; i < bytes.Length; i++)
        {
            string byteValue = s.Substring(i * 2, 2);
            bytes[i] = Convert.ToByte(byteValue, 16);
        }

        Array.Copy(bytes, 0, outByteArr, 0, bytes.Length);
    }

    /// <summary>
    /// Returns false for blank text, a listed keyword as a whole word, comment markers, quotes or
    /// an equals sign; "order by name" passes, as "or" inside "order" has no word boundary, but "a
    /// or b" fails.
    /// </summary>
    public static bool IsSafeSqlString(this string text)
    {
        string[] sqlKeywords =
        [
            "char", "nchar", "varchar", "nvarchar",
            "select", "insert", "update", "delete", "drop", "alter", "create", "exec", "execute",
            "declare", "cast", "cursor", "fetch", "begin", "end",
            "sys", "sysobjects", "syscolumns", "table",
            "union", "unionall", "or", "and"
        ];

        if (string.IsNullOrWhiteSpace(text))
            return false;

        string clearedText = text.Trim().ToLowerInvariant();

        foreach (string keyword in sqlKeywords)
        {
            if (Regex.IsMatch(clearedText, $@"\b{keyword}\b", RegexOptions.IgnoreCase))
                return false;
        }

        string[] forbiddenPatterns =
            ["--", @"\/\*", @"\*\/", @"\'", @"\""", @"\="];

        foreach (string pattern in forbiddenPatterns)
        {
            if (Regex.IsMatch(clearedText, pattern, RegexOptions.IgnoreCase))
                return false;
        }

        return true;
    }

    public static string ConvertAmountToText<T>(
        this decimal number, 
        string integerText = "TÜRK LİRASI", 
        string fractionalText = "KURUŞ")
        where T : struct, IComparable
    {
        // Zero returns only "SIFIR", without currency words. The 0.00 format rounds to two
        // decimals, so 12.50 gives "ON İKİ TÜRK LİRASI VE ELLİ KURUŞ".
        if (number == 0) return "SIFIR";
        string[] parts = number.ToString("0.00").Split([',', '.']);
        long integerPart = long.Parse(parts[0]);
        byte fractionalPart = byte.Parse(parts[1]);
        // For -0.50 the integer part "-0" parses as 0 and loses its sign, so EKSİ is added here;
        // other negatives get it from ConvertIntegerToWords.
        string text = (number < 0 && integerPart == 0 ? "EKSİ " : string.Empty) + integerPart.ConvertIntegerToWords<long>() + " " + integerText;
        if (fractionalPart > 0) text += " VE " + fractionalPart.ConvertIntegerToWords<byte>() + " " + fractionalText;
        return text.Trim();
    }

    public static string ConvertToText<T>(this T number, string zeroText = "SIFIR") where T : struct, IComparable
    {
        // Hassasiyeti en üst seviyede tutarak string olarak al
        string roundTripString = Convert.ToDecimal(number).ToString("F63", CultureInfo.InvariantCulture).TrimEnd('0');

        // After trimming zeros, 3.25 gives "3.25" and 5 gives "5." with an empty second part,
        // which counts as no fraction.
        string[] parts = roundTripString.Split(['.', ',']);
        long integerPart = long.Parse(parts[0]);
        long fractionalPart = parts.Length > 1 && parts[1].Length > 0 ? long.Parse(parts[1]) : 0;

        TextPrepare();

        string text = integerPart.ConvertIntegerToWords<long>(zeroText);
        // The fraction's digit count, not its value, picks the denominator: 0.05 gives "YÜZDE
        // BEŞ", and 3.25 gives "ÜÇ TAM YÜZDE YİRMİ BEŞ".
        string fractionText = ConvertFractionalToWords(fractionalPart, parts.Length > 1 ? parts[1].Length : 0);

        if (fractionText.IsEmpty()) return text;
        
        if (text == zeroText) return fractionText;
        return (text + " TAM " + fractionText).Trim();
    }

    private static void TextPrepare()
    {
        if (_denominators != null) return;
        
        // ONDA and YÜZDE cover one and two places; each group name then adds three, e.g. BİNDE, ON
        // BİNDE, YÜZ BİNDE for three to five places.
        List<string> denominators = [ "ONDA", "YÜZDE" ];
        
        for (int i = 1; i < _thousandsGroups.Length; i++)
        {
            string text = _thousandsGroups[i];
            // The second-to-last letter is taken as the last vowel; E, İ, Ö, Ü take DE and others
            // DA, giving BİNDE but MİLYONDA.
            int vowelIndex = text.Length - 2;
            string lastVowel = text[vowelIndex..(vowelIndex + 1)];
            string suffix = lastVowel.IsIn(StringComparer.OrdinalIgnoreCase, "E", "İ", "Ö", "Ü") ? "DE" : "DA";
            denominators.Add(text + suffix);
            denominators.Add("ON " + text + suffix);
            denominators.Add("YÜZ " + text + suffix);
        }

        _denominators = [.. denominators];
    }

    private static string ConvertIntegerToWords<T>(this T number, string zeroText = "SIFIR") where T : struct, IComparable
    {
        long integer = Convert.ToInt64(number);
        if (integer == 0) return zeroText;

        if (integer < 0) return "EKSİ " + Math.Abs(integer).ConvertIntegerToWords<long>();

        string result = string.Empty;
        // Each pass takes the lowest three digits and prepends their words with the group name,
        // skipping zero groups: 2000 gives "İKİ BİN".
        for (int i = 0; integer > 0; integer /= 1000, i++)
        {
            int num = (int)(integer % 1000);
            if (num == 0) continue;

            string s = num.ConvertThreeDigits<int>();
            // One thousand is said without BİR, so 1001 gives "BİN BİR"; other groups keep their
            // count, as in "BİR MİLYON".
            result = (num == 1 && i == 1 ? string.Empty : s + " ") + _thousandsGroups[i] + " " + result;
        }

        return result.Trim();
    }

    private static string ConvertThreeDigits<T>(this T number) where T : struct, IComparable
    {
        long input = Convert.ToInt64(number);
        long hundreds = input / 100;
        long rest = input % 100;
        // Hundreds drop BİR too: 100 gives "YÜZ" and 215 gives "İKİ YÜZ ON BEŞ".
        string text = hundreds switch
        {
            > 1 => _ones[hundreds] + " YÜZ",
            1 => "YÜZ",
            _ => string.Empty
        };

        if (rest > 0)
        {
            text = rest switch
            {
                < 10 => text + " " + _ones[rest],
                < 20 => text + " " + _teens[rest - 10],
                _ => text + " " + _tens[rest / 10] + (rest % 10 > 0 ? " " + _ones[rest % 10] : string.Empty)
            };
        }

        return text.Trim();
    }

    private static string ConvertFractionalToWords(long number, int decimalPlaces)
    {
        if (number == 0) return string.Empty;

        // More places than the 65 prepared names yield an empty string, and ConvertToText then
        // returns the integer words alone.
        if (decimalPlaces > _denominators.Length) return string.Empty;

        return _denominators[decimalPlaces - 1] + " " + number.ConvertIntegerToWords<long>();
    }

    public static string Format(this string text, params object[] args)
    {
        return string.Format(text, args);
    }
}
