/*
 * Tests the pooling helpers. A test-only Pool fills in Get on top of PoolBase: it counts each use,
 * makes a fresh CachedObject when the cache is empty, and otherwise pops one and notifies it. The
 * tests check that objects are put back and handed out again, that objects beyond the capacity are
 * destroyed or left alone depending on their kind, that Clear destroys what is cached, and that a
 * disposed TempList comes back from the pool empty but keeps its grown storage.
 */
using Telnovik.Utils.Pooling;
using UnityEngine;
using Xunit;

namespace CombatMaster.Tests
{
    public class UtilsPoolTests : EngineTest
    {
        // PoolBase is the library's base: its caller hands in the concrete pool, as this one does
        private sealed class Pool : PoolBase
        {
            public Pool(int maxCapacity) => MaxCapacity = maxCapacity;

            public override object Get()
            {
                UsedObjects++;
                // An empty cache makes a new entry around a fresh Preloaded component; otherwise
                // the last object put back is handed out first.
                if (Cache.Count == 0) return new CachedObject(new GameObject("pooled").AddComponent<Preloaded>());
                var item = (IPoolable)Cache.Pop();
                item.OnGetFromPool();
                return item;
            }
        }

        /// <summary>
        /// Marked with IInstantiate, which is what sets pool-made entries apart from Plain ones
        /// when the pool overflows.
        /// </summary>
        private sealed class Preloaded : MonoBehaviour, IInstantiate { }

        private sealed class Plain : MonoBehaviour { }

        private sealed class SceneItem : MonoBehaviour, IPoolable
        {
            public int PoolId { get; set; }
            public bool IsCached { get; set; }
            public void OnGetFromPool() { }
            public void OnPutToPool() { }
            /// <summary>
            /// ResetObject only flags the item as cached, so the pool's own handling decides
            /// everything else about it.
            /// </summary>
            public void ResetObject() => IsCached = true;
            public void SelfDestroy() => Destroy(gameObject);
        }

        [Fact]
        public void Pool_PutsBackAndHandsTheSameObjectOut()
        {
            var pool = new Pool(100);
            var first = (CachedObject)pool.Get();
            pool.Put(first);
            // Put caches the entry and deactivates its GameObject; Get hands back the same entry
            // and reactivates it.
            Assert.Equal((1, true, false), (pool.Count, first.IsCached, first.Component.gameObject.activeSelf));
            Assert.Same(first, pool.Get());
            Assert.Equal((0, false, true), (pool.Count, first.IsCached, first.Component.gameObject.activeSelf));
        }

        [Fact]
        public void Pool_OverflowDestroysAndClearEmptiesTheCache()
        {
            // TotalCount is static and shared across tests, so it is reset before counting.
            CachedObject.TotalCount = 0;
            var pool = new Pool(5);
            var a = (CachedObject)pool.Get();
            var b = (CachedObject)pool.Get();
            var plain = new CachedObject(new GameObject("plain").AddComponent<Plain>()); // 3 entries made
            var item = new GameObject("item").AddComponent<SceneItem>();
            PoolProducer.SceneObjects.Add(item);
            pool.Put(a);
            pool.Put(item);
            pool.Put(b);     // 3 made + 2 cached reach 5: destroyed, not cached
            pool.Put(plain); // over too, but not a delayed-preload object: left alone
            Engine.Frame();
            // b was destroyed rather than cached, plain survived, and the cache holds a and item.
            Assert.Equal((2, false, true), (pool.Count, (bool)b.Component, (bool)plain.Component));

            pool.Clear();
            Engine.Frame();
            // Clear empties the cache and resets UsedObjects; only one CachedObject is still
            // counted.
            Assert.Equal((0, 1, 0), (pool.Count, CachedObject.TotalCount, pool.UsedObjects));
            // The cached a and item were destroyed, and item was also dropped from the
            // scene-object list.
            Assert.False(a.Component || item || PoolProducer.SceneObjects.Contains(item));
        }

        [Fact]
        public void TempList_GrowsAndComesBackEmptyFromThePool()
        {
            // The capacity of 1 is only a starting size; adding five strings grows the list.
            var list = TempList<string>.Rent(1);
            foreach (var s in new[] { "a", "b", "c", "d", "e" }) list.Add(s);
            Assert.Equal(new[] { "a", "b", "c", "d", "e" }, list);
            list.Dispose();
            var again = TempList<string>.Rent(1);
            Assert.Empty(again);
            Assert.Null(again[4]); // the first list's grown storage, emptied (a new one would hold 1)
            again.Dispose();
        }
    }
}
