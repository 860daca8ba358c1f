/*
 * Exposes the workout game mode's timing, recording state and target progress to bound UI
 * elements, and forwards a round-reset request. The match extension is looked up when the game
 * mode state is set. It stays null if the mode system is not a workout system, and then every
 * value reads as zero or false and reset does nothing. Each frame, Update copies the displayed
 * time from the match and calls RefreshAll so the bindings pick up new values. OnMatchInited shows
 * or hides the round announcer based on the mode.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.GDI;
using Telnovik.Binding;
using Telnovik.UI;
using Photon.Bolt;
using System;
using UnityEngine;
using UnityEngine.UI;
using GameModeType = Quadania.GameMode;

namespace CombatMaster.View.UI.Gameplay
{
    public class WorkoutGameModeView : GameModeViewBase<IWorkoutGameModeState> 
    {
        [UnityEngine.SerializeField]
        private GameObject _roundAnnouncer;

        private WorkoutMatchInfoExt _match = null;
        private float _time = 0f;

        protected override bool IsGameModeSupported(GameModeType gameModeType) => gameModeType == GameModeType.Workout;

        protected override void OnSetGameModeState(IBaseGameModeState gameModeState)
        {
            // The as-cast with ?. yields null instead of throwing when the system is another type,
            // and the null checks below rely on that.
            _match = (_gameModeContext.GameModeSystem as WorkoutGameModeSystem)?.MatchInfoExt;
        }
        

        [Bindable]
        private string LastTimeFormatted
        {
            get
            {
                TimeSpan time = TimeSpan.FromSeconds(LastTime);

                // Formats seconds as minutes, seconds and milliseconds; for example, 75.5 becomes
                // 01:15.500.
                return time.ToString(@"mm\:ss\.fff"); 
            }
        }

        [Bindable]
        private string BestTimeFormatted
        {
            get
            {
                TimeSpan time = TimeSpan.FromSeconds(BestTime);

                return time.ToString(@"mm\:ss\.fff");
            }
        }

        [Bindable]
        private string CurrentTimeFormatted
        {
            get
            {
                TimeSpan time = TimeSpan.FromSeconds(CurrentTime);

                return time.ToString(@"mm\:ss\.fff");
            }
        }

        [Bindable]
        private string TargetsDestroyedFormatted
        {
            get
            {
                // F0 rounds to a whole number, so 66.7 shows as 67 %.
                return TargetsDestroyedPercent.ToString("F0") + " %";
            }
        }

        [Bindable]
        private float LastTime
        {
            get
            {
                if (_match == null)
                    return 0;

                return _match.VisualState.LastTime;
            }
        }

        [Bindable]
        private float BestTime
        {
            get
            {
                if (_match == null)
                    return 0;

                return _match.VisualState.BestTime;
            }
        }

        [Bindable]
        private float CurrentTime
        {
            get
            {
                // Returns the value cached by Update, not a live read from the match.
                return _time;
            }
        }
         
        [Bindable]
        private bool IsRecording
        {
            get
            {
                if (_match == null)
                    return false;

                return _match.VisualState.RoundIsRecording;
            }
        } 

        [Bindable]
        private float TargetsDestroyedPercent
        {
            get
            {
                if (_match == null)
                    return 0;

                return _match.VisualState.TargetsDestroyedPercent;
            }
        }

        [Callable]
        private void ResetRound()
        {
            if (_match == null)
                return;

            _match.OrderResetRound();
        }

        private void Update()
        {
            if (_match != null)
            {
                // While a round is recording, the clock follows the in-round time. Otherwise it
                // holds the last time, so the display stays on that result.
                if(_match.VisualState.RoundIsRecording)
                {
                    _time = _match.VisualState.TimeInRound;
                }
                else
                {
                    _time = _match.VisualState.LastTime;
                }
            }
            else
            {
                _time = 0;
            }
            // Pushes all bindable values to the UI each frame, after _time has been updated.
            RefreshAll();
        }

        protected override void OnMatchInited(IBaseGameModeState state)
        {
            base.OnMatchInited(state);

            if (_match == null)
                return;

            // Unity's object truth check skips this when no announcer is assigned. The announcer
            // is shown only in Race mode.
            if (_roundAnnouncer) 
                _roundAnnouncer.SetActive(_match.Mode == WorkoutGameMode.Race);
        }
    }
}
