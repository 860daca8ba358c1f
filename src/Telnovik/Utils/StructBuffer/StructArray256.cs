/*
 * Provides a fixed-size, value-type array of 256 unmanaged elements stored inline, so it can sit
 * inside other structs and be used from Burst-compiled code without a managed array. The elements
 * are 256 separate fields, and the indexer reaches any of them by pinning the first field and
 * offsetting a pointer from it, which relies on the fields being laid out one after another. Reads
 * and writes first check the index through a helper that Burst strips, so that check runs only in
 * managed code. A nested enumerator works on a copy of the array and lets foreach walk all 256
 * slots in order.
 */
using System.Runtime.CompilerServices;
using Unity.Burst.CompilerServices;
using Unity.Burst;

namespace Telnovik.Utils.StructBuffer
{
    /// <summary>
    /// The struct holds no header, only the 256 elements, so assigning it or passing it by value
    /// copies every element. The unmanaged constraint is what allows taking a T* to the fields.
    /// </summary>
    public struct StructArray256<T> where T : unmanaged
    {
        /// <summary>
        /// There is no separate count of used elements: every slot is part of the array, and slots
        /// never written hold default(T).
        /// </summary>
        public const int Length = 256;

        /// <summary>
        /// Element 0 is the base address for all indexed access, and element i is read at pointer
        /// offset i from here. These fields must stay in order, all of type T, with no other fields
        /// between them.
        /// </summary>
        readonly T m_Element0;
        readonly T m_Element1;
        readonly T m_Element2;
        readonly T m_Element3;
        readonly T m_Element4;
        readonly T m_Element5;
        readonly T m_Element6;
        readonly T m_Element7;
        readonly T m_Element8;
        readonly T m_Element9;
        readonly T m_Element10;
        readonly T m_Element11;
        readonly T m_Element12;
        readonly T m_Element13;
        readonly T m_Element14;
        readonly T m_Element15;
        readonly T m_Element16;
        readonly T m_Element17;
        readonly T m_Element18;
        readonly T m_Element19;
        readonly T m_Element20;
        readonly T m_Element21;
        readonly T m_Element22;
        readonly T m_Element23;
        readonly T m_Element24;
        readonly T m_Element25;
        readonly T m_Element26;
        readonly T m_Element27;
        readonly T m_Element28;
        readonly T m_Element29;
        readonly T m_Element30;
        readonly T m_Element31;
        readonly T m_Element32;
        readonly T m_Element33;
        readonly T m_Element34;
        readonly T m_Element35;
        readonly T m_Element36;
        readonly T m_Element37;
        readonly T m_Element38;
        readonly T m_Element39;
        readonly T m_Element40;
        readonly T m_Element41;
        readonly T m_Element42;
        readonly T m_Element43;
        readonly T m_Element44;
        readonly T m_Element45;
        readonly T m_Element46;
        readonly T m_Element47;
        readonly T m_Element48;
        readonly T m_Element49;
        readonly T m_Element50;
        readonly T m_Element51;
        readonly T m_Element52;
        readonly T m_Element53;
        readonly T m_Element54;
        readonly T m_Element55;
        readonly T m_Element56;
        readonly T m_Element57;
        readonly T m_Element58;
        readonly T m_Element59;
        readonly T m_Element60;
        readonly T m_Element61;
        readonly T m_Element62;
        readonly T m_Element63;
        readonly T m_Element64;
        readonly T m_Element65;
        readonly T m_Element66;
        readonly T m_Element67;
        readonly T m_Element68;
        readonly T m_Element69;
        readonly T m_Element70;
        readonly T m_Element71;
        readonly T m_Element72;
        readonly T m_Element73;
        readonly T m_Element74;
        readonly T m_Element75;
        readonly T m_Element76;
        readonly T m_Element77;
        readonly T m_Element78;
        readonly T m_Element79;
        readonly T m_Element80;
        readonly T m_Element81;
        readonly T m_Element82;
        readonly T m_Element83;
        readonly T m_Element84;
        readonly T m_Element85;
        readonly T m_Element86;
        readonly T m_Element87;
        readonly T m_Element88;
        readonly T m_Element89;
        readonly T m_Element90;
        readonly T m_Element91;
        readonly T m_Element92;
        readonly T m_Element93;
        readonly T m_Element94;
        readonly T m_Element95;
        readonly T m_Element96;
        readonly T m_Element97;
        readonly T m_Element98;
        readonly T m_Element99;
        readonly T m_Element100;
        readonly T m_Element101;
        readonly T m_Element102;
        readonly T m_Element103;
        readonly T m_Element104;
        readonly T m_Element105;
        readonly T m_Element106;
        readonly T m_Element107;
        readonly T m_Element108;
        readonly T m_Element109;
        readonly T m_Element110;
        readonly T m_Element111;
        readonly T m_Element112;
        readonly T m_Element113;
        readonly T m_Element114;
        readonly T m_Element115;
        readonly T m_Element116;
        readonly T m_Element117;
        readonly T m_Element118;
        readonly T m_Element119;
        readonly T m_Element120;
        readonly T m_Element121;
        readonly T m_Element122;
        readonly T m_Element123;
        readonly T m_Element124;
        readonly T m_Element125;
        readonly T m_Element126;
        readonly T m_Element127;
        readonly T m_Element128;
        readonly T m_Element129;
        readonly T m_Element130;
        readonly T m_Element131;
        readonly T m_Element132;
        readonly T m_Element133;
        readonly T m_Element134;
        readonly T m_Element135;
        readonly T m_Element136;
        readonly T m_Element137;
        readonly T m_Element138;
        readonly T m_Element139;
        readonly T m_Element140;
        readonly T m_Element141;
        readonly T m_Element142;
        readonly T m_Element143;
        readonly T m_Element144;
        readonly T m_Element145;
        readonly T m_Element146;
        readonly T m_Element147;
        readonly T m_Element148;
        readonly T m_Element149;
        readonly T m_Element150;
        readonly T m_Element151;
        readonly T m_Element152;
        readonly T m_Element153;
        readonly T m_Element154;
        readonly T m_Element155;
        readonly T m_Element156;
        readonly T m_Element157;
        readonly T m_Element158;
        readonly T m_Element159;
        readonly T m_Element160;
        readonly T m_Element161;
        readonly T m_Element162;
        readonly T m_Element163;
        readonly T m_Element164;
        readonly T m_Element165;
        readonly T m_Element166;
        readonly T m_Element167;
        readonly T m_Element168;
        readonly T m_Element169;
        readonly T m_Element170;
        readonly T m_Element171;
        readonly T m_Element172;
        readonly T m_Element173;
        readonly T m_Element174;
        readonly T m_Element175;
        readonly T m_Element176;
        readonly T m_Element177;
        readonly T m_Element178;
        readonly T m_Element179;
        readonly T m_Element180;
        readonly T m_Element181;
        readonly T m_Element182;
        readonly T m_Element183;
        readonly T m_Element184;
        readonly T m_Element185;
        readonly T m_Element186;
        readonly T m_Element187;
        readonly T m_Element188;
        readonly T m_Element189;
        readonly T m_Element190;
        readonly T m_Element191;
        readonly T m_Element192;
        readonly T m_Element193;
        readonly T m_Element194;
        readonly T m_Element195;
        readonly T m_Element196;
        readonly T m_Element197;
        readonly T m_Element198;
        readonly T m_Element199;
        readonly T m_Element200;
        readonly T m_Element201;
        readonly T m_Element202;
        readonly T m_Element203;
        readonly T m_Element204;
        readonly T m_Element205;
        readonly T m_Element206;
        readonly T m_Element207;
        readonly T m_Element208;
        readonly T m_Element209;
        readonly T m_Element210;
        readonly T m_Element211;
        readonly T m_Element212;
        readonly T m_Element213;
        readonly T m_Element214;
        readonly T m_Element215;
        readonly T m_Element216;
        readonly T m_Element217;
        readonly T m_Element218;
        readonly T m_Element219;
        readonly T m_Element220;
        readonly T m_Element221;
        readonly T m_Element222;
        readonly T m_Element223;
        readonly T m_Element224;
        readonly T m_Element225;
        readonly T m_Element226;
        readonly T m_Element227;
        readonly T m_Element228;
        readonly T m_Element229;
        readonly T m_Element230;
        readonly T m_Element231;
        readonly T m_Element232;
        readonly T m_Element233;
        readonly T m_Element234;
        readonly T m_Element235;
        readonly T m_Element236;
        readonly T m_Element237;
        readonly T m_Element238;
        readonly T m_Element239;
        readonly T m_Element240;
        readonly T m_Element241;
        readonly T m_Element242;
        readonly T m_Element243;
        readonly T m_Element244;
        readonly T m_Element245;
        readonly T m_Element246;
        readonly T m_Element247;
        readonly T m_Element248;
        readonly T m_Element249;
        readonly T m_Element250;
        readonly T m_Element251;
        readonly T m_Element252;
        readonly T m_Element253;
        readonly T m_Element254;
        readonly T m_Element255;

        /// <summary>
        /// This method does not check the index, so the indexer setter calls it only after
        /// RequireIndexInBounds. The fields are readonly, so Unsafe.AsRef turns the readonly
        /// reference to m_Element0 into a writable one, and the write goes through the pointer
        /// instead of a field assignment.
        /// </summary>
        void SetElement(int index, T value)
        {
            unsafe
            {
                // fixed pins the struct while the raw pointer is in use, which matters when this
                // struct lives inside a heap object.
                fixed (T* ptr = &Unsafe.AsRef(in m_Element0))
                {
                    ptr[index] = value;
                }
            }
        }

        /// <summary>
        /// Both the getter and the setter validate the index first. Example: this[3] reads the T at
        /// 3 * sizeof(T) bytes past m_Element0, while this[256] throws IndexOutOfRangeException
        /// with "Index 256 is out of range: Valid [0..255]" in managed code.
        /// </summary>
        public T this[int index]
        {
            get
            {
                RequireIndexInBounds(index);
                unsafe
                {
                    fixed (T* ptr = &Unsafe.AsRef(in m_Element0))
                    {
                        return ptr[index];
                    }
                }
            }
            // The setter changes only this instance. If the array was obtained as a copy, such as
            // a value returned from a method, only that copy changes.
            set
            {
                RequireIndexInBounds(index);
                SetElement(index, value);
            }
        }

        /// <summary>
        /// Always 256, the same as Length, because the size is fixed by the field list.
        /// </summary>
        public int Capacity => Length;

        /// <summary>
        /// The enumerator receives a copy of the whole array, so writes made to the original during
        /// a foreach loop don't show up in that loop's Current values.
        /// </summary>
        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Because of BurstDiscard, Burst drops calls to this method. In Burst-compiled code no
        /// check happens, and an index outside 0..255 reaches the pointer arithmetic unchecked, so
        /// callers there must keep the index in range.
        /// </summary>
        [BurstDiscard]
        void RequireIndexInBounds(int index)
        {
            // Accepts 0 through 255. Negative indexes fail the first test and 256 or more fail the
            // second.
            if (index >= 0 && index < Length) return;
            throw new System.IndexOutOfRangeException($"Index {index} is out of range: Valid [0..{Length - 1}]");
        }

        /// <summary>
        /// As a ref struct it can only live on the stack. It cannot be boxed or stored in a field
        /// of a class.
        /// </summary>
        public ref struct Enumerator
        {
            /// <summary>
            /// Snapshot of all 256 elements taken when the enumerator is built.
            /// </summary>
            StructArray256<T> m_Elements;
            /// <summary>
            /// -1 means the enumerator is before the first element, so MoveNext must be called
            /// before Current.
            /// </summary>
            int m_Index;

            public Enumerator(StructArray256<T> elements)
            {
                m_Elements = elements;
                m_Index = -1;
            }

            /// <summary>
            /// The index is incremented before the compare. The first call moves to 0 and returns
            /// true, and the call that reaches 256 returns false. Calls after that keep
            /// incrementing past 256 and keep returning false.
            /// </summary>
            public bool MoveNext()
            {
                return ++m_Index < Length;
            }

            /// <summary>
            /// Burst strips this check too. In managed code it catches Current being read before
            /// the first MoveNext (index -1) or after iteration has ended (index 256 or higher).
            /// </summary>
            [BurstDiscard]
            void RequireIndexInBounds()
            {
                if (m_Index < 0 || m_Index >= Length)
                    throw new System.IndexOutOfRangeException($"Index {m_Index} is out of range on iteration");
            }

            public T Current
            {
                get
                {
                    RequireIndexInBounds();
                    // The read goes through the array's indexer, which repeats the bounds check in
                    // managed code.
                    return m_Elements[m_Index];
                }
            }
        }
    }
}
