using System;
using System.Globalization;

public static class TypeExtensions
{
    /// <summary>
    /// The number the text holds, or null when it holds none
    /// </summary>
    public static decimal? ToDecimal(this string value, IFormatProvider provider) =>
        decimal.TryParse(value, NumberStyles.Number, provider, out var result) ? result : null;
}
