using System.Collections.Generic;
using CombatMaster.GDI;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.Battle.Gameplay.Player
{
    public class PlayerMobView : MonoBehaviour
    {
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

        [FormerlySerializedAs("_pistolTransform")]
        [SerializeField]
        private Transform _pistolHolsterTransform;

        private List<Renderer> _renderers;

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
                return null;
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
                return null;
            }
        }

        public List<SkinnedMeshRenderer> SkinnedMeshRenderers
        {
            get
            {
                return null;
            }
            private set
            {
            }
        }

        public Transform NeckTransform
        {
            get
            {
                return null;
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
                return null;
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
                return null;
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
                return null;
            }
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
                return null;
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
        }

        public Transform WeaponPivotF
        {
            get
            {
                return null;
            }
        }

        public Transform ChestTransform
        {
            get
            {
                return null;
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
                return null;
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
                return null;
            }
        }

        public Transform WristbandPivot
        {
            get
            {
                return null;
            }
        }

        public Texture[] FlappingClothMasks
        {
            get
            {
                return null;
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
                return null;
            }
        }

        public PlayerRagdoll PlayerRagdoll
        {
            get
            {
                return null;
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
                return null;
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
                return null;
            }
        }

        public void ApplyViewLayer(PlayerViewLayer viewLayer = PlayerViewLayer.None, bool force = false)
        {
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
                return null;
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

        public bool IsHands
        {
            get
            {
                bool result;
                result = default(bool);
                return result;
            }
        }

        private void SetRenderers(List<Renderer> renderers)
        {
        }
    }
}
