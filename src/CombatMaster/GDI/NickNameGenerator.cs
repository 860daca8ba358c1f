/*
 * Defines a Unity ScriptableObject asset, made from the asset menu, that holds nickname and
 * forbidden-word lists, weight settings and a number-suffix pattern, plus unserialized runtime
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

namespace CombatMaster.GDI
{
    [CreateAssetMenu(fileName = "NickNameGenerator",
        menuName = "CombatMaster/GDI/NickNameGenerator")]
    [Serializable]
    public class NickNameGenerator : GdiScriptable
    {
        [SerializeField] private List<string> _nickNames;
        [SerializeField] private List<string> _forbiddenWord;
        [SerializeField] private float _defaultWeight;
        [Header("Patterns")]
        [SerializeField] private NumberInTheEnd _numberInTheEnd;

        /// <summary>
        /// The alias above makes this System.Random, because UnityEngine also declares a Random
        /// type.
        /// </summary>
        private Random _rnd;
        private HashSet<string> _reservedNames;
        
        [Serializable]
        private struct NumberInTheEnd
        {
            public float Weight;
            public Vector2 Range;
        }
    }
}
