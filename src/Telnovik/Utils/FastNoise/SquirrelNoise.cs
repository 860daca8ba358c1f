/*
 * Hashes one to four integer coordinates plus a seed into a 32-bit value that depends only on
 * those arguments, with no stored state. The float wrappers scale that value to 0..1 or -1..1.
 * SquirrelRNG5 turns the one-coordinate hash into a sequence by keeping a seed and a position,
 * hashing the position on each Next call and then advancing it, so any point of a sequence can be
 * replayed with SetPos or ResetSeed.
 */
using System.Runtime.CompilerServices;

namespace Telnovik.Utils.FastNoise
{
    /// <summary>
    /// C# implementation of SquirrelNoise5 as described in the GDC 2017 talk "Noise-Based RNG"
    /// HQ 2D/3D/4D 32-bit coherent noise functions
    /// </summary>
    public static class SquirrelNoise5
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static uint GetNoise(int posx, uint seed = 0)
        {
            const uint N1 = 0x4c6c8a96;
            const uint N2 = 0x6c35920a;

            // Casting to uint keeps the bit pattern, so negative positions hash too; products and
            // sums here wrap modulo 2^32 in the default unchecked context instead of throwing.
            var mangled = (uint) posx * N1;
            mangled += seed * N2;
            // This shift-xor, add, square and shift-xor sequence is repeated unchanged by the
            // other overloads after they fold in their coordinates.
            mangled ^= mangled >> 8;
            mangled += N1;
            mangled ^= mangled << 7;
            mangled *= mangled;
            mangled ^= mangled << 9;
            
            return mangled;
        }

        public static uint GetNoise(int posx, int posy, uint seed = 0)
        {
            const uint N1 = 198491317;
            const uint N2 = 0xd6e8feb8;

            var mangled = (uint) posx * N1;
            mangled += (uint) posy * N2;
            // Unlike the one-coordinate overload, the seed is added here without being multiplied
            // by a constant.
            mangled += seed;
            mangled ^= mangled >> 8;
            mangled += N1;
            mangled ^= mangled << 7;
            mangled *= mangled;
            mangled ^= mangled << 9;
            
            return mangled;
        }

        public static uint GetNoise(int posx, int posy, int posz, uint seed = 0)
        {
            const uint N1 = 0x558a42c9;
            const uint N2 = 0x116895cb;
            const uint N3 = 0xcefbc26f;

            var mangled = (uint) posx * N1;
            mangled = ((uint) posy * N2) + mangled;
            mangled = ((uint) posz * N3) + mangled;
            mangled += seed;
            mangled ^= (mangled >> 8);
            mangled += N1;
            mangled ^= (mangled << 7);
            mangled *= mangled;
            mangled ^= (mangled << 9);
            
            return mangled;
        }

        public static uint GetNoise(int posx, int posy, int posz, int posw, uint seed = 0)
        {
            const uint N1 = 0x75fa3895;
            const uint N2 = 0x7eecf9d7;
            const uint N3 = 0x91ebd9b3;
            const uint N4 = 0x28c56a4f;

            var mangled = (uint) posx * N1;
            mangled = ((uint) posy * N2) + mangled;
            mangled = ((uint) posz * N3) + mangled;
            mangled = ((uint) posw * N4) + mangled;
            mangled += seed;
            mangled ^= mangled >> 8;
            mangled += N1;
            mangled ^= mangled << 7;
            mangled *= mangled;
            mangled ^= mangled << 9;
            
            return mangled;
        }

        /// <summary>
        /// Both the hash and uint.MaxValue are converted to float, and uint.MaxValue rounds to
        /// 4294967296, so hash 0 gives 0 and the largest hash gives exactly 1f: both ends are
        /// reachable.
        /// </summary>
        public static float GetNoise01(int posx, uint seed = 0) => GetNoise(posx, seed) / (float) uint.MaxValue;

        public static float GetNoise01(int posx, int posy, uint seed = 0) => GetNoise(posx, posy, seed) / (float) uint.MaxValue;

        public static float GetNoise01(int posx, int posy, int posz, uint seed = 0) => GetNoise(posx, posy, posz, seed) / (float) uint.MaxValue;

        public static float GetNoise01(int posx, int posy, int posz, int posw, uint seed = 0) => GetNoise(posx, posy, posz, posw, seed) / (float) uint.MaxValue;

        /// <summary>
        /// int.MaxValue as a float is 2147483648, so the quotient spans 0 to 2 and subtracting 1
        /// maps it to -1 to 1; for example hash 2147483648 gives 0.
        /// </summary>
        public static float GetNoiseNeg11(int posx, uint seed = 0) => GetNoise(posx, seed) / (float) int.MaxValue - 1f;

        public static float GetNoiseNeg11(int posx, int posy, uint seed = 0) => GetNoise(posx, posy, seed) / (float) int.MaxValue - 1f;

        public static float GetNoiseNeg11(int posx, int posy, int posz, uint seed = 0) => GetNoise(posx, posy, posz, seed) / (float) int.MaxValue - 1f;

        public static float GetNoiseNeg11(int posx, int posy, int posz, int posw, uint seed = 0) => GetNoise(posx, posy, posz, posw, seed) / (float) int.MaxValue - 1f;
    }
    
    /// <summary>
    /// C# implementation of SquirrelRNG as described in the GDC 2017 talk "Noise-Based RNG"
    /// Random number generator (RNG) based on SquirrelNoise5
    /// </summary>
    public struct SquirrelRNG5
    {
        uint _seed;
        /// <summary>
        /// Position to hash next; every Next method reads it and then advances it by one, and a
        /// copy of this struct continues the same sequence on its own.
        /// </summary>
        int _pos;
        
        public SquirrelRNG5(uint seed = 0)
        {
            _seed = seed;
            _pos = 0;
        }

        public void ResetSeed(uint seed, int pos = 0)
        {
            _seed = seed;
            _pos = pos;
        }

        public readonly uint GetSeed() => _seed;
        
        public readonly int GetPos() => _pos;

        public void SetPos(int pos) => _pos = pos;

        public float NextSingle01() => SquirrelNoise5.GetNoise(_pos++, _seed) / (float) uint.MaxValue;

        public uint NextUInt32() => SquirrelNoise5.GetNoise(_pos++, _seed);
        
        public ushort NextUInt16() => (ushort) SquirrelNoise5.GetNoise(_pos++, _seed);

        public byte NextByte() => (byte) SquirrelNoise5.GetNoise(_pos++, _seed);

        public bool NextBool() => SquirrelNoise5.GetNoise(_pos++, _seed) > uint.MaxValue / 2;

        /// <summary>
        /// A maxExclusive of 0 throws DivideByZeroException.
        /// </summary>
        public uint NextUInt32(uint maxExclusive) => SquirrelNoise5.GetNoise(_pos++, _seed) % maxExclusive;

        /// <summary>
        /// The remainder is taken in long; with min -5 and max 5 the range is 10, the remainder 0
        /// to 9 and the result -5 to 4. Equal bounds make the range 0 and throw
        /// DivideByZeroException.
        /// </summary>
        public int NextInt32(int minInclusive, int maxExclusive) => (int)(SquirrelNoise5.GetNoise(_pos++, _seed) % (maxExclusive - minInclusive)) + minInclusive;

        public float NextSingle(float minInclusive, float maxInclusive)
        {
            // Because the scaled hash can be exactly 1f, the upper bound is inclusive; with min 2
            // and max 4 a scaled value of 0.5 gives 3.
            var noise = SquirrelNoise5.GetNoise(_pos++, _seed) / (float) uint.MaxValue;
            noise = noise * (maxInclusive - minInclusive) + minInclusive;
            return noise;
        }
    }
}
