/*
 * Registers this behaviour with Bolt as a global listener for damage, highlight, match-finish and
 * battle-perk events while the component is enabled, and removes it when disabled. Each OnEvent
 * overload is empty here, so subclasses override only the events they handle.
 */
using CombatMaster.GDI;
using Telnovik.Binding;
using Photon.Bolt;
using UnityEngine;

namespace CombatMaster.View.Binders
{
    public abstract class ABoltPropertyBindableBehaviour : APropertyBindableBehaviour, IMakeDamageGlobalEventListener
        , IBattleHighlightGlobalEventListener, IMatchFinishGlobalEventListener, IUseBattlePerkGlobalEventListener
    {

        /// <summary>
        /// Subclasses that override OnEnable or OnDisable must call the base method, or
        /// registration and removal with Bolt will not happen.
        /// </summary>
        protected virtual void OnEnable()
        {
            BoltNetwork.AddGlobalEventListener(this);
        }

        protected virtual void OnDisable()
        {
            BoltNetwork.RemoveGlobalEventListener(this);
        }

        public virtual void OnEvent(MakeDamageGlobalEvent evnt)
        {
        }

        public virtual void OnEvent(BattleHighlightGlobalEvent evnt)
        {
        }

        public virtual void OnEvent(MatchFinishGlobalEvent evnt)
        {
        }

        public virtual void OnEvent(UseBattlePerkGlobalEvent evnt)
        {
        }


    }
}
