/*
 * Keeps a static list of named string values for each object. SetTraceValue adds an entry or
 * overwrites one with the same name, and the getters read back a single value or the whole list,
 * returning null when nothing matches.
 */
using System.Collections.Generic;

namespace Telnovik.Utils
{
	public static class Tracer
	{
		public static void SetTraceValue(object obj, string name, string value)
		{
			List<Tracer.TraceData> list;
			if (!Tracer._traceData.TryGetValue(obj, out list))
			{
				list = new List<Tracer.TraceData>();
				Tracer._traceData.Add(obj, list);
			}
			int num = list.FindIndex((Tracer.TraceData l) => l.Name == name);
			if (num >= 0)
			{
				// TraceData is a struct, so the copy is changed and then written back; changing
				// only the copy would leave the stored entry as it was.
				Tracer.TraceData traceData = list[num];
				traceData.Value = value;
				list[num] = traceData;
				return;
			}
			list.Add(new Tracer.TraceData
			{
				Name = name,
				Value = value
			});
		}

		public static string GetTraceValue(object obj, string name)
		{
			List<Tracer.TraceData> list;
			if (!Tracer._traceData.TryGetValue(obj, out list))
			{
				return null;
			}
			int num = list.FindIndex((Tracer.TraceData l) => l.Name == name);
			if (num < 0)
			{
				return null;
			}
			return list[num].Value;
		}

		public static List<Tracer.TraceData> GetTraceValues(object obj)
		{
			List<Tracer.TraceData> list;
			if (!Tracer._traceData.TryGetValue(obj, out list))
			{
				return null;
			}
			// Returns the stored list itself, so a caller's edits to it change the trace data.
			return list;
		}

		private static readonly Dictionary<object, List<Tracer.TraceData>> _traceData = new Dictionary<object, List<Tracer.TraceData>>();

		public struct TraceData
		{
			public string Name;

			public string Value;
		}
	}
}
