/*
 * Holds a chroma-key room's state as Bindable properties: the selected backdrop color, a
 * markers-disabled flag and a UI-enabled flag. Callable methods set the color or flip each flag,
 * and Awake picks Black at startup.
 */
using Telnovik;
using Telnovik.Binding;
using UnityEngine;
namespace CombatMaster.View.UI.ViewModels;

public partial class ChromaKeyRoom : APropertyBindableBehaviour
{
    private ChromaKeyRoom.ChromaKeyColor chromaKeyMaterial;
    private bool disableMarkers;

    [Bindable]
    private ChromaKeyRoom.ChromaKeyColor ChromaKeyMaterial
    {
        get
        {
            return this.chromaKeyMaterial;
        }
        set
        {
            this.chromaKeyMaterial = value;
        }
    }
    [Callable]
    private void ChangeChromaKayColor(ChromaKeyColor color)
    {
        this.ChromaKeyMaterial = color;
    }
    [Callable]
    private void ChangeMarkersAvailable()
    {
        // Toggles rather than sets, so each call inverts the current value; starts from false.
        this.DisableMarkers = !this.DisableMarkers;
    }
    [Callable]
    private void ChangeUIEnableState()
    {
        this.EnableUI = !this.EnableUI;
    }
    /// <summary>
    /// Int-backed, so Green is 0 and Black is 3.
    /// </summary>
    private enum ChromaKeyColor : int
    {
        Green,
        Pink,
        White,
        Black
    }
    [Bindable]
    private bool DisableMarkers
    {
        get
        {
            return this.disableMarkers;
        }
        set
        {
            this.disableMarkers = value;
        }
    }
    [Bindable]
    private bool EnableUI { get; set; } = true;
    private void Awake()
    {
        // Replaces the field's default of Green (0) with Black.
        this.ChangeChromaKayColor(ChromaKeyColor.Black);
    }
}
