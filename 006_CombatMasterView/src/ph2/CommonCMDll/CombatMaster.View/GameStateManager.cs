using System;
using Photon.Bolt;
using Cysharp.Threading.Tasks;
using CombatMaster.View.UI.Gameplay;
using CombatMaster.View.UI.Localizations;
using CombatMaster.View.UI.Windows;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public partial class GameStateManager : MonoBehaviour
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

        /// <summary>Bolt's scene-load callback: Bolt reaches the manager once it started (see <see cref="BoltCallbacks"/>).</summary>
        public void OnSceneLoadLocalDone(string scene, IProtocolToken token) => SceneLoadLocalDone((scene, token)).Forget();

        /// <summary>Registers the scene's game state manager for Bolt's session callbacks each time Bolt starts.</summary>
        [BoltGlobalBehaviour]
        private class BoltCallbacks : GlobalEventListener
        {
            public override void BoltStartBegin()
            {
                var manager = FindObjectOfType<GameStateManager>(true);
                if (manager != null)
                    BoltNetwork.AddCallbacks(manager);
            }
        }

        /// <summary>The match's map is loaded: the game-mode system and the players are attached by Bolt; the HUD shows.</summary>
        private void LoadMatch() => OnSceneLoaded(default).Forget();
      
        public async UniTaskVoid SceneLoadLocalDone(ValueTuple<string, IProtocolToken> data)
        {
            _mapLoaderScreen.BeginLoading(null);
            var map = CurrentMap = (data.Item2 as BoltMapToken).mapName;
            Debug.Log(nameof(SceneLoadLocalDone) + map);
            switch (map)
            {

                case "Launcher":
                    _mapLoaderScreen.SetProgress(0.1f);
                    await UniTask.WaitUntil(() => LocalizationManager.IsReady);
                    _lobbyLoaderScreen.Show(null);
                    _mapLoaderScreen.Hide(null);
                    break;

                case "ServerMatch":
                case "ClientConnecting":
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

        private async UniTaskVoid LoadLobby(ValueTuple<string, IProtocolToken> data)
        {
            await TelnovikApp.Instance.Loader.GoToAppModule<Launcher.Launcher>(null);
        }

        private async UniTaskVoid OnSceneLoaded(ValueTuple<string, IProtocolToken> data)
        {
            IsInGame = true;
            _mapLoaderScreen.Hide(null);
            _lobbyLoaderScreen.Hide(null);

            await UniTask.Yield();

            _playerUIManager.Show(null);
        }
    }
}
