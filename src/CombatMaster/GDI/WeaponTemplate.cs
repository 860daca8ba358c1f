/*
 * Holds the sounds for one weapon's actions (raise, reload, firing, aiming, melee and inspect) as
 * a Unity asset whose public fields are filled in the Inspector.
 */
using System;
using Telnovik.Audio;
using UnityEngine;

namespace CombatMaster.GDI
{

    /// <summary>
    /// Adds an entry under CombatMaster/AudioTemplates in Unity's Create menu, so each weapon gets
    /// its own asset, named WeaponsTemplate by default.
    /// </summary>
    [Serializable, CreateAssetMenu(fileName = "WeaponsTemplate", menuName = "CombatMaster/AudioTemplates/Weapon")]
    public class WeaponTemplate : GdiScriptable
    {
        public AudioItem Raise;
        public AudioItem Drop;
        [Space(10)] public AudioItem MagOut;
        public AudioItem MagIn;
        [Space(10)] public AudioItem BoltOpen;
        public AudioItem BoltClose;
        public AudioItem ShoulderPush;
        public AudioItem FingerSnap;
        public AudioItem FocusDisappear;
        [Space(10)] public AudioItem AdsUp;
        public AudioItem AdsDown;
        /// <summary>
        /// Arrays hold several clips for one event.
        /// </summary>
        [Space(10)] public AudioItem[] Shells;
        public AudioItem[] Fires;
        public AudioItem[] SilencerFires;
        public AudioItem[] DragonBreathFires;
        public AudioItem[] SilencerDragonBreathFires;
        public AudioItem[] Bashes;
        /// <summary>
        /// Space and Header only group fields in the Inspector.
        /// </summary>
        [Space(10)][Header("Inspect")]
        public AudioItem InspectComplex;
        public AudioItem InspectCloth;
        public AudioItem InspectSwoosh;
        public AudioItem InspectZing;
        public AudioItem InspectZang;
        public AudioItem InspectFinish;
    }

}
