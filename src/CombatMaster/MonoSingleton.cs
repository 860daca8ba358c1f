/*
 * Lazy singleton for a MonoBehaviour type. It returns the cached instance, otherwise finds one in
 * the scene, otherwise creates a GameObject carrying the component.
 */
using UnityEngine;

namespace CombatMaster
{
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T _singleton;

        public static T Singleton => _singleton != null ? _singleton : _singleton = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
    }
}
