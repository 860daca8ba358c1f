/*
 * Lists measurement units as byte-backed enum values, from counts and percentages through times,
 * lengths, speeds and rates; the trailing comments spell out compound units.
 */
namespace Telnovik.Utils
{
    public enum UnitKind : byte
    {
        amount,
        hp,
        K,
        KByte,
        Percent,
        PercentX100,
        degrees,
        Hz,
        sec,
        milisec,
        hour,
        minutes,
        days,
        mm,
        cm,
        m,
        mPers, // m/s
        mPerss,
        tensmPers, // 10 m/s
        percentsPerS, // % / c
        mmPer10m, // mm / 10m
        degPerSec, // grad / c
        degPerM, // grad / m
        hpPerSec, // hp / c
        semver,
        X, // x3
        /// <summary>
        /// The members from here on name general value kinds rather than specific units.
        /// </summary>
        Boolean,
        Number,
        Percents,
        Hp,
        Scalar,
        Speed,
        RatePerSecond,
        ActionsPerSecond,
    }
}
