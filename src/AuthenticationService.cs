public partial class AuthenticationService
{
    /// <summary>
    /// Members are numbered implicitly from zero, so reordering changes their numeric values.
    /// </summary>
    public enum LoginProvider
    {
        /// <summary>
        /// Default is zero, so an uninitialized LoginProvider equals Default.
        /// </summary>
        Default,
        Facebook,
        Apple,
        Google
    }
}
