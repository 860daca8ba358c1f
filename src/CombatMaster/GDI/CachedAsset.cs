/*
 * Generic class for any UnityEngine.Object type; it declares no members.
 */
namespace CombatMaster.GDI
{
    public class CachedAsset<T> where T : UnityEngine.Object
    {
    }
}
