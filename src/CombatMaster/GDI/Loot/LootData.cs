/*
 * String-keyed value bag; Set adds or overwrites a key, so a repeated key keeps its last value.
 */
using System.Collections.Generic;

namespace CombatMaster.GDI.Loot
{
    public class LootData
    {
        private readonly Dictionary<string, object> _values = new();

        public void Set(string key, object value) => _values[key] = value;
    }
}
