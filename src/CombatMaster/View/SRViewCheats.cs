/*
 * Exposes master mute, the UI drag threshold and the EnableTpsMode flag as category-grouped
 * properties on one shared instance, with no state of its own.
 */
namespace CombatMaster.View;

using System.ComponentModel;
using Telnovik;
using Telnovik.Audio;
using UnityEngine;
using UnityEngine.EventSystems;

public class SRViewCheats
{
    public const string AudioCategory = "Audio";
    public const string Input = "Input";
    public const string GamePlay = "Gameplay";

    public static readonly SRViewCheats Instance = new();

    [Category(AudioCategory)]
    public bool Mute
    {
        // The getter and setter use the same "Master" name, so a read reflects the last write.
        get => SRMixers.Instance.MasterMixer.GetMute("Master");
        set => SRMixers.Instance.MasterMixer.SetMute("Master", value);
    }

    [Category(Input)]
    public int PixelDragThreshold
    {
        get => EventSystem.current.pixelDragThreshold;
        set
        {
            // Zero or negative values are silently ignored, so setting 0 leaves an existing
            // threshold of 10 at 10.
            if (value > 0)
            {
                EventSystem.current.pixelDragThreshold = value;
            }
        }
    }

    [Category(Input)]
    public bool EnableTpsMode
    {
        get => SRInput.EnableTpsMode;
        set => SRInput.EnableTpsMode = value;
    }
}
