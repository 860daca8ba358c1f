using System.Collections.Generic;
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
    private static readonly List<Material> _blpsListT;
    private static readonly List<Material> _camoListT;
    public abstract UniTask UpdateWeaponData(WeaponData weaponData, WeaponUpdateFlags flags = WeaponUpdateFlags.None, bool force = false);
    public abstract UniTask UpdateBlueprints(WeaponData weaponData, WeaponUpdateFlags flags = WeaponUpdateFlags.None, bool force = false);

    public EntityType WeaponId
    {
      get => default;
      set
      {
      }
    }

    public Animator Animator => null;
    public Transform HorizontalGunsmithPoint => null;
    public Transform VerticalGunsmithPoint => null;

    public List<Renderer> Renderers
    {
      get => null;
      private set
      {
      }
    }

    public List<GameObject> Items
    {
      get => null;
      private set
      {
      }
    }

    public List<LODGroup> LodGroups
    {
      get => null;
      private set
      {
      }
    }

    protected virtual List<Renderer> DefaultBoundsIgnoreRenderers => null;

    public bool IsVisible
    {
      get => default;
      set
      {
      }
    }

    public virtual void Initialize()
    {
    }

    protected virtual void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
    }

    private void Update()
    {
    }

    protected void RefreshRenderers()
    {
    }

    public void SetForceLod0(bool value)
    {
    }

    public Bounds GetRendererBounds() => default;

    protected void ApplyCamo()
    {
    }

    protected void ApplyBlueprints()
    {
    }

    private void SetLodState(LodState state)
    {
    }

    static WeaponView()
    {
    }
  }
}
