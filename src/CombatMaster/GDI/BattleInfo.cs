/*
 * Defines an editor-created asset that holds one unsigned 16-bit value per kill or combat event
 * type, for other code to read.
 */
using System;
using UnityEngine;
using CombatMaster.GDI;

namespace CombatMaster.GDI
{
	/// <summary>
	/// Adds an entry at this path to the Unity editor's Create menu, and new assets default to the
	/// name BattleInfo.
	/// </summary>
	[CreateAssetMenu(fileName = "BattleInfo", menuName = "CombatMaster/GDI/BattleInfo")]
	[Serializable]
	public class BattleInfo : GdiScriptable
	{
        [Header("Main Kill Scores")]
        public ushort BaseKill;
		public ushort ClearKill;
		public ushort Headshot;
		public ushort Revenge;
		public ushort MajorStopStreak;
		public ushort StopStreak;
		public ushort Grenade;
		public ushort Knife;
		public ushort Assist;
		public ushort DoubleKill;
		public ushort TripleKill;
		public ushort MultiKill;
		public ushort KingSlayer;
		public ushort OneShotMultiKill;
		public ushort ThroughWall;
		public ushort NoScope;
		public ushort LastBullet;
		public ushort OnVergeOfDeath;
		public ushort InAirKill;
		public ushort InSlideKill;
		public ushort TeamWiped;
		public ushort FirstBlood;
		public ushort OneShotOneKill;
		public ushort KillActor;
        public ushort UseNuke;
		public ushort WeaponBash;
		public ushort ArmorDestroy;
		public ushort Downed;
		public ushort NoScope360;
		public ushort NoAttach;
		public ushort LongShot;
		public ushort HipFire;
		public ushort GunPromotion;
		public ushort OnZipLineKill;
		public ushort BombPlanted;
		public ushort UseMinigun;
		public ushort Harakiri;
		public ushort KillDemon;
		public ushort KillSlayer;

	    /// <summary>
	    /// Sets nothing, so every field starts at zero until Unity fills in the asset's serialized
	    /// values.
	    /// </summary>
	    public BattleInfo()
	    {
	    }
    }
}
