// Stand-in for UnityEngine.Assertions (Unity's engine, not rebuilt): a failed assertion is logged as an error, as
// Unity does by default.
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsNotNull(object value, string message = null) => Debug.Assert(value != null, message ?? "Assertion failed: value was Null");
        public static void IsTrue(bool condition, string message = null) => Debug.Assert(condition, message ?? "Assertion failed: value was False");
    }
}
