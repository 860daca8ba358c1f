using CombatMaster.Battle.GameSession;

namespace CombatMaster.Battle.Gameplay.Player
{
    /// <summary>
    /// A player's score in the match as its watch face shows it: kills, deaths, and its hits on heads and bodies
    /// </summary>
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
