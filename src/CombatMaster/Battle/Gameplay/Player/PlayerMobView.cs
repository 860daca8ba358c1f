/*
 * Holds the inspector-assigned bones, pivots and components of a player model, and turns its
 * renderers on or off to suit the camera view. Initialize is the entry point. It gathers every
 * Renderer and SkinnedMeshRenderer under the object, inactive ones included, applies the requested
 * view layer, and initializes the ragdoll when one is assigned. ApplyViewLayer later walks the
 * renderer list gathered there, so view switching depends on Initialize having run first. The
 * _isHands flag marks the object as a first-person hands model or a full body, and each renderer's
 * visibility comes from comparing that flag with the view layer.
 */
using System.Collections.Generic;
using CombatMaster.GDI;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.Battle.Gameplay.Player
{
    public class PlayerMobView : MonoBehaviour
    {
        /// <summary>
        /// Marks this model as the first-person hands rig. ApplyViewLayer shows a hands model's
        /// renderers only in the FirstPerson layer. A model with this false shows its renderers in
        /// every other layer instead.
        /// </summary>
        [SerializeField]
        private bool _isHands;

        [SerializeField]
        private Animator _animator;

        [SerializeField]
        private Transform _tagCamera;

        [SerializeField]
        private Transform _headTransform;

        [SerializeField]
        private Transform _neckTransform;

        [SerializeField]
        private Transform _gasMaskPoint;

        [SerializeField]
        private Transform _chestTransform;

        [SerializeField]
        private Transform _spineTransform;

        [SerializeField]
        private Transform _lKneeTransform;

        [SerializeField]
        private Transform _rKneeTransform;

        [SerializeField]
        private Transform _weaponPivotR;

        [SerializeField]
        private Transform _weaponPivotL;

        [SerializeField]
        private Transform _weaponPivotF;

        [SerializeField]
        private Transform _wristbandPivot;

        [SerializeField]
        private Renderer _bodyRenderer;

        [SerializeField]
        private PlayerRagdoll _playerRagdoll;

        [SerializeField]
        private ZipLineAttachView _zipLineAttachView;

        [SerializeField]
        private TrailController _trailController;

        [SerializeField]
        private Texture[] _flappingClothMasks;

        /// <summary>
        /// FormerlySerializedAs makes values saved under the name _pistolTransform in scenes and
        /// prefabs still load into this field.
        /// </summary>
        [FormerlySerializedAs("_pistolTransform")]
        [SerializeField]
        private Transform _pistolHolsterTransform;

        /// <summary>
        /// CollectRenderers fills this and ApplyViewLayer reads it. It stays null until Initialize
        /// runs, so a view change made before then throws a NullReferenceException when the loop
        /// starts.
        /// </summary>
        private List<Renderer> _renderers;

        /// <summary>
        /// Filled together with _renderers. Its entries also appear in _renderers, because
        /// SkinnedMeshRenderer derives from Renderer.
        /// </summary>
        private List<SkinnedMeshRenderer> _skinnedMeshRenderers;

        public List<Transform> TransformsForShoot;

        private List<LOD> _lods;

        public Transform GetSpineTransform()
        {
            return null;
        }

        public Transform GetNeckTransform()
        {
            return null;
        }

        public Transform RKneeTransform
        {
            get
            {
                return _rKneeTransform;
            }
        }

        public List<Renderer> GetRenderers()
        {
            return null;
        }

        public Transform WeaponPivotL
        {
            get
            {
                return _weaponPivotL;
            }
        }

        public List<SkinnedMeshRenderer> SkinnedMeshRenderers
        {
            get
            {
                return _skinnedMeshRenderers;
            }
            private set
            {
            }
        }

        public Transform NeckTransform
        {
            get
            {
                return _neckTransform;
            }
        }

        public Bounds GetMainQueryBounds()
        {
            return default(Bounds);
        }

        public Transform SpineTransform
        {
            get
            {
                return _spineTransform;
            }
        }

        public Bounds MainQueryBounds
        {
            get
            {
                return default(Bounds);
            }
        }

        public Transform FindNeckTransform()
        {
            return null;
        }

        public Animator Animator
        {
            get
            {
                return _animator;
            }
        }

        public TrailController GetTrailController()
        {
            return null;
        }

        public ZipLineAttachView GetZipLineAttachView()
        {
            return null;
        }

        private void CollectRenderers()
        {
            // Passing true includes renderers on inactive children, so parts that are hidden at
            // initialization are still switched by later view changes. Components on this object
            // itself are included too. Each call builds new lists and replaces the ones gathered
            // before.
            _renderers = new List<Renderer>(GetComponentsInChildren<Renderer>(true));
            _skinnedMeshRenderers = new List<SkinnedMeshRenderer>(GetComponentsInChildren<SkinnedMeshRenderer>(true));
        }

        private void OnDestroy()
        {
        }

        private void ClearRenderers()
        {
        }

        public List<SkinnedMeshRenderer> GetSkinnedMeshRenderers()
        {
            return null;
        }

        public Transform LKneeTransform
        {
            get
            {
                return _lKneeTransform;
            }
        }

        public PlayerStatSheet GetCurrentStatSheet()
        {
            // Searches upward from this object for the nearest PlayerRoot. The null-conditional
            // gives null when there is none, and then no stat sheet is built. A null Info also
            // returns null. A new PlayerStatSheet is created on every call rather than cached.
            var info = GetComponentInParent<PlayerRoot>()?.Info;
            return info != null ? new PlayerStatSheet(info) : null;
        }

        public Animator GetAnimator()
        {
            return null;
        }

        private void CacheLods()
        {
        }

        public Transform GetPivotByWeapon(WeaponInfo weaponInfo)
        {
            return null;
        }

        public Bounds CalculateBounds()
        {
            return default(Bounds);
        }

        public List<Renderer> GetAllRenderers()
        {
            return null;
        }

        public List<Renderer> Renderers
        {
            get
            {
                return _renderers;
            }
            private set
            {
            }
        }

        public Transform GetTagCamera()
        {
            return null;
        }

        public void SetViewLayer(PlayerViewLayer viewLayer = PlayerViewLayer.None, bool force = false)
        {
            // A None layer is ignored unless force is set. For example, SetViewLayer() does
            // nothing, but SetViewLayer(PlayerViewLayer.None, true) reaches ApplyViewLayer. That
            // method treats None as not first person, so it hides a hands model and shows a body
            // model.
            if (viewLayer != PlayerViewLayer.None || force)
                ApplyViewLayer(viewLayer, force);
        }

        public Transform WeaponPivotF
        {
            get
            {
                return _weaponPivotF;
            }
        }

        public Transform ChestTransform
        {
            get
            {
                return _chestTransform;
            }
        }

        public Transform GetWristbandPivot()
        {
            return null;
        }

        public Transform GetWeaponPivotF()
        {
            return null;
        }

        public TrailController TrailController
        {
            get
            {
                return _trailController;
            }
        }

        public Texture[] GetFlappingClothMasks()
        {
            return null;
        }

        public Transform GetHeadTransform()
        {
            return null;
        }

        public Transform GasMaskPoint
        {
            get
            {
                return _gasMaskPoint;
            }
        }

        public Transform WristbandPivot
        {
            get
            {
                return _wristbandPivot;
            }
        }

        public Texture[] FlappingClothMasks
        {
            get
            {
                return _flappingClothMasks;
            }
        }

        public Transform GetAimPivotByWeapon(WeaponInfo weaponInfo)
        {
            return null;
        }

        public ZipLineAttachView ZipLineAttachView
        {
            get
            {
                return _zipLineAttachView;
            }
        }

        public PlayerRagdoll PlayerRagdoll
        {
            get
            {
                return _playerRagdoll;
            }
        }

        public TrailController FindTrailController()
        {
            return null;
        }

        public Transform GetWeaponPivotL()
        {
            return null;
        }

        public Transform GetRKneeTransform()
        {
            return null;
        }

        public Transform WeaponPivotR
        {
            get
            {
                return _weaponPivotR;
            }
        }

        public Transform GetHolsterPivotByWeapon(WeaponInfo weaponInfo)
        {
            return null;
        }

        public Transform GetIdlePivotByWeapon(WeaponInfo weaponInfo)
        {
            return null;
        }

        public Transform FindSpineTransform()
        {
            return null;
        }

        public Transform GetLoopPivotByWeapon(WeaponInfo weaponInfo)
        {
            return null;
        }

        public Transform HeadTransform
        {
            get
            {
                return _headTransform;
            }
        }

        public void ApplyViewLayer(PlayerViewLayer viewLayer = PlayerViewLayer.None, bool force = false)
        {
            foreach (var renderer in _renderers)
                renderer.enabled = (viewLayer == PlayerViewLayer.FirstPerson) == _isHands;
        }

        public Bounds GetBodyBounds()
        {
            return default(Bounds);
        }

        public Transform FindWeaponPivotL()
        {
            return null;
        }

        public Transform GetGasMaskPoint()
        {
            return null;
        }

        public void Initialize(PlayerViewLayer viewLayer = PlayerViewLayer.None, bool force = false)
        {
            // Renderers must be collected before the view layer is set, because ApplyViewLayer
            // iterates the list that CollectRenderers creates.
            CollectRenderers();
            SetViewLayer(viewLayer, force);
            // The ragdoll reference is optional in the inspector. Unity's overloaded null
            // comparison also skips a ragdoll whose object has been destroyed.
            if (_playerRagdoll != null)
                _playerRagdoll.Initialize();
        }

        private void SetupLods()
        {
        }

        public Transform GetChestTransform()
        {
            return null;
        }

        public Transform TagCamera
        {
            get
            {
                return _tagCamera;
            }
        }

        public Transform GetWeaponPivotR()
        {
            return null;
        }

        public Transform ResolveSpineTransform()
        {
            return null;
        }

        /// <summary>
        /// Exposes the flag that ApplyViewLayer compares against, so callers can tell the hands rig
        /// from the full-body model.
        /// </summary>
        public bool IsHands
        {
            get
            {
                return _isHands;
            }
        }

        private void SetRenderers(List<Renderer> renderers)
        {
        }
    }
}
