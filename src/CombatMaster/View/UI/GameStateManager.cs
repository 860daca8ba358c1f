/*
 * Moves the client's UI between lobby, match loading, play and the post-match summary. When Bolt
 * starts, a nested global behaviour registers the scene's GameStateManager for Bolt callbacks and
 * global events. A finished local scene load reads the map token and then either shows the lobby
 * loader or queues a match load that hides the loaders and shows the player UI. During play,
 * highlights for the local player add to a score. At match finish, that score plus any victory
 * bonus becomes profile experience, a mode-specific summary opens, and closing it returns to the
 * launcher.
 */
using System;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.GDI;
using CombatMaster.GDI.Managers;
using Photon.Bolt;
using Cysharp.Threading.Tasks;
using CombatMaster.View.UI.Gameplay;
using CombatMaster.View.UI.Localizations;
using CombatMaster.View.UI.Windows;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public partial class GameStateManager : MonoBehaviour, IBattleHighlightGlobalEventListener, IMatchFinishGlobalEventListener
    {
        [SerializeField]
        private MapLoaderScreen _mapLoaderScreen;
     
        [SerializeField]
        private LobbyLoaderScreen _lobbyLoaderScreen;

        [SerializeField]
        private PlayerUIManager _playerUIManager;
        private void Awake()
        {
   
        }

        public void OnSceneLoadLocalDone(string scene, IProtocolToken token) => SceneLoadLocalDone((scene, token)).Forget();

        [BoltGlobalBehaviour]
        private class BoltCallbacks : GlobalEventListener
        {
            public override void BoltStartBegin()
            {
                // Passing true includes inactive objects, so a manager on a disabled GameObject is
                // still registered; with no manager in the scene, nothing is registered.
                var manager = FindObjectOfType<GameStateManager>(true);
                if (manager == null)
                    return;
                BoltNetwork.AddCallbacks(manager);
                BoltNetwork.AddGlobalEventListener(manager);
            }
        }

        private void LoadMatch() => OnSceneLoaded(default).Forget();
      
        public async UniTaskVoid SceneLoadLocalDone(ValueTuple<string, IProtocolToken> data)
        {
            _mapLoaderScreen.BeginLoading(null);
            // The token must be a BoltMapToken; the match id read next is what MatchFinished later
            // uses to look up MatchInfo.
            var map = CurrentMap = (data.Item2 as BoltMapToken).mapName;
            _matchId = (data.Item2 as BoltMapToken).MatchId;
            Debug.Log(nameof(SceneLoadLocalDone) + map);
            switch (map)
            {

                case "Launcher":
                    _mapLoaderScreen.SetProgress(0.1f);
                    // The lobby loader appears only after localization is ready, and the map
                    // loader stays at 10% until then.
                    await UniTask.WaitUntil(() => LocalizationManager.IsReady);
                    _lobbyLoaderScreen.Show(null);
                    _mapLoaderScreen.Hide(null);
                    break;

                case "ServerMatch":
                case "ClientConnecting":
                    // Posting runs LoadMatch at a later player-loop step instead of inside this
                    // load callback.
                    UniTask.Post(LoadMatch);
                    break;

                default:
                    await UniTask.Yield();
                    break;
            }
        }

        public bool IsInGame
        {
            get;
            private set;
        }

        public string CurrentMap
        {
            get;
            private set;
        }

        private EntityType _matchId;

        private int _highlightsScore;

        public void OnEvent(BattleHighlightGlobalEvent evnt)
        {
            var me = PlayerServer.GetMyPlayerInstance();
            if (me != null && me.entity.NetworkId == evnt.Player)
            {
                // The highlight adds to the match score and is also applied to quests straight
                // away; highlights for other players are ignored.
                _highlightsScore += GameBins.Entities.BattleInfo.GetScore(evnt.Highlight);
                Player.Profile.Quests.ApplyHighlight(ProfileState.Changed, evnt.Highlight);
            }
        }

        public void OnEvent(MatchFinishGlobalEvent evnt) => MatchFinished(evnt.WinnerTeam).Forget();

        private async UniTaskVoid MatchFinished(int winnerTeam)
        {
            IsInGame = false;
            var match = GameBins.Entities.Get<MatchInfo>(_matchId);
            // Team 0 counts as a draw, so no one wins; a missing player instance or info also
            // leaves won false.
            var won = winnerTeam != 0 && PlayerServer.GetMyPlayerInstance()?.Info?.TeamId == winnerTeam;
            // For example, a score of 12 with a multiplier of 2 and a victory bonus of 100 gives
            // 24 + 100 = 124 XP; a loss gives 24.
            var xp = (uint)(_highlightsScore * match.HighlightExpMultiplier) + (won ? match.VictoryExpBonus : 0u);
            Player.Profile.AddMatchExperience(xp);
            // Headshots are applied to quests one at a time at match end, once per counted
            // headshot; zero headshots or a missing player skips the loop.
            for (var i = PlayerServer.GetMyPlayerInstance()?.Info?.Headshots ?? 0; i > 0; i--)
                Player.Profile.Quests.ApplyHighlight(ProfileState.Changed, new BattleHighlight(BattleHighlight.Headshot));
            Debug.Log($"[match] {match.name} over, {(won ? "won" : winnerTeam == 0 ? "draw" : "lost")}: +{xp} XP, profile {Player.Profile.Stats.Experience} XP");
            var windows = _playerUIManager.Windows();
            // Any mode not listed falls back to the team deathmatch summary; Battle Royale and
            // Workout share the after-action report.
            var summary = match.Mode switch
            {
                Quadania.GameMode.DeathMatch => windows.DmBattleSummaryWindow.Open(),
                Quadania.GameMode.CombatMaster => windows.CmBattleSummaryWindow.Open(),
                Quadania.GameMode.ArmsRace => windows.ArBattleSummaryWindow.Open(),
                Quadania.GameMode.SearchAndDestroy => windows.SndBattleSummaryWindow.Open(),
                Quadania.GameMode.DemonSlayer => windows.DsBattleSummaryWindow.Open(),
                Quadania.GameMode.BattleRoyale or Quadania.GameMode.Workout => windows.AfterActionReportWindow.Open(),
                _ => windows.TdmBattleSummaryWindow.Open()
            };
            // The lobby loads only after the summary window is closed.
            await summary.WaitClose();
            LoadLobby(default).Forget();
        }

        private async UniTaskVoid LoadLobby(ValueTuple<string, IProtocolToken> data)
        {
            await TelnovikApp.Instance.Loader.GoToAppModule<Launcher.Launcher>(null);
        }

        private async UniTaskVoid OnSceneLoaded(ValueTuple<string, IProtocolToken> data)
        {
            // Resetting the score here means highlights are counted per match.
            IsInGame = true;
            _highlightsScore = 0;
            _mapLoaderScreen.Hide(null);
            _lobbyLoaderScreen.Hide(null);

            // The player UI is shown one frame after the loaders are hidden.
            await UniTask.Yield();

            _playerUIManager.Show(null);
        }
    }
}
