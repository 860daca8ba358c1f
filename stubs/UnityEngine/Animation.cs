// Stand-in for UnityEngine's Animator (Unity's animation system, not rebuilt): it keeps the parameters it is given
// and plays nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> _parameters = new();

        public void SetBool(string name, bool value) => _parameters[name] = value;
    }
}
