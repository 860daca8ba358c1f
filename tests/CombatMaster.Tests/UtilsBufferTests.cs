/*
 * Checks the fixed-size struct buffers: the StructArrayN types for indexing, enumeration, padding
 * and equality, and the StructListN types for insert and remove order, bounds and capacity errors,
 * and refusal of changes during enumeration. The last test enumerates buffers stored on the heap
 * while forcing compacting collections, so enumeration must stay correct after the collector has
 * moved them.
 */
using System;
using System.Collections.Generic;
using Telnovik.Utils.StructBuffer;
using Xunit;

namespace CombatMaster.Tests
{
    public class UtilsBufferTests
    {
        [Fact]
        public void StructArrays_WriteReadAndEnumerate()
        {
            var a3 = new StructArray3<int>(new[] { 4, 5 }); // the tail is padded with element 0
            a3[2] = 9;
            var seen = new List<int>();
            foreach (var v in a3) seen.Add(v);
            Assert.Equal(new[] { 4, 5, 9 }, seen);
            // == compares element by element, so an array written in place equals one built from
            // the same values.
            Assert.True(a3 == new StructArray3<int>(new[] { 4, 5, 9 }));

            var a8 = new StructArray8<int>(new[] { 1, 2 });
            a8[7] = 3;
            seen.Clear();
            foreach (var v in a8) seen.Add(v);
            // Elements that were never written read as 0.
            Assert.Equal(new[] { 1, 2, 0, 0, 0, 0, 0, 3 }, seen);

            var a10 = new StructArray10<ushort>(new ushort[] { 1, 2 });
            var a256 = new StructArray256<int>();
            a256[255] = 42;
            var count = 0;
            var sum = 0;
            foreach (var v in a256)
            {
                count++;
                sum += v;
            }
            foreach (var v in a10) sum += v;
            // Only element 255 of a256 is set, so it contributes 42 over 256 steps. a10 is padded
            // with its element 0, so its ten values are 1, 2 and eight 1s, which sum to 11.
            Assert.Equal((256, 42 + 1 + 2 + 8 * 1), (count, sum));
        }

        [Fact]
        public void StructList_InsertAndRemoveKeepOrder()
        {
            var list = new StructList10<int>();
            list.Add(1);
            list.Add(3);
            list.Insert(1, 2);
            list.Insert(0, 0);
            list.Insert(4, 4); // at Count: appends
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Items(list));
            list.RemoveAt(1);
            // RemoveAt(1) leaves 0, 2, 3, 4, and RemoveRange(2, 2) then drops 3 and 4, shifting
            // nothing further.
            list.RemoveRange(2, 2);
            list[1] = 5;
            Assert.Equal(new[] { 0, 5 }, Items(list));
            Assert.True(list.Contains(5) && !list.Contains(2));
        }

        [Fact]
        public void Buffers_RefuseBadIndexFullListAndChangeWhileEnumerating()
        {
            var a3 = new StructArray3<int>();
            var a9 = new StructArray9<int>();
            var a256 = new StructArray256<int>();
            Assert.Throws<IndexOutOfRangeException>(() => a3[3]);
            Assert.Throws<IndexOutOfRangeException>(() => { a3[-1] = 1; });
            Assert.Throws<IndexOutOfRangeException>(() => a9[9]);
            Assert.Throws<IndexOutOfRangeException>(() => { a256[256] = 1; });

            var list = new StructList6<int>();
            list.Add(0);
            Assert.Throws<IndexOutOfRangeException>(() => list[1]); // within capacity, past Count
            // Insert accepts an index up to Count but not past it.
            Assert.Throws<IndexOutOfRangeException>(() => list.Insert(2, 0));
            for (var i = 1; i < 6; i++) list.Add(i);
            // Six items fill a StructList6, so a seventh Add throws instead of growing.
            Assert.Throws<InvalidOperationException>(() => list.Add(6));
            // Removing through the list copy during its own enumeration is detected on the next
            // step.
            Assert.Throws<InvalidOperationException>(() => { var l = list; foreach (var v in l) l.RemoveAt(0); });
        }

        [Fact]
        public void Buffers_EnumerateInPlaceWhileTheCollectorMovesThem()
        {
            GC.Collect();
            for (var i = 0; i < 100; i++) _ = new byte[100]; // dead ahead of the buffers: compacting moves them
            // Single-element arrays put each buffer on the heap, where a compacting collection can
            // move it under its enumerator.
            var a3 = new[] { new StructArray3<int>(new[] { 1, 2, 3 }) };
            var a8 = new[] { new StructArray8<int>(new[] { 1, 2, 3 }) };
            var list = new StructList10<int>[1];
            for (var i = 1; i <= 3; i++) list[0].Add(i);
            var e3 = a3[0].GetEnumerator();
            var e8 = a8[0].GetEnumerator();
            var el = list[0].GetEnumerator();
            var seen = new List<int>();
            // The non-short-circuiting & advances all three enumerators on every step, even after
            // one of them stops.
            while (e3.MoveNext() & e8.MoveNext() & el.MoveNext())
            {
                seen.AddRange(new[] { e3.Current, e8.Current, el.Current });
                GC.Collect(2, GCCollectionMode.Forced, true, true);
                // Filling fresh arrays with -7 would show up in the output if an enumerator read
                // from the buffer's old location.
                for (var i = 0; i < 2000; i++) Array.Fill(new int[1000], -7); // the freed memory is reused
            }
            Assert.Equal(new[] { 1, 1, 1, 2, 2, 2, 3, 3, 3 }, seen);
        }

        private static int[] Items(StructList10<int> list)
        {
            var items = new List<int>();
            foreach (var v in list) items.Add(v);
            return items.ToArray();
        }
    }
}
