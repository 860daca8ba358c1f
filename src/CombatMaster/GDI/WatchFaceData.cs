/*
 * Pairs a watch face type with a highlight flag for JSON serialization.
 */
using System;
using Newtonsoft.Json;

namespace CombatMaster.GDI
{
    [Serializable]
    public struct WatchFaceData
    {
		[JsonProperty]
		public WatchFaceType FaceType;

		[JsonProperty]
		public bool Highlight;
    }
}
