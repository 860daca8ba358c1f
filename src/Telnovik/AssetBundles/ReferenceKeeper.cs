/*
 * Component whose public list holds references to Unity objects.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Object = UnityEngine.Object;

namespace Telnovik.AssetBundles
{
	public class ReferenceKeeper : MonoBehaviour
	{
		public List<Object> Objects;
	}
}
