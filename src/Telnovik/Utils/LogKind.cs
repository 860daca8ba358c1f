/*
 * Sorts log entries into four severities, from plain info to exceptions.
 */
namespace Telnovik.Utils
{
    public enum LogKind
    {
        Info,
        Warning,
        Error,
        Exception
    }
}
