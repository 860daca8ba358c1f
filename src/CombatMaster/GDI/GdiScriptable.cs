/*
 * Abstract, serializable ScriptableObject base that holds a single private object field.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
	[global::System.Serializable]
	public abstract class GdiScriptable : ScriptableObject
	{
        private object _;
	}
}
