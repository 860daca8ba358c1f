using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using Photon.Bolt;

namespace CombatMaster.Battle.GameSession
{
    /// <summary>
    /// What the server knows of a player in the match: who it is, its team, its connection (none for the host's own
    /// player), its body and its score
    /// </summary>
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
        /// <summary>Kills since the player last died: a battle perk is ready at its streak.</summary>
        public int KillStreak;
        public bool IsSpawned;

        public bool IsLocal => Connection == null;

        public override string ToString() => $"{Name}#{Id}";
    }
}
