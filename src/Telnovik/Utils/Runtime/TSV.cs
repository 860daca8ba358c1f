/*
 * Splits tab-separated text into an array of rows, each row an array of cells.
 */
using System;

namespace Telnovik.Utils.Runtime
{
    public static class TSV
    {
        public static string[][] Parse( string input, string lineBreak = "\r\n" )
        {
            // After line breaks are turned into \n, empty lines are dropped; TrimEnd removes a
            // trailing \r that is left when lineBreak is not \r\n.
            var lines = input.Replace( lineBreak, "\n" ).Split( '\n', StringSplitOptions.RemoveEmptyEntries );
            var rows = new string[lines.Length][];
            for ( var i = 0; i < lines.Length; i++ )
                rows[i] = lines[i].TrimEnd( '\r' ).Split( '\t' );

            return rows;
        }
    }
}
