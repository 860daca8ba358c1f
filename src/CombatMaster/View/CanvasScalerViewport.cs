/*
 * Extends Unity's CanvasScaler on a Canvas but overrides its enable, disable and screen-size
 * scaling hooks with empty bodies, so that base behaviour is skipped. Every numbered GetValue
 * method and the Value property return 0f, whatever the serialized flags or screen size.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View
{
	/// <summary>
	/// RequireComponent makes Unity add a Canvas, and ExecuteInEditMode runs these callbacks in the
	/// editor too.
	/// </summary>
	[RequireComponent(typeof(Canvas))]
	[ExecuteInEditMode]
	public class CanvasScalerViewport : CanvasScaler
	{
		public static readonly Action OnScaleUiChanged;

		[SerializeField]
		private bool _manualSetWidthOrHeight;

		[SerializeField]
		private bool _constantWidthOrHeight;

		private Canvas _canvas;

		/// <summary>
		/// All GetValue methods and Value return a constant 0f, so any caller reads zero.
		/// </summary>
		public float GetValue1()
		{
			return 0f;
		}

		public float GetValue2()
		{
			return 0f;
		}

		public float GetValue3()
		{
			return 0f;
		}

		public float GetValue4()
		{
			return 0f;
		}

		public float GetValue5()
		{
			return 0f;
		}

		public float GetValue6()
		{
			return 0f;
		}

		/// <summary>
		/// base.OnEnable is not called, so the base setup on enable does not run.
		/// </summary>
		protected override void OnEnable()
		{
		}

		public float GetValue7()
		{
			return 0f;
		}

		public float GetValue8()
		{
			return 0f;
		}

		public float GetValue9()
		{
			return 0f;
		}

		public float GetValue10()
		{
			return 0f;
		}

		public float GetValue11()
		{
			return 0f;
		}

		public float GetValue12()
		{
			return 0f;
		}

		public float GetValue13()
		{
			return 0f;
		}

		public float Value
		{
			get
			{
				return 0f;
			}
		}

		public float GetValue14()
		{
			return 0f;
		}

		public float GetValue15()
		{
			return 0f;
		}

		public float GetValue16()
		{
			return 0f;
		}

		public float GetValue17()
		{
			return 0f;
		}

		public float GetValue18()
		{
			return 0f;
		}

		public float GetValue19()
		{
			return 0f;
		}

		public float GetValue20()
		{
			return 0f;
		}

		/// <summary>
		/// In ScaleWithScreenSize mode this replaces the base scaling, so the scale factor is not
		/// changed here.
		/// </summary>
		protected override void HandleScaleWithScreenSize()
		{
		}

		/// <summary>
		/// base.OnDisable is not called, so the base cleanup on disable does not run.
		/// </summary>
		protected override void OnDisable()
		{
		}

		public float GetValue21()
		{
			return 0f;
		}

		public float GetValue22()
		{
			return 0f;
		}

		public float GetValue23()
		{
			return 0f;
		}
	}
}
