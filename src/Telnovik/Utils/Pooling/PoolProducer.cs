using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace Telnovik.Utils.Pooling
{
    public static class PoolProducer
    {
        // Scene objects made by pools; a pool that destroys its cache takes them out
        public static readonly HashSet<Object> SceneObjects = new HashSet<Object>();
    }
}
