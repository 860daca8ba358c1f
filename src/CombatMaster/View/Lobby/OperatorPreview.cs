/*
 * Shows an operator model in a lobby preview. It clears the spawn points, instantiates the
 * operator's third-person prefab under the first spawn, poses that spawn, and applies fixed weapon
 * transforms for each weapon type. Fraction colours and sprites are copied into bindable
 * properties before OnPropertyChanged is raised. ShowPreviewOperator stores a full loadout, and
 * ShowOperator later swaps only the operator while reusing that loadout. The showcase animation
 * resets the model, sets a random showcase index, and triggers the animations after a delay;
 * loading is tied to a token cancelled on destroy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Threading;
using Cysharp.Threading.Tasks;
using Telnovik.Binding;
using UnityEngine;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.Client.WebApiControllers.Features.Profile;
using CombatMaster.GDI;
using CombatMaster.GDI.Loot;
using CombatMaster.GDI.Managers;
using Photon.Bolt;

namespace CombatMaster.View.Lobby
{
    public class OperatorPreview : APropertyBindableBehaviour
    {
        [SerializeField]
        private List<GameObject> _additionalLights;

        /// <summary>
        /// Must hold at least one element, because single-operator previews and the showcase index
        /// element 0 directly. ShowSummaryOperatorsTask also uses its length to cap how many
        /// players it iterates.
        /// </summary>
        [SerializeField]
        private Transform[] _operatorSpawns;

        [SerializeField]
        private Animator _operatorShowcaseAnimator;

        /// <summary>
        /// Cancelled and disposed in OnDestroy; the null-conditional calls cover the case where no
        /// source was ever assigned.
        /// </summary>
        private CancellationTokenSource _showOperatorCancellationTokenSource;

        /// <summary>
        /// Maps each animator controller to the name hashes of its parameters. GetAnimatorHashes
        /// fills it the first time a controller is seen and returns the stored list after that.
        /// </summary>
        private readonly Dictionary<RuntimeAnimatorController, List<int>> _animationsCache =
            new();

        private readonly Dictionary<int, Color>
            _operatorBackgroundColors =
                new Dictionary<int, Color>
                {
                    {
                        20001, new Color(0.21f, 0.55f, 1f)
                    },
                    {
                        70001, new Color(0.56f, 0.17f, 1f)
                    },
                    {
                        60001, new Color(1f, 0.43f, 0.02f)
                    },
                    {
                        40001, new Color(0.29f, 0.92f, 0f)
                    },
                    {
                        10001, new Color(0.58f, 0.27f, 0.08f)
                    }
                };

        /// <summary>
        /// The last requested loadout. ShowPreviewOperator writes all five fields, while
        /// ShowOperator changes only _operatorId and passes the stored weapons, wristband and watch
        /// face back into CreateOperator.
        /// </summary>
        private EntityType _operatorId;

        private OperatorInfo _operatorInfo;

        private WeaponPreviewData _primaryWeapon;

        private WeaponPreviewData _secondaryWeapon;

        private EntityType _wristbandId;

        private WatchFaceData _watchFaceData;

        /// <summary>
        /// Guards against re-entry while a spawn is being awaited. A ShowPreviewOperator or
        /// ShowOperator call arriving during that time returns at once and is dropped, not queued.
        /// </summary>
        private bool _spawnLock;

        private PreviewMode _previewMode;

        /// <summary>
        /// Set for the duration of PlayOperatorShowcaseAnimation. The finally block clears it, so a
        /// cancelled showcase also reports not playing.
        /// </summary>
        [Bindable]
        private bool IsOperatorShowcaseAnimationPlaying { get; set; }

        private void SetNextDelayedAnimation()
        {
            // Targets the serialized showcase animator, not the operator model's animator that
            // PlayDelayedAnimation later drives.
            SetDelayedAnimations(_operatorShowcaseAnimator);
        }

        private void SetDelayedAnimations(Animator animator)
        {
            // The integer overload of Random.Range excludes its upper bound, so the index is 1 to
            // 5.
            var randomParameterIndex = UnityEngine.Random.Range(1, 6);
            animator.SetInteger("ShowcaseAnimation",
                randomParameterIndex);
        }

        /// <summary>
        /// Acts as a toggle on the PlayAnimation bool. If the bool is already set, it reads back
        /// the index and clears the bool. Otherwise, when the controller has any int parameters, it
        /// sets index 1 and raises the bool. With no int parameters it restarts Random_Idle on
        /// layer 0. Example: one int parameter gives a count of 1, 1 &lt;= 1 holds, so
        /// ShowcaseAnimation becomes 1 and PlayAnimation becomes true.
        /// </summary>
        private void PlayDelayedAnimation(Animator animator)
        {
            var animationIndex = 1;
            var parameterCount = animator.parameters.Count(x =>
                x.type == AnimatorControllerParameterType.Int);
            
            if (animator.GetBool("PlayAnimation"))
            {
                animationIndex = animator.GetInteger("ShowcaseAnimation");
                animator.SetBool("PlayAnimation", false);
            }
            else if (animationIndex <= parameterCount &&
                     parameterCount > 0)
            {
                animator.SetInteger("ShowcaseAnimation",
                    animationIndex);
                animator.SetBool("PlayAnimation", true);
            }
            else
            {
                animator.Play("Random_Idle", 0, 0f);
            }
        }

        /// <summary>
        /// Runs in order: raise the flag, reset the model, pick a showcase index, wait 500 ms,
        /// trigger the model and every ExecuteAnimation-tagged object, then wait 1400 ms, about 1.9
        /// s in total. Cancellation during either delay is caught and ends the method quietly.
        /// </summary>
        public async UniTask PlayOperatorShowcaseAnimation(
            CancellationToken cancellationToken)
        {
            try
            {
                IsOperatorShowcaseAnimationPlaying = true;

                // Expects a PlayerMobView already spawned under the first spawn point, such as one
                // created by ShowPreviewOperator or ShowOperator.
                var operatorView = _operatorSpawns[0].GetComponentInChildren<PlayerMobView>();
                    
                // Clears every cached parameter and hides the EntityViews before the new animation
                // is chosen, so no earlier pose or weapon remains visible.
                ResetView(operatorView.Animator);
                
                SetNextDelayedAnimation();

                await UniTask.Delay(TimeSpan.FromMilliseconds(500),
                    cancellationToken: cancellationToken);
                    
                PlayDelayedAnimation(operatorView.Animator);
                
                foreach (var executeAnimations in GameObject.FindGameObjectsWithTag("ExecuteAnimation"))
                {
                    // Each object carrying the tag is expected to also carry an Animator.
                    var execAnim = executeAnimations.GetComponent<Animator>();
                    
                    execAnim.Play("Execute_Animation");
                }

                await UniTask.Delay(TimeSpan.FromMilliseconds(1400),
                    cancellationToken: cancellationToken);

                IsOperatorShowcaseAnimationPlaying = false;
            }
            catch (OperationCanceledException e)
            {
            }
            finally
            {
                // Runs on every exit path. Exceptions other than cancellation still propagate
                // after this line.
                IsOperatorShowcaseAnimationPlaying = false;
            }
        }

        [Bindable]
        private Color FractionBackColor { get; set; }

        [Bindable]
        private Sprite FractionArtwork { get; set; }

        [Bindable]
        private Color FractionGradColor { get; set; }

        [Bindable]
        private Sprite FractionIcon { get; set; }

        [Bindable]
        private Sprite RarityIcon { get; set; }

        [Bindable]
        private PreviewTheme Theme { get; set; }

        /// <summary>
        /// Backed by _previewMode, so code can read the mode without going through the bindable
        /// property.
        /// </summary>
        [Bindable]
        private PreviewMode CanvasView
        {
            set => 
                _previewMode = value;
            get =>
                _previewMode;
        }

        /// <summary>
        /// AttachExternalCancellation ends the caller's await with cancellation once this object is
        /// destroyed, independently of the inner task.
        /// </summary>
        public async UniTask ShowSummaryOperators(List<NetPlayerData> playerData)
        {
            await ShowSummaryOperatorsTask(playerData).AttachExternalCancellation(destroyCancellationToken);
        }

        private async UniTask ShowSummaryOperatorsTask(List<NetPlayerData> playerData)
        {
            await ClearSpawns(destroyCancellationToken);
            
            // Only players in the Normal state count, and at most one per spawn point. Example: 5
            // Normal players and 3 spawns give 3 iterations.
            foreach (var player in playerData
                .Where(x => x.State == PlayerState.Normal)
                .Take(_operatorSpawns.Length))
            {
                await ShowOperatorLeaderboard();
            }
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Does nothing if the id is Empty, if CreateOperator found no OperatorInfo, or if the
        /// parent has no PlayerMobView. Otherwise it activates the primary weapon and applies a
        /// fixed pose or a uniform scale for the listed types. Any other type keeps the prefab's
        /// transform.
        /// </summary>
        private async UniTask LoadPrimaryWeapon(
            EntityType id,
            Transform parent,
            float startTime,
            CancellationToken token)
        {
            if (id == EntityType.Empty ||
                _operatorInfo is null
                )
                return;

            var operatorView = parent.GetComponentInChildren<PlayerMobView>();
            if (operatorView == null)
                return;

            operatorView.PrimaryWeapon.gameObject.SetActive(true);

            switch (id)
            {
                case EntityType.RODDefault:
                {
                    var primary = operatorView.PrimaryWeapon.transform;
                    primary.localPosition = new Vector3(-1.4f, 0, -0.3f);
                    primary.localRotation = new Quaternion(-0.6337239f, 0.2991385f, 0.6337239f, 0.2991385f);

                    break;
                }
                // Besides the primary weapon, this case also poses the secondary, right, left and
                // central weapon transforms. LoadSecondaryWeapon writes the same secondary values
                // again for this type.
                case EntityType.AutomaticRifleDefault:
                {
                    var primary = operatorView.PrimaryWeapon.transform;
                    primary.localPosition = new Vector3(0.12f, -2.75f, 1.294f);
                    primary.localRotation =
                        new Quaternion(-0.5490667f, 2.619503E-07f, 6.700936E-08f, 0.8357341f);

                        var secondary = operatorView.SecondaryWeapon.transform;
                    secondary.localPosition = new Vector3(0.2f, -7.5f, 0.805f);
                    secondary.localRotation =
                        new Quaternion(0.07823356f, 3.417162E-07f, 2.680442E-08f, 0.996938f);

                    var right = operatorView.RightWeapon.transform;
                    right.localPosition = new Vector3(5.768f, 0.447f, -2.251f);
                    right.localRotation = new Quaternion(-0.2007282f, 0.685357f, -0.685357f, 0.2007282f);

                    var left = operatorView.LeftWeapon.transform;
                    left.localPosition = new Vector3(9.262f, 6.657f, 0.737f);
                    left.localRotation = new Quaternion(-9.842243E-08f, 0.7071068f, -0.7071068f, 1.778211E-07f);

                    var central = operatorView.CentralWeapon.transform;
                    central.localPosition = new Vector3(6.423f, -0.399f, 1.145f);
                    central.localRotation =
                        new Quaternion(5.093607E-08f, 1.332521E-06f, 2.37135E-07f, 1.332333E-06f);

                    break;
                }
                // These cases change only the scale, leaving the position and rotation as the
                // prefab set them.
                case EntityType.ShotgunDefault:
                    operatorView.PrimaryWeapon.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
                    break;
                case EntityType.SniperRifleDefault:
                    operatorView.PrimaryWeapon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                    break;
                case EntityType.GrenadeLauncherDefault:
                case EntityType.RocketLauncherDefault:
                {
                    operatorView.PrimaryWeapon.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same guards and activation as LoadPrimaryWeapon, but poses only RODDefault and
        /// AutomaticRifleDefault and has no scaling cases.
        /// </summary>
        private async UniTask LoadSecondaryWeapon(
            EntityType id,
            Transform parent,
            CancellationToken token)
        {
            if (id == EntityType.Empty ||
                _operatorInfo is null
               )
                return;

            var operatorView = parent.GetComponentInChildren<PlayerMobView>();
            if (operatorView == null)
                return;

            operatorView.SecondaryWeapon.gameObject.SetActive(true);

            switch (id)
            {
                case EntityType.RODDefault:
                {
                    var secondary = operatorView.SecondaryWeapon.transform;
                    secondary.localPosition = new Vector3(-0.74f, 0.995f, -0.145f);
                    secondary.localRotation =
                        new Quaternion(2.731351E-06f, -3.673693E-06f, -4.401391E-07f, 1f);
                    break;
                }
                case EntityType.AutomaticRifleDefault:
                {
                    var secondary = operatorView.SecondaryWeapon.transform;
                    secondary.localPosition = new Vector3(0.2f, -7.5f, 0.805f);
                    secondary.localRotation =
                        new Quaternion(0.07823356f, 3.417162E-07f, 2.680442E-08f, 0.996938f);
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the shared _operatorInfo field, which both weapon loaders check, so it must be
        /// assigned before they run. Returns the spawned instance, or null when no operator or
        /// prefab was available.
        /// </summary>
        private async UniTask<GameObject> CreateOperator(
            EntityType operatorId,
            WeaponPreviewData primaryWeapon,
            WeaponPreviewData secondaryWeapon,
            EntityType wristbandId,
            WatchFaceData watchFaceData,
            Transform spawnPoint,
            float startTime,
            CancellationToken token)
        {
            _operatorInfo = GameBins.Entities.Get<OperatorInfo>(operatorId);
            GameObject view = null;
            // an operator not in the game data shows nothing (nor its weapons, below)
            if (_operatorInfo != null)
            {
                // Assumes every operator's Fraction resolves to an OperatorFractionInfo.
                // OnPropertyChanged is raised only after all four fraction properties are
                // assigned.
                var fraction = GameBins.Entities.Get<OperatorFractionInfo>(_operatorInfo.Fraction);
                FractionBackColor = fraction.BgColor;
                FractionGradColor = fraction.GradientColor;
                FractionIcon = fraction.Icon;
                FractionArtwork = fraction.Artwork;
                OnPropertyChanged();
                var prefab = await _operatorInfo.ThirdPersonView.LoadPrefabAsyncUniTask();
                // Unity object truthiness treats a missing prefab as false, so view stays null and
                // nothing is instantiated.
                view = prefab ? Instantiate(prefab, spawnPoint) : null;
                view?.SetActive(true);
            }
            // Runs even when no operator was created. The pose is zero position, scale 3, and a Y
            // rotation of 307 - 360 = -53 degrees.
            spawnPoint.localPosition = new Vector3();
            spawnPoint.localScale = new Vector3(3f, 3f, 3f);
            spawnPoint.localRotation = Quaternion.Euler(0, (307 - 360) , 0);

            // The primary weapon is handled before the secondary; for AutomaticRifleDefault both
            // write the same secondary pose.
            await LoadPrimaryWeapon(primaryWeapon.Id, spawnPoint.transform, startTime, token);
            await LoadSecondaryWeapon(secondaryWeapon.Id, spawnPoint.transform, token);

            return view;
        }

        /// <summary>
        /// UniTask's GetCancellationTokenOnDestroy returns a token that is cancelled when this
        /// component is destroyed.
        /// </summary>
        private CancellationToken destroyCancellationToken => this.GetCancellationTokenOnDestroy();

        private void OnDestroy()
        {            
            _showOperatorCancellationTokenSource?.Cancel();
            _showOperatorCancellationTokenSource?.Dispose();
        }

        public async UniTask ShowOperatorBattlePass(BattlePassItem battlePassItem)
        {
            // Only switches the theme and awaits nothing, so it completes synchronously.
            Theme = PreviewTheme.Normal;
        }
        
        /// <summary>
        /// Animators that share a controller share one cached list. The returned list is the cached
        /// instance itself, so changing it would affect later resets.
        /// </summary>
        private List<int> GetAnimatorHashes(Animator animator)
        {
            var controller = animator.runtimeAnimatorController;

            if (_animationsCache.ContainsKey(controller) == false)
            {
                var parameters = animator.parameters;
                var hashes = parameters.Select(x => x.nameHash).ToList();
                _animationsCache[controller] = hashes;
            }
            
            return _animationsCache[controller];
        }
        
        /// <summary>
        /// SetBool is applied to every cached parameter hash. GetComponentsInChildren with no
        /// argument returns only active EntityViews anywhere under this preview, not just under the
        /// model, and those are deactivated. The method always returns true.
        /// </summary>
        private bool ResetView(Animator animator)
        {
            var hashes = GetAnimatorHashes(animator);
            
            foreach (var hash in hashes)
            {
                animator.SetBool(hash, false);
            }
            
            var weapons =
                GetComponentsInChildren<EntityView>();

            foreach (var weapon in weapons)
            {
                if (weapon != null)
                {
                    weapon.gameObject.SetActive(false);
                }
            }

            return true;
        }

        public async UniTask ShowOperatorLeaderboard(
            PlayerProfile playerProfile = default)
        {
        }

        public async UniTask ShowPreviewOperator(
                EntityType operatorId,
                WeaponPreviewData primaryWeapon,
                WeaponPreviewData secondaryWeapon,
                EntityType wristbandId,
                WatchFaceData watchFaceData)
        {
            // Returns without storing the new loadout if a spawn is already in progress.
            if (_spawnLock)
                return;

            _spawnLock = true;
            
            _operatorId = operatorId;
            _primaryWeapon = primaryWeapon;
            _secondaryWeapon = secondaryWeapon;
            _wristbandId = wristbandId;
            _watchFaceData = watchFaceData;
            
            // The old model is removed before the new one is created under spawn point 0 with a
            // start time of 0.
            await ClearSpawns(destroyCancellationToken);

            await CreateOperator(
                operatorId,
                primaryWeapon,
                secondaryWeapon,
                wristbandId,
                watchFaceData,
                _operatorSpawns[0],
                0f, destroyCancellationToken);
            
            // The lock is released only after CreateOperator has finished, including the prefab
            // load.
            _spawnLock = false;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Reuses whatever loadout the last ShowPreviewOperator stored; operatorBg is not read.
        /// </summary>
        public async UniTask ShowOperator(
            EntityType operatorId,
            bool operatorBg = false)
        {
            if (_spawnLock)
                return;

            _spawnLock = true;
            
            _operatorId = operatorId;
            
            await ClearSpawns(destroyCancellationToken);

            await CreateOperator(
                operatorId,
                _primaryWeapon,
                _secondaryWeapon,
                _wristbandId,
                _watchFaceData,
                _operatorSpawns[0],
                0f, destroyCancellationToken);
            
            _spawnLock = false;
        }

        /// <summary>
        /// Destroys only the first child of each direct child of this transform, which is where
        /// CreateOperator parents a spawned model. Unity defers Destroy until the end of the frame,
        /// and the returned task is already complete.
        /// </summary>
        public UniTask ClearSpawns(CancellationToken token)
        {
            foreach (Transform item in transform)
            {
                if (item.childCount > 0)
                {
                    Destroy(item.GetChild(0).gameObject);
                }
            }

            return UniTask.CompletedTask;
        }

        /// <summary>
        /// The same parameter name that the string-based animator calls use, hashed once.
        /// </summary>
        private static readonly int
            ShowcaseAnimationHash =
                Animator.StringToHash("ShowcaseAnimation");

        /// <summary>
        /// Values held by CanvasView for binding.
        /// </summary>
        private enum PreviewMode
        {
            Preview = 0,
            LobbyBackground = 1,
            OperatorFraction = 2,
            LeaderboardBackground = 3
        }
    }
}
