/*
 * Base Unity component for a weapon's visual model. It collects its child renderers, their game
 * objects and its LOD groups when enabled, then uses those cached lists to measure bounds, force
 * LOD levels, toggle visibility and tint materials with a detail color. RefreshRenderers has to
 * run before the IsVisible setter, GetRendererBounds, ApplyBlueprints or SetForceLod0 are used,
 * because they read the lists directly. Re-tinting waits until Update sees the material dirty flag
 * set and a subclass has assigned weapon data. The static scratch lists and shader property IDs
 * are shared by every instance.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.Battle
{
  public abstract class WeaponView : MonoBehaviour, IWeaponView
  {
    [SerializeField]
    [HideInInspector]
    private EntityType _weaponId;
    public bool IsLeftWeapon;
    [SerializeField]
    protected Animator _animator;
    [SerializeField]
    [FormerlySerializedAs("_gunsmithPoint")]
    protected Transform _horizontalGunsmithPoint;
    [SerializeField]
    protected Transform _verticalGunsmithPoint;
    [SerializeField]
    protected List<Renderer> _boundsIgnoreRenderers;
    private List<Renderer> _renderers;
    private List<GameObject> _items;
    private List<LODGroup> _lodGroups;
    private bool? _forceLod0;
    private bool _isInitialized;
    /// <summary>
    /// Shared scratch list that GetRendererBounds clears and refills on each call, so it does not
    /// allocate a new list every time.
    /// </summary>
    private static readonly List<Renderer> _renderersBuffer;
    public static readonly int AlbedoProp;
    public static readonly int AlbedoColorProp;
    public static readonly int NormalProp;
    public static readonly int MetallicProp;
    public static readonly int SmoothnessProp;
    public static readonly int CamoProp;
    public static readonly int DetailMaskColorProp;
    public static readonly int CamoRotationSpeedProp;
    public static readonly int CamoOffsetXSpeedProp;
    public static readonly int CamoOffsetYSpeedProp;
    public static readonly int InvertCamoMaskProp;
    public static readonly int InvertDetailMaskColorProp;
    public static readonly int TintCamoProp;
    private bool _needsRefreshBounds;
    private bool _needsRefreshMaterials;
    /// <summary>
    /// Shared scratch list that ApplyBlueprints clears and refills with materials before tinting
    /// them.
    /// </summary>
    private static readonly List<Material> _blueprintMaterials;
    private static readonly List<Material> _camoMaterials;
    protected WeaponData _weaponData;
    public abstract UniTask UpdateWeaponData(WeaponData weaponData, WeaponUpdateFlags flags = WeaponUpdateFlags.None, bool force = false);
    public abstract UniTask UpdateBlueprints(WeaponData weaponData, WeaponUpdateFlags flags = WeaponUpdateFlags.None, bool force = false);

    public EntityType WeaponId
    {
      get => _weaponId;
      set
      {
        _weaponId = value;
      }
    }

    public Animator Animator => _animator;
    public Transform HorizontalGunsmithPoint => _horizontalGunsmithPoint;
    public Transform VerticalGunsmithPoint => _verticalGunsmithPoint;

    public List<Renderer> Renderers
    {
      get => _renderers;
      private set
      {
        _renderers = value;
      }
    }

    public List<GameObject> Items
    {
      get => _items;
      private set
      {
        _items = value;
      }
    }

    public List<LODGroup> LodGroups
    {
      get => _lodGroups;
      private set
      {
        _lodGroups = value;
      }
    }

    protected virtual List<Renderer> DefaultBoundsIgnoreRenderers => null;

    public bool IsVisible
    {
      // Returns false before the renderers have been collected, and true as soon as any one
      // renderer is enabled. The setter writes the same value to every renderer.
      get => _renderers != null && _renderers.Any(r => r.enabled);
      set
      {
        foreach (var renderer in _renderers)
          renderer.enabled = value;
      }
    }

    public virtual void Initialize()
    {
      // Because of this guard, OnEnable collects the hierarchy only once. Children added later are
      // not seen until RefreshRenderers runs again.
      if (_isInitialized)
        return;
      RefreshRenderers();
      _isInitialized = true;
    }

    protected virtual void OnEnable()
    {
      Initialize();
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
    }

    private void Update()
    {
      // The material dirty flag set by RefreshRenderers stays set until weapon data exists.
      // ApplyBlueprints then clears it.
      if (_needsRefreshMaterials && _weaponData != null)
        ApplyBlueprints();
    }

    protected void RefreshRenderers()
    {
      // Passing true also collects renderers on inactive children.
      Renderers = GetComponentsInChildren<Renderer>(true).ToList();
      Items = Renderers.Select(r => r.gameObject).Distinct().ToList();
      LodGroups = GetComponentsInChildren<LODGroup>(true).ToList();
      // A new renderer set makes both the cached bounds and the material tint stale.
      _needsRefreshBounds = _needsRefreshMaterials = true;
    }

    public void SetForceLod0(bool value)
    {
      _forceLod0 = value;
      // LODGroup.ForceLOD(0) pins the highest-detail level, and -1 hands selection back to Unity's
      // automatic LOD choice.
      SetLodState(value ? LodState.ForceLod0 : LodState.Auto);
    }

    public Bounds GetRendererBounds()
    {
      _renderersBuffer.Clear();
      // The ignore list is chosen in this order: the serialized list, then the subclass default,
      // then an empty list. Except also removes duplicate renderers.
      _renderersBuffer.AddRange(_renderers.Except(_boundsIgnoreRenderers ?? DefaultBoundsIgnoreRenderers ?? new List<Renderer>()));
      // When no renderers are left, the result is a zero-size box at this object's position.
      if (_renderersBuffer.Count == 0)
        return new Bounds(transform.position, Vector3.zero);
      // Starting from the first renderer's bounds, not an empty Bounds at the origin, keeps the
      // origin out of the result. For example, renderers spanning x=10..12 give 10..12, where an
      // origin-seeded box would give 0..12.
      var bounds = _renderersBuffer[0].bounds;
      foreach (var renderer in _renderersBuffer)
        bounds.Encapsulate(renderer.bounds);
      _needsRefreshBounds = false;
      return bounds;
    }

    protected void ApplyCamo()
    {
    }

    protected void ApplyBlueprints()
    {
      // If the entity table is missing or has no entry for the slot, detailColor is null and the
      // tint below falls back to white.
      var detailColor = GDI.Managers.GameBins.Entities?.Get<DetailColorAttachmentInfo>(_weaponData.GetAttachment(AttachmentSlot.DetailColor));
      _blueprintMaterials.Clear();
      foreach (var renderer in _renderers)
        _blueprintMaterials.AddRange(renderer.materials);
      foreach (var material in _blueprintMaterials)
        material.SetColor(DetailMaskColorProp, detailColor != null ? detailColor.Color : Color.white);
      _needsRefreshMaterials = false;
    }

    private void SetLodState(LodState state)
    {
      // Every LOD group gets the same forced level.
      foreach (var lodGroup in _lodGroups)
        lodGroup.ForceLOD(state == LodState.ForceLod0 ? 0 : -1);
    }

    static WeaponView()
    {
      _renderersBuffer = new List<Renderer>();
      _blueprintMaterials = new List<Material>();
      _camoMaterials = new List<Material>();
      // Shader property IDs are looked up once for the whole type, so SetColor calls do not hash
      // property names each time.
      AlbedoProp = Shader.PropertyToID("_Albedo");
      AlbedoColorProp = Shader.PropertyToID("_AlbedoColor");
      NormalProp = Shader.PropertyToID("_Normal");
      MetallicProp = Shader.PropertyToID("_Metallic");
      SmoothnessProp = Shader.PropertyToID("_Smoothness");
      CamoProp = Shader.PropertyToID("_Camo");
      DetailMaskColorProp = Shader.PropertyToID("_DetailMaskColor");
      CamoRotationSpeedProp = Shader.PropertyToID("_CamoRotationSpeed");
      CamoOffsetXSpeedProp = Shader.PropertyToID("_CamoOffsetXSpeed");
      CamoOffsetYSpeedProp = Shader.PropertyToID("_CamoOffsetYSpeed");
      InvertCamoMaskProp = Shader.PropertyToID("_InvertCamoMask");
      InvertDetailMaskColorProp = Shader.PropertyToID("_InvertDetailMaskColor");
      TintCamoProp = Shader.PropertyToID("_TintCamo");
    }
  }
}
