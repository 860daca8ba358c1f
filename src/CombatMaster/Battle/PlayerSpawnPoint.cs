/*
 * Extends SpawnPoint with a team number, a serialized bounding box exposed read-only, and three
 * selection flags.
 */
namespace CombatMaster.Battle
{
    using UnityEngine;
    using UnityEngine.Serialization;

    public class PlayerSpawnPoint : SpawnPoint
    {
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name Team when existing data
        /// loads.
        /// </summary>
        [FormerlySerializedAs("Team")]
        public int TeamId;
        [SerializeField]
        private Bounds _bounds;
        public bool FirstSpawnPriority;
        public bool SkyDescentPoint;
        public bool IsOnlyForRealPlayer;
        public Bounds Bounds => this._bounds;
    }
}
