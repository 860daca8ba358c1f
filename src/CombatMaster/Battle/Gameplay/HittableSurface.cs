/*
 * Tags a game object as a hittable surface and holds its hit settings: material type, decal
 * suppression, an offset range, a damage sound player and behaviour flags, plus static raycast
 * result buffers.
 */
using Telnovik.Audio;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.Battle.Gameplay;

public class HittableSurface : MonoBehaviour
{
    /// <summary>
    /// Material categories a surface can be tagged with.
    /// </summary>
    public enum SurfaceType
    {
        Asphalt,
        Brick,
        Concrete,
        Ground,
        Metal,
        Rock,
        ThinMetal,
        Tile,
        Wood,
        Skin,
        Glass
    }

    [SerializeField]
    private bool _withoutDecal;

    /// <summary>
    /// FormerlySerializedAs keeps values saved under the old name "offsetMin" when existing scenes
    /// and prefabs load.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("offsetMin")]
    private float _offsetMin;

    [FormerlySerializedAs("offsetMax")]
    [SerializeField]
    private float _offsetMax;

    public ActionBasedContinuousSoundPlayer OnTakeDamage;

    public SurfaceType Type;

    public bool ShotThrough;

    public bool Transparent;

    public bool IsSilence;

    public bool ForceStuckKnife;

    private static readonly List<RaycastHit> _hits = new List<RaycastHit>();

    private static readonly List<RaycastHit> _raycastAllHits = new List<RaycastHit>();

    /// <summary>
    /// Holds at most 10 hits, and because it is static, every instance shares it along with the two
    /// lists above.
    /// </summary>
    private static readonly RaycastHit[] _hitsArray = new RaycastHit[10];
}
