/*
 * Holds up to the fixed StructArray32 capacity of chars inline in a serializable struct; longer
 * strings are cut off, and ToString builds a new string from the stored chars.
 */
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
            // A null string gives length zero, and input longer than the capacity is truncated at
            // the capacity.
            _lenght = Math.Min( str?.Length ?? 0, StructBuffer.StructArray32<Char>.Length );
            for ( var i = 0; i < _lenght; i++ )
                _buffer[i] = str[i];
        }

        // Overrides Object members
        public override string ToString()
        {
            var chars = new Char[_lenght];
            for ( var i = 0; i < _lenght; i++ )
                chars[i] = _buffer[i];

            return new string( chars );
        }
    }
}
