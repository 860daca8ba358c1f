/*
 * Empty interface that shares its name with UnityEngine.ILogger. A file importing both namespaces
 * must qualify it.
 */
namespace Telnovik.Utils
{
    public interface ILogger
    {
    }
}
