// Stand-in for UnityEngine's Animator (Unity's animation system, not rebuilt): it keeps the parameters it is given
// and plays nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> _parameters = new();

        public void SetBool(string name, bool value) => _parameters[name] = value;
        private readonly Dictionary<int, string> _names = new();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimatorControllerParameter[] parameters => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(_parameters, p => new AnimatorControllerParameter { name = p.Key, type = p.Value is int ? AnimatorControllerParameterType.Int : AnimatorControllerParameterType.Bool }));
        public static int StringToHash(string name) { var hash = 17; foreach (var c in name) hash = hash * 31 + c; return hash; }
        /// <summary>
        /// An id whose name was never passed to SetInteger is ignored here, whereas Animator sets
        /// the bool parameter with that hash.
        /// </summary>
        public void SetBool(int id, bool value) { if (_names.TryGetValue(id, out var name)) _parameters[name] = value; }
        public bool GetBool(string name) => _parameters.TryGetValue(name, out var value) && value is true;
        public void SetInteger(string name, int value) { _names[StringToHash(name)] = name; _parameters[name] = value; }
        public int GetInteger(string name) => _parameters.TryGetValue(name, out var value) && value is int number ? number : 0;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { }
    }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
        public int nameHash => Animator.StringToHash(name);
    }
}
