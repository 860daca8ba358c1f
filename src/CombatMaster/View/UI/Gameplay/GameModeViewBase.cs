/*
 * Keeps a game-mode HUD view hidden until the networked session token holds a state of the
 * expected type for a supported mode, then attaches to it once. LateUpdate polls the token each
 * frame. The first time it finds a matching state while no context exists,
 * InternalSetGameModeState builds the context, caches the local player, shows the view and runs
 * the subclass hooks in a fixed order. Because the context is set there, later frames skip
 * attaching.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.View.Binders;
using Photon.Bolt;
using UnityEngine;
using GameModeType = Quadania.GameMode;

namespace CombatMaster.View.UI.Gameplay
{
    public abstract class GameModeViewBase<TGameModeState> : ABoltPropertyBindableBehaviour
        where TGameModeState : IBaseGameModeState
    {
        [SerializeField] private GameObject _view;

        protected GameModeContext _gameModeContext;

        protected PlayerRoot _myPlayerRoot;

        protected abstract bool IsGameModeSupported(GameModeType gameModeType);

        protected abstract void OnSetGameModeState(IBaseGameModeState gameModeState);

        /// <summary>
        /// Gives the default value when the session token is missing or of another type, so callers
        /// must check the result before using it.
        /// </summary>
        protected TGameModeState GameModeState => BoltNetwork.SessionToken is TGameModeState state ? state : default(TGameModeState);

        private void Awake()
        {
            // The view stays hidden until a supported state is attached in
            // InternalSetGameModeState.
            if (_view != null)
                _view.SetActive(false);
        }

        private void LateUpdate()
        {
            var state = GameModeState;
            // The null-context check limits attachment to once per instance, even though the token
            // is polled every frame.
            if (_gameModeContext == null && state != null && IsGameModeSupported(state.Mode))
                InternalSetGameModeState(state);
        }

        private void OnDestroy()
        {
        }

        private void MyPlayerRootOnDestroyEvent(PlayerRoot playerRoot)
        {
        }

        protected virtual void InternalSetGameModeState(IBaseGameModeState gameModeState)
        {
            // FindObjectOfType looks up the active scene, so the system may be null if none is
            // loaded yet.
            _gameModeContext = new GameModeContext { GameModeSystem = FindObjectOfType<BaseGameModeSystem>() };
            _myPlayerRoot = PlayerServer.GetMyPlayerInstance();
            if (_view != null)
                _view.SetActive(true);
            // The hooks run in a fixed order: attach, then the subclass state handler, then match
            // init, and RefreshAll runs only after all three.
            OnStateAttached(gameModeState);
            OnSetGameModeState(gameModeState);
            OnMatchInited(gameModeState);
            RefreshAll();
        }

        protected virtual void OnStateAttached(IBaseGameModeState state)
        {
        }

        protected virtual void OnMatchInited(IBaseGameModeState state)
        {
        }

        protected virtual void OnTeamSelectionScreenActivationStateChanged(IBaseGameModeState gameModeState)
        {
        }

        protected virtual bool IsRelevantDataReplicaPropId(GameModeDataReplicaPropId gamemodeDataReplicaPropId) => false;

        protected virtual bool ProcessGameModeEvent(GameModeEventData gameModeEvent) => false;

        protected GameModeViewBase()
        {
        }
    }
}
