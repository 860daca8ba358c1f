/*
 * Per-player match record: identity, team, connection, spawned character root, chosen operator and
 * perk, and score counters. A null connection marks the local player, which is how Game.GetPlayer
 * and the SND model find it. ToString prints Name#Id.
 */
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Photon.Bolt;

namespace CombatMaster.Battle.GameSession
{
    public class PlayerBaseInfo
    {
        public byte Id;
        public string Name;
        public int TeamId;
        public BoltConnection Connection;
        public PlayerRoot Root;
        public PlayerRoot PlayerRoot => Root;
        public EntityType Operator;
        public BattlePerkInfo Perk;
        public int Kills;
        public int Deaths;
        public int Headshots;
        public int Bodyshots;
        public int KillStreak;
        public bool IsSpawned;

        public bool IsLocal => Connection == null;

        public override string ToString() => $"{Name}#{Id}";
    }
}
