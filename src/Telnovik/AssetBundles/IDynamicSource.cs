/*
 * Contract for types that produce a list of Unity objects when asked.
 */
using System.Collections.Generic;

using Object = UnityEngine.Object;

namespace Telnovik.AssetBundles
{
	public interface IDynamicSource
	{
		List<Object> CollectAssets();
	}
}
