/*
 * Declares, inside the partial AnnouncerView, a private enum naming the kinds of announcer
 * message, grouped into numbered blocks.
 */
using Cysharp.Threading.Tasks;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Object = UnityEngine.Object;

using CombatMaster.View.Binders;

namespace CombatMaster.View.UI.Gameplay
{
    public partial class AnnouncerView : ABoltPropertyBindableBehaviour
    {
        private enum AnnouncerMessageType
        {
            /// <summary>
            /// None is 0, which is also the default value of an unset field of this enum type.
            /// </summary>
            None,
            BattleHighlight,
            NewLoadout,
            WeaponBox,
            PoisonGas,
            ZoneStartedClosing,
            NewZoneIdentified,
            GulagClosed,
            GulagEnter,
            BombPickedUp,
            BombPlanted,
            BombDefused,
            ArmsRaceLastWeapon,
            DailyChallengeDone,
            DsLastSlayer,
            DsLastDemon,
            DsAntidoteAcquired,
            DsAntidoteSuccess,
            DsNewDemon,
            SelfReviveAcquired,
            ArmorKitAcquired,
            AmmoKitAcquired,
            GasMaskAcquired,
            /// <summary>
            /// Implicit numbering runs from None at 0 up to this member at 23. Entries added here
            /// continue at 24, and since C# allows duplicate enum values, a 27th new entry would
            /// silently equal TdmNPointsToWin.
            /// </summary>
            AdrenalineAcquired,

            /// <summary>
            /// An explicit value restarts numbering at 50.
            /// </summary>
            TdmNPointsToWin = 50,
            TdmNPointsToLose = 51,
            UnlockItem = 52,
            WeaponLevelUp = 53,
            LevelUp = 54,
            BattlePassLevelUp = 55,
            BlueprintUnlock = 56,
            LoadoutDrop = 57,

            /// <summary>
            /// A separate block starts at 100.
            /// </summary>
            TimeToMatchFinish = 100,
            FinishCountdown = 101,
            StartMatch = 102,
        }
    }
}
