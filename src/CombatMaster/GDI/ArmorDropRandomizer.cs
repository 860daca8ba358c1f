/*
 * Serializable data pairing each armor amount with an integer weight, stored as a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable]
    public struct ArmorDropRandomizer
    {
        [Serializable]
        public struct ArmorWeight
        {
            public int Amount;

            /// <summary>
            /// Private but serialized, so the inspector edits it through a 0–100 slider while code
            /// only reads it via Weight.
            /// </summary>
            [SerializeField]
            [Range(0, 100)]
            int _weight;

            public int Weight => _weight;
        }

        public List<ArmorWeight> ArmorWeights;
    }
}
