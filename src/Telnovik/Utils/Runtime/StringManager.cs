/*
 * Caches strings by group name and int key in one shared static dictionary, filling misses through
 * a creator delegate supplied by the caller. The two network error groups skip the creator and go
 * to the second Get. That overload picks ErrorBody or ErrorValidate from the DTO error tables,
 * loads the TSV text asset of that name and caches column 5 of the matching row.
 */
using System;
using System.Collections.Generic;
using Telnovik.Synchronizer;
using Telnovik.Utils.Logger;
using UnityEngine;

namespace Telnovik.Utils.Runtime
{
    public static class StringManager
    {
        /// <summary>
        /// The outer key is a group name or a type name, and the inner dictionary maps the int key
        /// to its string; null results from a creator are cached as well.
        /// </summary>
        private static Dictionary<string, Dictionary<int, string>> _strings = new Dictionary<string, Dictionary<int, string>>();

        public static string Get(string group, int key, Func<string, int, string> creator)
        {
            // A null creator is replaced by one that logs a warning and returns null, so a miss
            // then caches null for that key.
            if (creator is null)
            {
                creator = (k, t) =>
                {
                    Debug.LogWarning($"[!Warning] Creator is null for key {k} and type {t}");

                    return null;
                };
            }

            // Both error groups ignore the creator and share the second overload's per-type cache.
            switch (group)
            {
                case "NetworkAPI_errors":
                    return Get(key, creator);
                
                case "NetworkAPI_errors_validation":
                    return Get(key, creator);
            }

            if (_strings.TryGetValue(group, out var dict))
            {
                if (dict.TryGetValue(key, out var val))
                {
                    return val;
                }
                else
                {
                    return dict[key] = creator(group, key);
                }
            }
            else
            {
                dict = new Dictionary<int, string>();
                _strings[group] = dict;

                return dict[key] = creator(group, key);
            }
        }

        public static string Get(int key, Func<string, int, string> creator)
        {
            Type type;
            // Errors is checked before ValidationErrors, so a key found in both resolves as
            // ErrorBody.
            if (DTO.Errors.ContainsKey(key))
            {
                type = typeof(ErrorBody);
            }
            else if (DTO.ValidationErrors.ContainsKey(key))
            {
                type = typeof(ErrorValidate);  
            }
            else
            {
                return $"unknown error '{key}'";
            }

            if (_strings.TryGetValue(type.Name, out var strings))
            {
                if (strings.TryGetValue(key, out var value))
                {
                    return value;
                }
            }
            else
            {
                strings = new Dictionary<int, string>();
                _strings[type.Name] = strings;
            }

            // On each miss the whole asset is loaded and parsed again; a row matches when column 0
            // equals the key's decimal text, so key 404 matches "404".
            var script = Resources.Load<TextAsset>("DTO/" + type.Name);
            foreach (var row in TSV.Parse(script.text))
            {
                if (key.ToString() == row[0])
                {
                    var str = row[5];
                    strings[key] = str;

                    return str;
                }
            }

            // A key missing from the asset returns this text without caching it, so every later
            // call reads the asset again.
            return $"unknown error '{key}'";
        }
    }
}
