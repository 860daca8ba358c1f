/*
 * Read-only view forwarding kill, death, headshot and body-shot counts from a player info, read
 * live on each access.
 */
using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle.Gameplay.Player
{
    public class PlayerStatSheet
    {
        private readonly PlayerBaseInfo _info;

        public PlayerStatSheet(PlayerBaseInfo info) => _info = info;

        public int NumKills => _info.Kills;
        public int NumDeath => _info.Deaths;
        public int HeadshotsCount => _info.Headshots;
        public int BodyshotsCount => _info.Bodyshots;
    }
}
