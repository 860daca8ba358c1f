/*
 * Groups every renderer under a weapon attachment by the material it shares, so whole groups can
 * be switched to another material and later put back. It also finds named attachment joints, first
 * from inspector-assigned transforms and then by searching child transforms by name, and it
 * computes world-space bounds over the cached renderers. Initialize (or CacheLoDsAndMaterials)
 * must run first, because MaterialDataList stays empty until then. Before that, Renderers yields
 * nothing, SetDefaultMaterials does nothing and GetRenderBounds returns a zero-size box at the
 * pivot.
 */
using System.Collections.Generic;
using System.Linq;
using CombatMaster.GDI;
using UnityEngine;

namespace CombatMaster.View.Battle
{
	public class AttachmentView : MonoBehaviour, IAttachmentView
	{
		/// <summary>
		/// One group of renderers that shared the same material when caching ran; that material is
		/// kept as the group's default.
		/// </summary>
		public class MaterialData
		{
			private readonly Material _defaultMaterial;

			private readonly List<Renderer> _renderers;

			public IEnumerable<Renderer> Renderers => this._renderers;

			public MaterialData(Material defaultMaterial, List<Renderer> renderers)
			{
				_defaultMaterial = defaultMaterial;
				_renderers = renderers;
			}

			public void RestoreDefaultMaterial()
			{
				SetMaterial(_defaultMaterial);
			}

			/// <summary>
			/// Assigns to sharedMaterial, so the material is changed in place on each renderer
			/// without creating a per-renderer material instance.
			/// </summary>
			public void SetMaterial(Material material)
			{
				foreach (var renderer in _renderers)
					renderer.sharedMaterial = material;
			}

			public Material GetDefaultMaterial()
			{
				return _defaultMaterial;
			}

			public void ApplyMaterial(Material material)
			{
			}

			public IEnumerable<Renderer> GetRenderers()
			{
				return _renderers;
			}

			public IEnumerable<Renderer> GetAllRenderers()
			{
				return _renderers;
			}

			public Material GetOriginalMaterial()
			{
				return _defaultMaterial;
			}

			public void AssignMaterial(Material material)
			{
			}

			public Material DefaultMaterial => this._defaultMaterial;

			public void ReplaceMaterial(Material material)
			{
			}

			public IEnumerable<Renderer> GetRendererList()
			{
				return _renderers;
			}

			public void OverrideMaterial(Material material)
			{
			}

			public void ResetMaterials()
			{
			}

			public void Refresh()
			{
			}

			public IEnumerable<Renderer> EnumerateRenderers()
			{
				return _renderers;
			}

			public void EnableRenderers()
			{
			}

			public void SwapMaterial(Material material)
			{
			}

			public Material GetBaseMaterial()
			{
				return _defaultMaterial;
			}

			public void DisableRenderers()
			{
			}

			public void ShowRenderers()
			{
			}

			public void HideRenderers()
			{
			}

			public void Clear()
			{
			}

			public void ChangeMaterial(Material material)
			{
			}

			public void UpdateRenderers()
			{
			}
		}

		/// <summary>
		/// Filled by CacheMaterials with one entry per distinct shared material, and read by
		/// Renderers and SetDefaultMaterials.
		/// </summary>
		public readonly List<MaterialData> MaterialDataList = new List<MaterialData>();

		[SerializeField]
		[Header("Joints")]
		protected Transform _receiverJoint;

		[SerializeField]
		protected Transform _triggerJoint;

		[SerializeField]
		protected Transform _barrelJoint;

		[SerializeField]
		protected Transform _scopeJoint;

		[SerializeField]
		protected Transform _stockJoint;

		[SerializeField]
		protected Transform _gripJoint;

		[SerializeField]
		protected Transform _laserJoint;

		[SerializeField]
		protected Transform _magazineJoint;

		[SerializeField]
		protected Transform _muzzleJoint;

		[SerializeField]
		protected Transform _handguardMuzzleJoint;

		[SerializeField]
		protected Transform _underbarrelJoint;

		[SerializeField]
		protected Transform _ironsightFrontJoint;

		[SerializeField]
		protected Transform _ironsightTriangleFront;

		[SerializeField]
		protected Transform _ironsightBackJoint;

		[SerializeField]
		protected Transform _scopeRailJoint;

		/// <summary>
		/// Starts from a zero-size box at the pivot, so the pivot is always inside the result. For
		/// example, with the pivot at x=0 and one renderer of size 1 centred at x=2, the box spans
		/// x=0 to 2.5, giving centre 1.25 and size 2.5.
		/// </summary>
		public Bounds GetRenderBounds()
		{
			var bounds = new Bounds(transform.position, Vector3.zero);
			foreach (var renderer in Renderers)
				bounds.Encapsulate(renderer.bounds);
			return bounds;
		}

		/// <summary>
		/// Matches jointName against the WeaponInfo name constants to pick an inspector-assigned
		/// transform. Unknown names return null from the switch. entityType is only passed on to
		/// the fallback search.
		/// </summary>
		public virtual Transform GetCachedJoint(EntityType entityType, string jointName)
		{
			var joint = jointName switch
			{
				WeaponInfo.ReceiverJointName => _receiverJoint,
				WeaponInfo.TriggerJointName => _triggerJoint,
				WeaponInfo.BarrelJointName => _barrelJoint,
				WeaponInfo.ScopeJointName => _scopeJoint,
				WeaponInfo.StockJointName => _stockJoint,
				WeaponInfo.GripJointName => _gripJoint,
				WeaponInfo.LaserJointName => _laserJoint,
				WeaponInfo.MagazineJointName => _magazineJoint,
				WeaponInfo.MuzzleJointName => _muzzleJoint,
				WeaponInfo.HandguardMuzzleJointName => _handguardMuzzleJoint,
				WeaponInfo.UnderbarrelJointName => _underbarrelJoint,
				WeaponInfo.IronsightJointFront => _ironsightFrontJoint,
				WeaponInfo.IronsightTriangleJointFront => _ironsightTriangleFront,
				WeaponInfo.IronsightJointBack => _ironsightBackJoint,
				WeaponInfo.ScopeRailJointName => _scopeRailJoint,
				_ => null
			};
			// Unity's overloaded null check also treats destroyed transforms as missing.
			// Unassigned fields, destroyed transforms and unknown names all fall back to the
			// hierarchy search by name.
			return joint != null ? joint : FindJointRecursive(entityType, jointName);
		}

		/// <summary>
		/// Puts each group back to the material it had when caching ran, undoing any earlier
		/// SetMaterial calls.
		/// </summary>
		public void SetDefaultMaterials()
		{
			foreach (var data in MaterialDataList)
				data.RestoreDefaultMaterial();
		}

		/// <summary>
		/// Lazily flattens all groups and is re-evaluated on each enumeration, so it reflects the
		/// latest CacheMaterials call.
		/// </summary>
		public IEnumerable<Renderer> Renderers => MaterialDataList.SelectMany(x => x.Renderers);

		public IEnumerable<Renderer> GetRenderers()
		{
			return null;
		}

		public IEnumerable<Renderer> GetAllRenderers()
		{
			return null;
		}

		public Bounds CalculateRenderBounds()
		{
			return default(Bounds);
		}

		public virtual void Initialize()
		{
			CacheLoDsAndMaterials();
		}

		public virtual void ResetView()
		{
		}

		private int GetLodIndex(LODGroup lodGroup)
		{
			return default(int);
		}

		public Bounds GetLocalRenderBounds()
		{
			return default(Bounds);
		}

		private int GetHighestLodIndex(LODGroup lodGroup)
		{
			return default(int);
		}

		private int GetLowestLodIndex(LODGroup lodGroup)
		{
			return default(int);
		}

		public void RestoreMaterials()
		{
		}

		private int GetActiveLodIndex(LODGroup lodGroup)
		{
			return default(int);
		}

		public IEnumerable<Renderer> GetActiveRenderers()
		{
			return null;
		}

		public void EnableRenderers()
		{
		}

		public void DisableRenderers()
		{
		}

		public IEnumerable<Renderer> GetVisibleRenderers()
		{
			return null;
		}

		public IEnumerable<Renderer> GetLodRenderers()
		{
			return null;
		}

		private int GetLodCount(LODGroup lodGroup)
		{
			return default(int);
		}

		public virtual Transform FindJoint(EntityType entityType, string jointName)
		{
			return null;
		}

		public void ShowRenderers()
		{
		}

		public virtual Transform GetJoint(EntityType entityType, string jointName)
		{
			return null;
		}

		public virtual void RefreshView()
		{
		}

		public void HideRenderers()
		{
		}

		public void ClearCache()
		{
		}

		public void UpdateLods()
		{
		}

		public IEnumerable<Renderer> GetHighestLodRenderers()
		{
			return null;
		}

		public IEnumerable<Renderer> GetLowestLodRenderers()
		{
			return null;
		}

		private int GetCurrentLodIndex(LODGroup lodGroup)
		{
			return default(int);
		}

		public virtual Transform FindCachedJoint(EntityType entityType, string jointName)
		{
			return null;
		}

		public Bounds GetLodRenderBounds()
		{
			return default(Bounds);
		}

		public void ForceHighestLod()
		{
		}

		public IEnumerable<Renderer> GetCachedRenderers()
		{
			return null;
		}

		public IEnumerable<Renderer> EnumerateRenderers()
		{
			return null;
		}

		/// <summary>
		/// Includes renderers on inactive children, so parts that are hidden at startup still get
		/// grouped and restored.
		/// </summary>
		public virtual void CacheLoDsAndMaterials()
		{
			CacheMaterials(GetComponentsInChildren<Renderer>(true));
		}

		/// <summary>
		/// Clearing first stops repeated calls from adding duplicate groups. Grouping is by the
		/// current shared material: for three renderers where two use material A and one uses B,
		/// the list ends up with two entries, A holding two renderers and B holding one. Renderers
		/// with no material form their own group under a null key.
		/// </summary>
		protected void CacheMaterials(IEnumerable<Renderer> renderers)
		{
			MaterialDataList.Clear();
			foreach (var group in renderers.GroupBy(r => r.sharedMaterial))
				MaterialDataList.Add(new MaterialData(group.Key, group.ToList()));
		}

		public virtual Transform GetJointByName(EntityType entityType, string jointName)
		{
			return null;
		}

		public Bounds GetCombinedBounds()
		{
			return default(Bounds);
		}

		public void ResetLods()
		{
		}

		public void RefreshMaterials()
		{
		}

		/// <summary>
		/// Searches this object and all descendants, including inactive ones, for an exact name
		/// match. It returns the first match in hierarchy order, or null if none is found. A new
		/// component array is built on every call, which is why GetCachedJoint tries the assigned
		/// fields first.
		/// </summary>
		public virtual Transform FindJointRecursive(EntityType entityType, string jointName)
		{
			return GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == jointName);
		}

		public virtual Transform GetJointOrDefault(EntityType entityType, string jointName)
		{
			return null;
		}
	}
}
