/*
 * Maps the letters A through Z to the zero-based indexes 0 through 25, so code can name a position
 * by its letter instead of a bare number.
 */
namespace Telnovik.Utils.Runtime
{
    public static class Cell
    {
        /// <summary>
        /// Each constant is its letter's alphabet position minus one; for example D is 3, Z is 25,
        /// and there are 26 in all.
        /// </summary>
        public const int A = 0;
        public const int B = 1;
        public const int C = 2;
        public const int D = 3;
        public const int E = 4;
        public const int F = 5;
        public const int G = 6;
        public const int H = 7;
        public const int I = 8;
        public const int J = 9;
        public const int K = 10;
        public const int L = 11;
        public const int M = 12;
        public const int N = 13;
        public const int O = 14;
        public const int P = 15;
        public const int Q = 16;
        public const int R = 17;
        public const int S = 18;
        public const int T = 19;
        public const int U = 20;
        public const int V = 21;
        public const int W = 22;
        public const int X = 23;
        public const int Y = 24;
        public const int Z = 25;
    }
}
