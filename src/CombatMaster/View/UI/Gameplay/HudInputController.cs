/*
 * Drives the gameplay HUD for the local player. Each LateUpdate it reads the cached PlayerRoot and
 * its input controller and copies their state (downed, crouch, shooting, item counts, perk
 * readiness, weapon icon) into [Bindable] properties, which the HudInputBinder set up in OnEnable
 * presents. Button presses arrive through the [Callable] methods, which mostly set flags on the
 * shared InputControllerBase for gameplay code to consume. Several handlers, and any change in
 * perk readiness, move buttons through ClampButton, whose result depends on orientation, safe area
 * and the initial gamepad-input flag. No per-frame work happens until OnUpdateMyPlayerInstance has
 * supplied a player.
 */
using System.Linq;
using CombatMaster.Battle.Gameplay.Actors;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.Battle.Server.Scenes;
using CombatMaster.View.DOTweenAnim;
using CombatMaster.View.UI.ViewModels;
using Telnovik.Audio;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
	public class HudInputController : APropertyBindableBehaviour
	{
		/// <summary>
		/// Extra button that ClampButton moves together with the pickup button; OnEnable scales it
		/// to 0.7 in portrait when the gamepad flag is set.
		/// </summary>
		[SerializeField] private RectTransform _clampButtonRect;
		
		[SerializeField] private PickUpItemButton _pickUpWeaponButton;
		[SerializeField] private ObtainedItemView _obtainedItemView;
		[SerializeField] private WeaponViewModel _pickUpOwnLethalWeapon;
		[SerializeField] private BattlePerkViewModel _battlePerkViewModel;
		[SerializeField] private TweenBase _gasMaskDamage;

		/// <summary>
		/// Indicator buttons that LateUpdate moves toward the nearest loadout drop on screen; they
		/// are also hidden when the loadout window opens with the gamepad flag set.
		/// </summary>
		[SerializeField] private RectTransform _openLoadoutDropButton;
		[SerializeField] private RectTransform _openBuyStationButton;
		[SerializeField] private RectTransform _comingSoonButton;
		[SerializeField] private LoadoutViewModel _loadoutViewModel;
		[SerializeField] private MovingJoystickView _joystickView;

		/// <summary>
		/// Distance, in world units, subtracted from the drop's height before projecting it, so the
		/// indicator aims below the drop's pivot.
		/// </summary>
		[SerializeField] private float _indicatorWorldPosOffset;
		/// <summary>
		/// Screen-space radius, in pixels: a projected drop closer than this to the screen center
		/// snaps the indicator to the exact center.
		/// </summary>
		[SerializeField] private float _indicatorScreenOffset;

		[SerializeField] private AudioItem _deniedSound;

		/// <summary>
		/// Local player; while null, LateUpdate and OnUpdateValues do nothing. Set only by
		/// OnUpdateMyPlayerInstance.
		/// </summary>
		private PlayerRoot _myPlayerRoot;
		private UnityEngine.Camera _myCamera;
		/// <summary>
		/// Cached RectTransform of the pickup button; UpdateIndicatorPosition moves nothing until
		/// AdjustPickupButton has set it.
		/// </summary>
		private RectTransform _transform;
		private InputControllerBase _inputController;
		private bool _lastCanPickUpLethalWeapon;
		private bool _lastCanPickUpOwnLethalWeapon;
		/// <summary>
		/// Perk readiness from the previous frame, so the layout is re-clamped only when readiness
		/// flips. It starts false, so a first frame without a ready perk moves nothing.
		/// </summary>
		private bool _lastCanPickUpBattlePerk;
		
		/// <summary>
		/// Icon last pushed to the HUD, compared each frame so AdjustLethalWeaponIcon runs only
		/// when the active weapon's icon changes.
		/// </summary>
		private Sprite _lastLethalWeaponSprite;
		private ActorLoadoutDrop _nearestLoadoutDrop;

		/// <summary>
		/// A square screen counts as landscape because the comparison is strict.
		/// </summary>
		private bool IsOrientationPortrait => Screen.height > Screen.width;

		private enum WeaponInventoryType
		{
			None,
			Square,
			Vertical
		}
		
		[Bindable]
		private bool ShowTriggerLeftZoneButton { get; set; }
		
		[Bindable]
		private bool ShowAdsZoneButton { get; set; }
		
		[Bindable]
		private bool ShowBattleRoyaleButtons { get; set; }
		
		[Bindable]
		private bool ShowBRInventory { get; set; }
		
		[Bindable]
		private bool ShowArmorAndGasMaskButtons { get; set; }
		
		[Bindable]
		private bool ShowAdrenalineShotButton { get; set; }
		
		[Bindable]
		private bool ShowCheckWatchButton { get; set; }
		
		[Bindable]
		private bool ShowBombPlantOrDefuse { get; set; }

		[Bindable]
		private bool IsBombPlantingOrDefusing { get; set; }
		
		[Bindable]
		private bool IsDefuseBomb { get; set; }
		
		[Bindable]
		private bool IsSelfReviving { get; set; }
		
		[Bindable]
		private bool IsGrenade { get; set; }
		
		[Bindable]
		private int ArmorCount { get; set; }
		
		[Bindable]
		private bool IsEnableCancelButton { get; set; }
		
		[Bindable]
		private int AdrenalineShotCount { get; set; }
		
		[Bindable]
		private int GasMaskFilters { get; set; }

		[Bindable]
		private int SelfReviveKitCount { get; set; }
		
		[Bindable]
		private bool IsInspect { get; set; }

		[Bindable]
		private bool IsShooting { get; set; }
		
		[Bindable]
		private bool SniperAdsButtonActive { get; set; }
		
		[Bindable]
		private bool BattlePerkActive { get; set; }
		
		[Bindable]
		private bool BuyStationButtonActive { get; set; }
		
		[Bindable]
		private bool ComingSoonButtonActive { get; set; }
		
		[Bindable]
		private bool LoadoutDropButtonActive { get; set; }
		
		[Bindable]
		private bool IsGamepadInputEnabled { get; set; }
		
		[Bindable]
		private bool CrouchActive { get; set; }
		
		[Bindable]
		private bool PickUpItemActive { get; set; }
		
		[Bindable]
		private bool IsDowned { get; set; }
		
		[Bindable]
		private bool IsVirtualDisplayControls { get; set; }
		
		[Bindable]
		private bool AdsActive { get; set; }
		

		[Bindable]
		private float AdrenalineLeftPercent { get; set; }
		
		[Bindable]
		private float HealthPercent { get; set; }

		[Bindable]
		private Sprite GasMaskIcon { get; set; }

		[Bindable]
		private Sprite LethalWeaponIcon { get; set; }

		[Bindable]
		private Vector3 LethalWeaponScale { get; set; }

		[Bindable]
		private Quaternion LethalWeaponRotation { get; set; }

		[Bindable]
		private WeaponInventoryType LethalWeaponIconState { get; set; }

		/// <summary>
		/// Initializes the binder on the same GameObject, applies the orientation scaling,
		/// refreshes the weapon icon if a player is already cached, then fetches the current player
		/// instance and the main camera for indicator projection.
		/// </summary>
		private void OnEnable()
		{
			HudInputBinder hudInputBinder = GetComponent<HudInputBinder>();
			hudInputBinder.Initialize(this);
			AdjustPickupButton();

			if (_myPlayerRoot != null)
			{
				AdjustLethalWeaponIcon(_myPlayerRoot.Actors.ActiveWeapon);
			}

			OnUpdateMyPlayerInstance(PlayerServer.GetMyPlayerInstance());
			_myCamera = UnityEngine.Camera.main;
		}

		/// <summary>
		/// In portrait with the gamepad flag set, shrinks the clamp button, loadout view and
		/// obtained-item view to 0.7 on X and Y; otherwise resets them to unit scale. It then
		/// caches the pickup button's RectTransform and gives it a bottom-center pivot.
		/// </summary>
		private void AdjustPickupButton()
		{
			if (_clampButtonRect != null)
			{
				_clampButtonRect.localScale = (IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled) ? new Vector3(.7f,.7f,1f) : Vector3.one;
			}
			
			if (_loadoutViewModel != null)
			{
				_loadoutViewModel.transform.localScale = (IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled) ? new Vector3(.7f,.7f,1f) : Vector3.one;
			}
			
			if (_obtainedItemView != null)
			{
				_obtainedItemView.transform.localScale = (IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled) ? new Vector3(.7f,.7f,1f) : Vector3.one;
			}
			
			if (_pickUpWeaponButton == null)
			{
				return;
			}
			
			_transform = _pickUpWeaponButton.GetComponent<RectTransform>();

			_transform.pivot = new Vector2(.5f, 0.0f);
		}
		
		/// <summary>
		/// Public entry point for a new or changed local player. A null argument clears the player,
		/// which halts per-frame updates. The battle-royale, virtual-controls and cancel-button
		/// bindables are set only here, not every frame.
		/// </summary>
		public void OnUpdateMyPlayerInstance(PlayerRoot updatedPlayerRoot)
		{
			_myPlayerRoot = updatedPlayerRoot;

			if (_myPlayerRoot == null)
			{
				return;
			}
			
			_inputController = _myPlayerRoot.GameSession.InputController;

			ShowBattleRoyaleButtons = SceneCenter.Instance.IsBattleRoyale;
			IsVirtualDisplayControls = _myPlayerRoot.PlayerInput.IsVirtualDisplayControls;
			IsEnableCancelButton = _inputController.IsEnableCancelButton;
		}

		/// <summary>
		/// Runs after all Update calls, so the HUD shows the state gameplay produced this frame.
		/// </summary>
		private void LateUpdate()
		{
			if (_myPlayerRoot == null)
			{
				return;
			}
			
			OnUpdateValues();

			// Searches every ActorLoadoutDrop in the scene each frame and keeps the one nearest
			// the player. FirstOrDefault yields null when there are none, and
			// UpdateIndicatorPosition then returns without moving anything.
			_nearestLoadoutDrop = FindObjectsOfType<ActorLoadoutDrop>()
				.OrderBy(drop => Vector3.Distance(drop.transform.position, _myPlayerRoot.transform.position)).FirstOrDefault();

			if (_comingSoonButton != null)
			{
				UpdateIndicatorPosition(_comingSoonButton);
			}

			if (_openLoadoutDropButton != null)
			{
				UpdateIndicatorPosition(_openLoadoutDropButton);
			}

			if (_openBuyStationButton != null)
			{
				UpdateIndicatorPosition(_openBuyStationButton);
			}
		}

		/// <summary>
		/// Mirrors player and input-controller state into the bindables. Most assignments are
		/// guarded so a setter runs only when the value differs; HealthPercent,
		/// ShowBombPlantOrDefuse and IsDefuseBomb are written every frame.
		/// </summary>
		private void OnUpdateValues()
		{
			if (_myPlayerRoot == null)
			{
				return;
			}

			// Catches the frame the player becomes downed: IsDowned still holds last frame's
			// false, so ButtonCancel fires once. The check must come before IsDowned is
			// overwritten.
			if (_myPlayerRoot.IsDowned && !IsDowned)
			{
				ButtonCancel();
			}

			IsDowned = _myPlayerRoot.IsDowned;
			
			DetermineActiveObjects();

			var info = _myPlayerRoot.Info;
			// A perk is ready only when info and its perk are present and the kill streak has
			// reached the perk's activation threshold, e.g. streak 5 with threshold 5 counts as
			// ready.
			BattlePerkActive = info?.Perk != null && info.KillStreak >= info.Perk.KillStreakForActivate;
			
			// The pickup button is hidden while a battle perk is ready, even if a weapon can be
			// picked up.
			PickUpItemActive = _inputController.CanPickUpWeapon && !BattlePerkActive;
			
			bool isGrenade = _myPlayerRoot.Actors.ActiveWeapon is ActorGrenade;

			if (isGrenade != IsGrenade)
			{
				IsGrenade = isGrenade;
			}
			
			if (CrouchActive != _myPlayerRoot.PlayerInput.IsCrouch)
			{
				CrouchActive = _myPlayerRoot.PlayerInput.IsCrouch;
			}
			
			if (IsShooting != _myPlayerRoot.PlayerInput.IsShooting)
			{
				IsShooting = _myPlayerRoot.PlayerInput.IsShooting;
			}

			// On a readiness change, moves the buttons between the perk-ready layout and the
			// normal layout. The pickup button is clamped twice in each branch, and the second
			// call sets its final position.
			if (_lastCanPickUpBattlePerk != BattlePerkActive)
			{
				if (BattlePerkActive)
				{
					ClampButton(_pickUpWeaponButton.GetComponent<RectTransform>(), ClampButtonType.AltCenter);
					ClampButton(_clampButtonRect, ClampButtonType.AltBottom);
					ClampButton(_openLoadoutDropButton, ClampButtonType.CenterBottom);
					ClampButton(_pickUpWeaponButton.GetComponent<RectTransform>(), ClampButtonType.CenterBottom);
				}
				else
				{
					ClampButton(_pickUpWeaponButton.GetComponent<RectTransform>(), ClampButtonType.Center);
					ClampButton(_clampButtonRect, ClampButtonType.Center);
					ClampButton(_openLoadoutDropButton, ClampButtonType.AltBottom);
					ClampButton(_pickUpWeaponButton.GetComponent<RectTransform>(), ClampButtonType.AltBottom);
				}
			}

			_lastCanPickUpBattlePerk = BattlePerkActive;

			if (IsBombPlantingOrDefusing != _myPlayerRoot.CharacterBomb.IsBombPlantingOrDefusing)
			{
				IsBombPlantingOrDefusing = _myPlayerRoot.CharacterBomb.IsBombPlantingOrDefusing;
			}

			ShowBombPlantOrDefuse = _myPlayerRoot.CharacterBomb.CanPlantOrDefuse;
			// With plant/defuse available, a non-terrorist player defuses and a terrorist plants.
			IsDefuseBomb = ShowBombPlantOrDefuse && !_myPlayerRoot.IsTerrorist;
			
			if (_myPlayerRoot.Actors.ActiveWeapon != null && _lastLethalWeaponSprite != _myPlayerRoot.Actors.ActiveWeapon.InventoryIcon)
			{
				AdjustLethalWeaponIcon(_myPlayerRoot.Actors.ActiveWeapon);
			}
			
			// ADS shows as active only when aiming directly, not when aiming is active indirectly.
			bool isAdsActive = _inputController.IsAdsActive && !_inputController.IsAdsActiveIndirectly;
				
			if (AdsActive != isAdsActive)
			{
				AdsActive = isAdsActive;
			}
			
			bool isShowCheckWatch = _myPlayerRoot.Actors.SecondaryWeapons.CheckWatch != null;
				
			if (ShowCheckWatchButton != isShowCheckWatch)
			{
				ShowCheckWatchButton = isShowCheckWatch;
			}

			// Without armor the count is 0, whatever the config group count is.
			int armorCount = _myPlayerRoot.ArmorManager.HasArmor ? _myPlayerRoot.ArmorManager.ArmorConfigGroupsCount : 0;
			
			if (ArmorCount != armorCount)
			{
				ArmorCount = armorCount;
			}
			

			
			int gasMaskCount = _myPlayerRoot.Inventory.GasMaskCount;

			if (GasMaskFilters != gasMaskCount)
			{
				GasMaskFilters = gasMaskCount;
			}

			HealthPercent = _myPlayerRoot.Health.GetHealthPercent();
			
			int adrenalineShotCount = _myPlayerRoot.Inventory.SelfAdrenalineCount;
			
			if (AdrenalineShotCount != adrenalineShotCount)
			{
				AdrenalineShotCount = adrenalineShotCount;
			}
			
			int selfReviveKitCount = _myPlayerRoot.Inventory.SelfReviveKitCount;

			if (SelfReviveKitCount != selfReviveKitCount)
			{
				SelfReviveKitCount = selfReviveKitCount;
			}

			bool isInspectValue = false;

			// Inspect is read only for a non-grenade active weapon; with no weapon or a grenade it
			// shows as false.
			if (_myPlayerRoot.Actors.ActiveWeapon != null && _myPlayerRoot.Actors.ActiveWeapon is not ActorGrenade)
			{
				isInspectValue = _myPlayerRoot.Actors.ActiveWeapon.PlayerWeaponArmsModel.Inspect.Value;
			}
			
			if (IsInspect != isInspectValue)
			{
				IsInspect = isInspectValue;
			}
		}

		/// <summary>
		/// Works out which contextual buttons to show. Every button except sniper ADS also requires
		/// that no screen is open (OriginalScreenActive is null). All of them are hidden while the
		/// player is downed, a holder or mounted.
		/// </summary>
		private void DetermineActiveObjects()
		{
			bool isSniperMode = false;
			
			// Sniper mode needs a weapon that is neither grenade nor melee; it is then treated as
			// an ActorGun and its EnableZoom flag decides.
			if (_myPlayerRoot.Actors.ActiveWeapon != null && _myPlayerRoot.Actors.ActiveWeapon is not ActorGrenade && !(_myPlayerRoot.Actors.ActiveWeapon is ActorMeleeWeapon))
			{
				isSniperMode = (_myPlayerRoot.Actors.ActiveWeapon as ActorGun).EnableZoom;
			}

			bool isDowned = _myPlayerRoot.IsDowned;
			bool IsNotHolderOrMounted = !_myPlayerRoot.IsHolder && !_myPlayerRoot.IsMounted;
			
			if (SniperAdsButtonActive != (isSniperMode && IsNotHolderOrMounted && !isDowned))
			{
				SniperAdsButtonActive = (isSniperMode && IsNotHolderOrMounted && !isDowned);
			}

			bool isBuyStationButtonActive = (_myPlayerRoot.GameSession.OpenShop.CanOpenShop && ScreenCenter.OriginalScreenActive == null && IsNotHolderOrMounted && !isDowned);
			
			if (BuyStationButtonActive != isBuyStationButtonActive)
			{
				BuyStationButtonActive = isBuyStationButtonActive;
			}
			
			// Same conditions as the buy-station button, but only outside battle royale.
			bool isComingSoonButtonActive = SceneCenter.Instance.IsBattleRoyale == false && (_myPlayerRoot.GameSession.OpenShop.CanOpenShop && ScreenCenter.OriginalScreenActive == null && IsNotHolderOrMounted && !isDowned);
			
			if (ComingSoonButtonActive != isComingSoonButtonActive)
			{
				ComingSoonButtonActive = isComingSoonButtonActive;
			}

			// Shown only in battle royale; it doesn't depend on CanOpenShop.
			bool isLoadoutDropButtonActive = SceneCenter.Instance.IsBattleRoyale == true && ScreenCenter.OriginalScreenActive == null && IsNotHolderOrMounted && !isDowned; 
			
			if (LoadoutDropButtonActive != isLoadoutDropButtonActive)
			{
				LoadoutDropButtonActive = isLoadoutDropButtonActive;
			}
		}

		/// <summary>
		/// Places a button by layout type. Positions are (half width - clampX, half height -
		/// clampY), so clamp values measure inward from a point half a screen right and up of the
		/// parent's origin. The is-pattern also skips null rects.
		/// </summary>
		private void ClampButton(RectTransform buttonRect, ClampButtonType clampButtonType)
		{
			float halfScreenWidth = (float)Screen.width / 2;
			float halfScreenHeight = (float)Screen.height / 2;
			
			float _clampX = 0.0f;
			float _clampY = 0.0f;
			
			// Offset is zero without the gamepad flag, (15,15) with it in landscape, and
			// (-120,-110) with it in portrait.
			Vector3 offset = YandexGamesManager.InitialGamepadInputEnabled ? new Vector3(15f, 15f, 0f) : Vector3.zero;
			
			offset = IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? new Vector3(-120f, -110f, 0f) : offset;
			
			if (buttonRect is RectTransform rect)
			{
				switch (clampButtonType)
				{
					case ClampButtonType.Center:
						// Portrait uses the offset as is; landscape uses it doubled and negated,
						// e.g. (15,15) becomes (-30,-30).
						rect.localPosition = IsOrientationPortrait ? offset : -offset * 2;
						break;
					
					case ClampButtonType.RightRect:
						// Horizontal inset comes from the safe-area button offset scaled by the
						// aspect converter.
						_clampX = SafeAreaController.SafeAreaButtonsOffset * YandexGamesManager.AspectConverter;
						_clampY = IsOrientationPortrait ? 0f : 250f;
						_clampY = SafeAreaController.CachedIsPortrait ? SafeAreaController.Bottom * 2 : _clampY;
						rect.localPosition = new Vector3(halfScreenWidth - _clampX, halfScreenHeight - _clampY, 0.0f);
						break;
					
					case ClampButtonType.PositionRightRect:
						_clampX = IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? 80f : 0;
						_clampY = IsOrientationPortrait ? 0f : 250f;
						_clampY = SafeAreaController.CachedIsPortrait ? SafeAreaController.Bottom * 2 : _clampY;
						// This override comes after the safe-area line, so in portrait with the
						// gamepad flag the Y inset is always 160, whatever the safe area is.
						_clampY = IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? 160f : _clampY;
						rect.localPosition = new Vector3(halfScreenWidth - _clampX, halfScreenHeight - _clampY, 0.0f);
						break;
					
					case ClampButtonType.PositionAltRightRect:
						_clampX = 0f;
						_clampY = IsOrientationPortrait ? 200f : 250f;
						_clampY = SafeAreaController.CachedIsPortrait ? SafeAreaController.Bottom * 2 : _clampY;
						rect.localPosition = new Vector3(halfScreenWidth - _clampX, halfScreenHeight - _clampY, 0.0f);
						break;

					// All remaining types get centered anchors and pivot before the inset is
					// computed. In portrait with the gamepad flag, X is -150 for most listed types
					// (-120 for AltCenter) and Y is -390.
					default:
						rect.anchorMin = new Vector2(.5f, .5f);
						rect.anchorMax = new Vector2(.5f, .5f);
						rect.pivot = new Vector2(.5f, .5f);
						
						_clampX = clampButtonType switch
						{
							ClampButtonType.Left => IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? -150f : 110f,
							ClampButtonType.CenterRight => IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? -150f : 200f,
							
							ClampButtonType.CenterLeft => IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? -150f : 275f + offset.x,
							ClampButtonType.AltCenterLeft => IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? -150f : 350 + offset.x - 60f,
							ClampButtonType.AltCenter => IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? -120f : -75f + offset.x,
							
							ClampButtonType.AltBottomLeft => IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? -150f : 195f,
							
							_ => 0
						};

						// Example in landscape with the gamepad flag on a 1920x1080 screen:
						// CenterLeft gives clampX = 275 + 15 = 290 and clampY = -45 + 15 = -30, so
						// localPosition = (960 - 290, 540 + 30) = (670, 570).
						_clampY = IsOrientationPortrait && YandexGamesManager.InitialGamepadInputEnabled ? -390f : 
							clampButtonType switch
						{
							ClampButtonType.Left => 150f,
							ClampButtonType.CenterLeft => -45f + offset.y,
							ClampButtonType.CenterRight => -150f + offset.y,
							_ => -300f + offset.y
						};
						
						// The cached safe-area portrait flag overrides every Y choice above,
						// including the -390 case.
						_clampY = SafeAreaController.CachedIsPortrait ? SafeAreaController.Bottom * 2 + offset.y : _clampY;

						rect.localPosition = new Vector3(halfScreenWidth - _clampX, halfScreenHeight - _clampY, 0.0f);
						break;
				}
			}
		}
		
		
		/// <summary>
		/// Projects the nearest drop into screen space and moves the given indicator there; the
		/// same drop drives all three indicator buttons.
		/// </summary>
		private void UpdateIndicatorPosition(RectTransform button)
		{
			if (_nearestLoadoutDrop == null)
			{
				return;
			}

			Vector3 worldPosition = _nearestLoadoutDrop.transform.position - new Vector3(0, _indicatorWorldPosOffset, 0);
			Vector3 screenPosition = _myCamera.WorldToScreenPoint(worldPosition);
			
			if (_transform != null)
			{
				// A negative depth means the drop is behind the camera. The button is then thrown
				// far off screen: normalizing (±1,±1,1) and scaling by 10000 gives about 5774 per
				// axis, in a diagonal chosen by which screen half the projected point falls in.
				if (screenPosition.z < 0)
				{
					screenPosition.z *= -1;
					
					Vector3 normalize = new Vector3(screenPosition.x <= Screen.width / 2 ? 1 : -1, screenPosition.y <= Screen.height / 2 ? 1 : -1, 1).normalized * 10000;
					
					button.transform.position = new Vector3(Screen.width / 2 - normalize.x, Screen.height / 2 - normalize.y, 0);
				}
				else
				{
					Vector3 centerScreen = new Vector3(Screen.width / 2, Screen.height / 2, 0);
					
					// Near the center the target snaps to the exact center; the button then eases
					// toward the target with factor deltaTime*8, about 0.13 at 60 fps, covering
					// roughly 13% of the remaining gap per frame.
					Vector3 position = Vector3.Distance(screenPosition, centerScreen) < _indicatorScreenOffset ? centerScreen : screenPosition;
					
					position = new Vector3(Mathf.Lerp(button.transform.position.x, position.x, Time.deltaTime * 8), Mathf.Lerp(button.transform.position.y, position.y, Time.deltaTime * 8), 0);
					
					button.transform.position = position;
				}
			}
		}

		/// <summary>
		/// Maps the weapon's inventory scale to icon scale as (1 - z, y + 5.5, 1); e.g. (x, 0.5,
		/// 0.4) gives (0.6, 6.0, 1), the same as the fallback used when there is no weapon.
		/// </summary>
		private Vector3 CastLethalWeaponScale(Vector3 scale)
		{
			return new Vector3(1.0f - scale.z, scale.y + 5.5f, 1.0f);
		}

		private Vector3 CastLethalWeaponPosition(Vector3 position)
		{
			return new Vector3(-position.z - 22.0f, position.y - 3.0f, 0.0f);
		}

		/// <summary>
		/// Melee weapons use the Square layout; every other case, including no weapon, uses
		/// Vertical. With no weapon the cached sprite stays as it was, and only the bound icon is
		/// cleared.
		/// </summary>
		private void AdjustLethalWeaponIcon(ActorPlayerWeapon activeWeapon)
		{
			if (activeWeapon is ActorMeleeWeapon)
			{
				LethalWeaponIconState = WeaponInventoryType.Square;
			}
			else
			{
				LethalWeaponIconState = WeaponInventoryType.Vertical;
			}

			if (activeWeapon != null)
			{
				_lastLethalWeaponSprite = activeWeapon.InventoryIcon;
				LethalWeaponIcon = activeWeapon.InventoryIcon;
				LethalWeaponScale = CastLethalWeaponScale(activeWeapon.InventoryScale);
				// Only the Y component of the weapon's inventory rotation is used; X and Z stay
				// zero.
				LethalWeaponRotation = Quaternion.Euler(0.0f, activeWeapon.InventoryRotation.y, 0.0f);
			}
			else
			{
				LethalWeaponIcon = null;
				LethalWeaponScale = new Vector3(0.6f, 6.0f, 1.0f);
				LethalWeaponRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}
		}

		#region Callable Fields

		/// <summary>
		/// Reloads only a gun that is present, not ammo-locked and not held while the player is a
		/// holder; melee and grenades are ignored.
		/// </summary>
		[Callable]
		private void ButtonReload()
		{
			if (_myPlayerRoot == null)
			{
				Debug.LogWarningFormat("MyPlayerRoot is null");
				return;
			}
			
			Actors actors = _myPlayerRoot.Actors;
			
			if (actors.ActiveWeapon == null)
			{
				return;
			}
			
			if (actors.ActiveWeapon is ActorMeleeWeapon or ActorGrenade || (actors.ActiveWeapon as ActorGun).IsLockedAmmoControls)
			{
				return;
			}
			
			if (_myPlayerRoot.IsHolder)
			{
				return;
			}
			
			(actors.ActiveWeapon as ActorGun).TryReload();
		}

		[Callable]
		private void ButtonShoot(bool state)
		{
			if (_inputController != null)
			{
				_inputController.IsShooting = state;
			}
		}

		[Callable]
		private void ButtonAds(bool state)
		{
			if (_inputController != null)
			{
				_inputController.IsAdsActive = state;
			}
		}
		
		/// <summary>
		/// Writes the state both to the controller and to its ControllerValue, and only while no
		/// screen is open.
		/// </summary>
		[Callable]
		private void ButtonSniperAds(bool state)
		{
			if (_inputController != null && ScreenCenter.OriginalScreenActive == null)
			{
				_inputController.SniperControllerAdsActive = state;
				_inputController.ControllerValue.SniperControllerAds = state;
			}
		}

		[Callable]
		private void ButtonCheckWatch(bool state)
		{
			if (_inputController != null && ScreenCenter.OriginalScreenActive == null)
			{
				_inputController.ControllerValue.CheckWatchController = state;
			}
		}

		/// <summary>
		/// With the gamepad flag and the inventory already shown, a press hides an existing
		/// PlayerUI screen; otherwise the PlayerUI screen is shown again if no screen is open. In
		/// every case, as long as a controller exists, the inventory flag then toggles.
		/// </summary>
		[Callable]
		private void ButtonShowInventory(bool state)
		{
			if (_inputController != null)
			{
				if (YandexGamesManager.InitialGamepadInputEnabled && state && ShowBRInventory && ScreenCenter.GetScreen(ScreenKind.PlayerUI))
				{
					ScreenCenter.GetScreen(ScreenKind.PlayerUI).Transitions.Hide();
				}
				else if (YandexGamesManager.InitialGamepadInputEnabled && ShowBRInventory && !ScreenCenter.OriginalScreenActive)
				{
					ScreenCenter.Show(ScreenKind.PlayerUI);
				}
				
				ShowBRInventory = !ShowBRInventory;
			}
		}
		
		
		/// <summary>
		/// Also called from OnUpdateValues when the player goes down. Outside battle royale it
		/// refreshes the joystick disable state as well.
		/// </summary>
		[Callable]
		private void ButtonCancel()
		{
			if (_inputController != null)
			{
				Debug.LogWarning("Cancel");
				_inputController.IsCancelButtonPressed = true;
			}

			if (SceneCenter.Instance.IsBattleRoyale == false)
			{
				HandleActiveDeleteWithoutPenaltyButton();
			}
		}

		[Callable]
		private void ButtonGrenade(bool state)
		{
			if (_inputController != null)
			{
				_inputController.IsGrenade = state;
			}
		}

		[Callable]
		private void ButtonPickUpWeapon()
		{
			if (_inputController != null)
			{
				_inputController.IsPickingUpWeapon = true;
			}
		}

		[Callable]
		private void ButtonEquipArmor()
		{
			if (_inputController != null)
			{
				_inputController.IsArmoring = true;
			}
		}

		[Callable]
		private void ButtonParachute()
		{
			if (_inputController != null)
			{
				_inputController.IsParachute = true;
			}

			HandleActiveDeleteWithoutPenaltyButton();
		}

		[Callable]
		private void ButtonInspect()
		{
			if (_inputController != null)
			{
				_inputController.IsInspect = true;
			}
		}
		
		/// <summary>
		/// Jumping also clears the check-watch controller state; the joystick state is refreshed
		/// only when the check-watch button is visible.
		/// </summary>
		[Callable]
		private void ButtonJump()
		{
			if (_inputController != null)
			{
				_inputController.IsJumping = true;
				_inputController.ControllerValue.CheckWatchController = false;

				if (ShowCheckWatchButton)
				{
					HandleActiveDeleteWithoutPenaltyButton();
				}
			}
		}

		/// <summary>
		/// Toggles crouch mode and mirrors it into CrouchActive at once; OnUpdateValues later
		/// re-syncs CrouchActive from PlayerInput.IsCrouch.
		/// </summary>
		[Callable]
		private void ButtonCrouch()
		{
			
			if (_inputController != null)
			{
				_inputController.CrouchMode = !_inputController.CrouchMode;
				_inputController.ControllerValue.IsCrouchingMode = true;
				CrouchActive = _inputController.CrouchMode;
			}
		}

		/// <summary>
		/// Asks the spawner to release the player from bot control, only when the spawner reports
		/// the bot as ready.
		/// </summary>
		[Callable]
		private void ButtonReadyForSpawn()
		{
			if (_myPlayerRoot != null && _myPlayerRoot.PlayerSpawner.IsBotReady == true)
			{
				Debug.LogWarning("Ready");
				_myPlayerRoot.PlayerSpawner.SendPressFireToReleaseFromBot();
			}
		}

		[Callable]
		private void ButtonUseSelfRevive(bool state)
		{
			if (_inputController != null)
			{
				_inputController.IsSelfReviving = state;
			}
		}

		[Callable]
		private void ButtonUseWeaponBash(bool state)
		{
			if (_inputController != null)
			{
				_inputController.IsWeaponBash = state;
			}
		}

		/// <summary>
		/// After triggering the perk, restores the non-perk layout for the pickup, clamp and
		/// loadout buttons, matching the first three clamps of the normal-layout branch in
		/// OnUpdateValues.
		/// </summary>
		[Callable]
		private void ButtonUseBattlePerk()
		{
			if (_inputController != null)
			{
				_inputController.IsBattlePerkButtonPressed = true;
			}
			
			ClampButton(_pickUpWeaponButton.GetComponent<RectTransform>(), ClampButtonType.Center);
			ClampButton(_clampButtonRect, ClampButtonType.Center);
			ClampButton(_openLoadoutDropButton, ClampButtonType.AltBottom);
			
			HandleActiveDeleteWithoutPenaltyButton();
		}
		
		[Callable]
		private void ButtonUseAdrenaline()
		{
			if (_inputController != null)
			{
				_inputController.IsAdrenalineShotActive = true;
			}
		}
		
		[Callable]
		private void ButtonPlantOrDefuseBomb(bool state)
		{
			if (_inputController != null)
			{
				_inputController.IsBombPlantOrDefuseActive = state;
			}
		}

		/// <summary>
		/// With the gamepad flag, opening the window hides the pickup button and all three
		/// indicator buttons and moves the clamp button to the right-side slot. Without the flag it
		/// applies the perk-ready layout used in OnUpdateValues.
		/// </summary>
		[Callable]
		private void ButtonOpenLoadoutDropWindow()
		{
			if (_loadoutViewModel != null)
			{
				_loadoutViewModel.OnClickOpenButton();
				
				if (YandexGamesManager.InitialGamepadInputEnabled)
				{
					Debug.LogWarning("HIDE BTN");
					_pickUpWeaponButton.gameObject.SetActive(false);
					
					ClampButton(_clampButtonRect, ClampButtonType.PositionRightRect);
					
					_comingSoonButton.gameObject.SetActive(false);
					_openLoadoutDropButton.gameObject.SetActive(false);
					_openBuyStationButton.gameObject.SetActive(false);
				}
				else
				{
					ClampButton(_pickUpWeaponButton.GetComponent<RectTransform>(), ClampButtonType.AltCenter);
					ClampButton(_clampButtonRect, ClampButtonType.AltBottom);
					ClampButton(_openLoadoutDropButton, ClampButtonType.CenterBottom);
					ClampButton(_pickUpWeaponButton.GetComponent<RectTransform>(), ClampButtonType.CenterBottom);
				}
			}
		}
		
		[Callable]
		private void ButtonOpenBuyStationWindow()
		{
		}

		/// <summary>
		/// Does the same as ButtonPickUpWeapon: it sets the pickup flag.
		/// </summary>
		[Callable]
		private void ButtonDoubleTap()
		{
			if (_inputController != null)
			{
				_inputController.IsPickingUpWeapon = true;
			}
		}
		
		[Callable]
		private void ButtonLoadout()
		{
			if (_inputController != null)
			{
				_inputController.IsWeaponAnimationSelectionPressed = true;
			}
		}
		
		#endregion

		/// <summary>
		/// Disables the no-return joystick only when the last frame's bindables show the player is
		/// not downed, not shooting and not inspecting; otherwise it re-enables it.
		/// </summary>
		private void HandleActiveDeleteWithoutPenaltyButton()
		{
			if (IsDowned == false && IsShooting == false && IsInspect == false)
			{
				_joystickView.JoystickWithoutNoReturnView.DisableJoystick.Value = true;
			}
			else
			{
				_joystickView.JoystickWithoutNoReturnView.DisableJoystick.Value = false;
			}
		}

		
		/// <summary>
		/// Hides the base Awake and loads the denied sound item through the audio manager when the
		/// component starts.
		/// </summary>
		private new void Awake()
		{
			_deniedSound = AudioManager.LoadAudioItem(_deniedSound, true);
		}
	}
}
