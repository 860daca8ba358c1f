using UnityEngine;

namespace CombatMaster
{
    /// <summary>
    /// A component the scene holds once: the one found, else one made on its own object
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T _singleton;

        public static T Singleton => _singleton != null ? _singleton : _singleton = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
    }
}
