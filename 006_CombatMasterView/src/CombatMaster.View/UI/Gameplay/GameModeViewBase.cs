using CombatMaster.Battle.Gameplay.Player;
using CombatMaster.Interfaces;
using CombatMaster.View.Binders;
using CombatMaster.View.Rendering.UI;
using Photon.Bolt;
using UnityEngine;
using UnityEngine.Profiling;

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

        protected TGameModeState GameModeState => BoltNetwork.SessionToken is TGameModeState state ? state : default(TGameModeState);

        private void Awake()
        {
        }

        private void OnDestroy()
        {
        }

        private void MyPlayerRootOnDestroyEvent(PlayerRoot playerRoot)
        {
        }

        protected virtual void InternalSetGameModeState(IBaseGameModeState gameModeState)
        {
        }

        protected GameModeViewBase()
        {
        }
    }
}
