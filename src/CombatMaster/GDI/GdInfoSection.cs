/*
 * Holds a serialized array of type infos for one entity category, builds an id-keyed lookup on
 * Initialize, then runs overridable fill hooks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable, CreateAssetMenu(fileName = "GdInfoSection", menuName = "CombatMaster/GDI/Sections/GdInfoSection")]
    public class GdInfoSection : GdiScriptable
    {
        [SerializeField] protected EntityType.Category _kind;
        [SerializeField] protected TypeInfo[] _types;
        protected Dictionary<uint, TypeInfo> _infos;
        public GdInfoSection() { }

        public EntityType.Category Kind => _kind;
        public IEnumerable<TypeInfo> Infos => _types ?? Enumerable.Empty<TypeInfo>();

        public virtual void Initialize(GDInfoRuntime runtime)
        {
            // A null array gives an empty lookup, and two infos sharing an Id make ToDictionary
            // throw.
            _infos = Infos.ToDictionary(info => info.Id);
            FillInfo(runtime);
        }

        /// <summary>
        /// By default this only calls CreateInfoFromRuntime, which does nothing here.
        /// </summary>
        public virtual void FillInfo(GDInfoRuntime runtime) => CreateInfoFromRuntime(runtime);

        public virtual void CreateInfoFromRuntime(GDInfoRuntime runtime) { }

        /// <summary>
        /// Builds a new list on each call.
        /// </summary>
        protected List<T> InfosOf<T>() where T : TypeInfo => Infos.OfType<T>().ToList();
    }
}
