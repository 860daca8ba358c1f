/*
 * Serializable pair of a prefab and an integer size, editable in Unity's inspector.
 */
using UnityEngine;
using System;


namespace CombatMaster.Battle.Gameplay
{
    [Serializable]
    public struct Pool
    {
        public GameObject Prefab;
        public int Size;
    }

}
