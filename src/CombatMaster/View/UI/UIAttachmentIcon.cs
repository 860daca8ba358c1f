/*
 * Defines a Unity UI component that holds Inspector-assigned images and one Transform per weapon
 * joint, and exposes virtual getters that take an entity type and category ID. In this class every
 * getter returns null and the two image properties yield null, whatever the arguments. The getters
 * keep no shared state between calls, so a derived class can override any subset of them
 * independently.
 */
using UnityEngine;
using UnityEngine.UI;
using CombatMaster.GDI;

namespace CombatMaster.View.UI
{
	/// <summary>
	/// ExecuteAlways lets this MonoBehaviour's Unity callbacks run in edit mode as well as in play
	/// mode.
	/// </summary>
	[ExecuteAlways]
	public class UIAttachmentIcon : MonoBehaviour
	{
		/// <summary>
		/// Serialized private fields are filled from the prefab or scene by Unity's serializer, not
		/// by code in this class.
		/// </summary>
		[SerializeField]
        private Image _baseImage;
        [SerializeField]
        private Image[] _images;

        /// <summary>
        /// These joint fields are protected, so derived classes can read them when overriding the
        /// matching getters.
        /// </summary>
        [Header("Joints")]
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
		protected Transform _ironsightTriangleFrontJoint;
        [SerializeField] 
		protected Transform _ironsightBackJoint;
        [SerializeField] 
		protected Transform _scopeRailJoint;

        /// <summary>
        /// Ignores both arguments and returns null; being virtual, a derived class can supply a
        /// real joint per entity type or category.
        /// </summary>
        public virtual Transform GetTriggerJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

		public virtual Transform GetBarrelJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

		public virtual Transform GetScopeJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

		public virtual Transform GetStockJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        public virtual Transform GetGripJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        public virtual Transform GetLaserJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

		public virtual Transform GetMagazineJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        public virtual Transform GetMuzzleJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than _baseImage; not virtual, so a subclass can only hide it, not
        /// override it.
        /// </summary>
        public Image baseImage => null;

        public virtual Transform GetHandguardMuzzleJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        public virtual Transform GetUnderbarrelJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        public virtual Transform GetIronsightFrontJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        public virtual Transform GetIronsightTriangleFrontJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

		public virtual Transform GetIronsightBackJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        public virtual Transform GetScopeRailJoint(EntityType entityType, string categoryID)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any input, like the named joint getters.
        /// </summary>
        public virtual Transform GetJointAttachment(EntityType entityType, string categoryID)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than _images.
        /// </summary>
        public Image[] images => null;
    }
}
