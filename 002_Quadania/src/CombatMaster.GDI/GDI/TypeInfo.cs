using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    public abstract class TypeInfo : GdiScriptable
    {
        
        [Header("Item Info:")]
        [ReadOnly]
        [SerializeField]
        protected EntityType _id;

        public EntityType Type => _id;
        public virtual void NewType(GDInfoRuntime runtime) { }
        protected virtual void InitializeTexts() { }
    }
}
