namespace CombatMaster.GDI
{
    /// <summary>
    /// An asset kept once it is loaded.
    /// </summary>
    public class CachedAsset<T> where T : UnityEngine.Object
    {
    }
}
