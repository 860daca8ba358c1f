using System;
using System.Globalization;

/// <summary>
/// Parses a string as a decimal under the given provider, giving null on any failure, null input
/// included.
/// </summary>
public static class TypeExtensions
{
    public static decimal? ToDecimal(this string value, IFormatProvider provider) =>
        decimal.TryParse(value, NumberStyles.Number, provider, out var result) ? result : null;
}
