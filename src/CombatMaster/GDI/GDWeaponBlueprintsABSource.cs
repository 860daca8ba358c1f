/*
 * A Unity scriptable asset, creatable from the editor's asset menu, that stores one serialized
 * weapons info section and acts as a dynamic source.
 */
using System.Collections.Generic;
using Telnovik.AssetBundles;
using UnityEngine;

namespace CombatMaster.GDI {

	[System.Serializable]
	[CreateAssetMenu(fileName = "GDWeaponBlueprintsABSource",menuName = "CombatMaster/GDI/GDWeaponBlueprintsABSource")]
    public class GDWeaponBlueprintsABSource : GdiScriptable, IDynamicSource {
        [SerializeField] private WeaponsGdInfoSection _weaponsGdInfoSection;

        public List<Object> CollectAssets() =>
                null;

        /// <summary>
        /// Gives each new instance its own section object, so the field is set before Unity fills
        /// it from saved data.
        /// </summary>
        public GDWeaponBlueprintsABSource() => _weaponsGdInfoSection = new WeaponsGdInfoSection();
    }
}
