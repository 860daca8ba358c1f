/*
 * Builds two code-to-message tables on first use of DTO, from tab-separated assets
 * Resources/DTO/ErrorBody and ErrorValidate. A missing asset gives an empty table.
 */
using System;
using System.Collections.Generic;
using Telnovik.Utils.Runtime;
using UnityEngine;

namespace Telnovik.Synchronizer
{
    public static class DTO
    {
        public static readonly Dictionary<int, ErrorBody> Errors = Load((code, message) => new ErrorBody { Code = code, Message = message });
        public static readonly Dictionary<int, ErrorValidate> ValidationErrors = Load((code, message) => new ErrorValidate { Code = code, Message = message });

        private static Dictionary<int, T> Load<T>(Func<int, string, T> create)
        {
            var table = new Dictionary<int, T>();
            var script = Resources.Load<TextAsset>("DTO/" + typeof(T).Name);
            if (script == null)
                return table;

            foreach (var row in TSV.Parse(script.text))
            {
                // A row is skipped if it has fewer than six cells or its first cell is not an
                // integer. The sixth cell is the message, and a repeated code keeps its last row.
                if (row.Length > 5 && int.TryParse(row[0], out var code))
                    table[code] = create(code, row[5]);
            }

            return table;
        }
    }
}
