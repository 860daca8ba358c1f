/*
 * Unity component that pairs an inspector-assigned audio item with a required pointer multi-click
 * binder on the same GameObject.
 */
using Telnovik.Audio;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View;

[RequireComponent(typeof(PointerMultiClickBinder))]
public class EventAudioDoubleClick : MonoBehaviour
{
    [SerializeField]
    private AudioItem _audio;

    private PointerMultiClickBinder _binder;
}
