/*
 * Field-only Unity property attribute whose KindString is recomputed from Kind on each read.
 */
using System;
using UnityEngine;

namespace Telnovik.Utils
{
	[AttributeUsage(AttributeTargets.Field)]
	public class UnitsAttribute : PropertyAttribute
	{
		public string KindString
		{
			get
			{
				return this.Kind.GetKindString();
			}
		}

		public UnitKind Kind;
	}
}
