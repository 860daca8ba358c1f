namespace Telnovik.Utils.Logger
{
    /// <summary>
    /// Order and values match UnityEngine.LogType, so casting between them keeps meaning.
    /// </summary>
    public enum LogType
    {
        Error,

        /// <summary>
        ///     Assert failures.
        /// </summary>
        Assert,

        /// <summary>
        ///     Warnings.
        /// </summary>
        Warning,

        /// <summary>
        ///     Plain log messages.
        /// </summary>
        Log,

        /// <summary>
        ///     Exceptions.
        /// </summary>
        Exception
    }
}
