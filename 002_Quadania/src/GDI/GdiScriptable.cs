using UnityEngine;

namespace CombatMaster.GDI
{
	[global::System.Serializable]
	public abstract class GdiScriptable : ScriptableObject
	{
        private object _;
        public string name => null;
        public static implicit operator bool(GdiScriptable scriptable)
        {
            return false;
        }
        public override string ToString() { return null; }
        public override int GetHashCode() { return 0; }
        public override bool Equals(object other) { return false; }
        public static bool operator ==(GdiScriptable left, GdiScriptable right)
        {
            return false;
        }
        public static bool operator !=(GdiScriptable left, GdiScriptable right)
        {
            return false;
        }
	}
}
