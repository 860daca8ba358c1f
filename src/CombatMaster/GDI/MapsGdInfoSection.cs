/*
 * Declares a Unity asset section, creatable from the editor's asset menu, that holds a
 * byte-to-byte lookup keyed by category.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
	[CreateAssetMenu(fileName = "MapsGdInfoSection", menuName = "CombatMaster/GDI/Sections/MapsGdInfoSection")]
	[Serializable]
	public class MapsGdInfoSection : GdInfoSection
	{
		public Dictionary<byte, byte> BitsElementByCategory { get; private set; }

		/// <summary>
		/// The empty body means building from a runtime object changes nothing in this section.
		/// </summary>
		public override void CreateInfoFromRuntime(GDInfoRuntime runtime)
		{
		}

		public MapsGdInfoSection()
		{
		}
	}
}
