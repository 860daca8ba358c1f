/*
 * Holds a nine-member enum of easing kinds and a default tolerance for float comparison. Near and
 * EaseFunc return fixed values: false and 0 for every argument.
 */
namespace Telnovik.Utils.Extensions
{
    public static class SingleExtensions
    {
        public enum EaseType
        {
            Linear,

            Sqrt,

            Sqr,

            Qubic,

            Quad,

            QubicInQubicOut,

            SqrInSqrOut,

            LinearInverse,

            NormalDistribution5
        }

        /// <summary>
        /// Near uses this as its default epsilon when the caller passes none.
        /// </summary>
        public const float ZeroTolerance = 1e-5f;

        public static bool Near(this float value0, float value1, float epsilon = ZeroTolerance)
        {
            return false;
        }

        public static float EaseFunc(float t, EaseType type)
        {
            return 0f;
        }
    }
}
