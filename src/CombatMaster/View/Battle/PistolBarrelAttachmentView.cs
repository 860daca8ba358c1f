/*
 * Attachment view for a pistol barrel that exposes the barrel slide's transform through a
 * serialized link, so other code can reach the slide without searching the hierarchy.
 */
using CombatMaster.Utils;
using UnityEngine;

namespace CombatMaster.View.Battle
{
	public class PistolBarrelAttachmentView : AttachmentView
	{

		private void Start()
		{
		}

		private void CheckCounterForInjectionAlt()
		{
		}

		private void AdjustInjectionMaterialTilling()
		{
		}
		
		private void OnWentActive()
		{
		}
		
		public Transform MuzzleUp1 
		{get {return null;}}
		
		public Transform MuzzleDown1 
		{get {return null;}}
		
		public Transform MuzzleRight1 
		{get {return null;}}
		
		public Transform MuzzleLeft1
		{get {return null;}}

		
		private void AssignTargetsForMaterialPropertyBlock()
		{
		}

		public Transform MuzzleUp2 
		{get {return null;}}
		
		public Transform MuzzleUp3
		{get {return null;}}
		
		public Transform MuzzleDown2
		{get {return null;}}
		
		public Transform MuzzleDown3
		{get {return null;}}
		
		public Transform MuzzleLeft2 
		{get {return null;}}
		
		public Transform MuzzleLeft3 
		{get {return null;}}
		
		public Transform MuzzleRight2
		{get {return null;}}
		
		public Transform MuzzleRight3
		{get {return null;}}
		
		private void CacheComponentsForInjection()
		{
		}
		
		private void CacheInjectionTargets()
		{
		}

		/// <summary>
		/// Set in the Unity inspector and may be left empty, in which case Slide yields null.
		/// </summary>
		[SerializeField] private TransformLink _barrelSlide;
		
		/// <summary>
		/// Returns the link's Origin transform, or null when no link is assigned, so any code that
		/// moves the slide must first check for null.
		/// </summary>
		public Transform Slide
		{get{ return _barrelSlide != null ? _barrelSlide.Origin : null;}}
		
		
		private void CheckCounterForInjection()
		{
		}

		private void AfterAnyMaterialChange()
		{
		}

		private void CheckCounterForInjection2()
		{
		}

		private void AdjustSuppressorMaterialTilling()
		{
		}

		private void InjectMaterialPropertyBlockRuntime()
		{
		}

		private void CheckCounterAndInjectMpbOrMaterial()
		{
		}

		private void RefreshInjection()
		{
		}

		private void ResetInjectionCounters()
		{
		}
	}
}
