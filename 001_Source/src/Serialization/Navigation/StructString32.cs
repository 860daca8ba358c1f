using System;

namespace Telnovik.Utils.Runtime
{
    [Serializable]
    public struct StructString32
    {
        private int _lenght;
        private StructBuffer.StructArray32<Char> _buffer;


        public StructString32( string str ) : this()
        {
        }

        // Overrides Object members
        public override string ToString()
        {
            return default;
        }
    }
}
