using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable, CreateAssetMenu(fileName = "GdInfoSection", menuName = "CombatMaster/GDI/Sections/GdInfoSection")]
    public class GdInfoSection : GdiScriptable
    {
        [SerializeField] protected TypeInfo[] _types;
        protected Dictionary<uint, TypeInfo> _infos;
        public GdInfoSection() { }
    }
}
