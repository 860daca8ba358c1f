/*
 * Presents one color category of a weapon detail to bound UI. Setup stores the category, its
 * parameters, the player's color progress and an optional press callback, then raises a change
 * notification. The bindable properties are computed on every read from _category, _parameters and
 * _progress rather than cached, and several build on each other: Flag uses IsAvailable and both
 * counts, and EquipState uses IsEquipped. Setup must run before any bindable is read, since the
 * getters dereference the fields it assigns.
 */
using CombatMaster.GDI;
using Telnovik.Binding;
using System;
using System.Linq;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels;

public class DetailColorCategoryViewModel : APropertyBindableBehaviour
{
    private byte _index;

    /// <summary>
    /// Supplies the weapon level at which this category becomes available.
    /// </summary>
    private DetailColorCategoryParameters _parameters;

    private EntityType _entityType;

    private DetailColorCategory _category;

    private DetailColorAttachmentInfo _attachmentInfo;

    private Action<DetailColorCategory> _onPressed;

    /// <summary>
    /// Source of the unlocked color types, the equipped color type and the current weapon level,
    /// read live by the getters.
    /// </summary>
    private WeaponColorsProgress _progress;

    private DetailColorEquipState GetEquipStateValue()
    {
        return default;
    }

    private bool GetIsEquippedValue()
    {
        return false;
    }

    public void Initialize(DetailColorCategory category, byte index, DetailColorCategoryParameters parameters, WeaponColorsProgress progress, Action<DetailColorCategory> onPressed = null)
    {
    }

    [Bindable]
    private int ColorsCount
    {
        get
        {
            // Counts every entry in the category, so two entries with the same type count twice.
            return _category.Colors.Count;
        }
    }

    private int GetColorsCountValue()
    {
        return 0;
    }

    [Bindable]
    private int UnlockedAtWeaponLevel
    {
        get
        {
            return _parameters.UnlockedAtWeaponLevel;
        }
    }

    [Bindable]
    private int UnlockedColorsCount
    {
        get
        {
            // Counts the category's colors whose type appears in the unlocked set; for example,
            // five colors with two of their types unlocked gives 2.
            return _category.Colors.Count(color => _progress.Unlocked.Contains(color.Type));
        }
    }

    [Bindable]
    private bool IsEquipped
    {
        get
        {
            // True as soon as one color in the category has the equipped type, so a category is
            // marked equipped if it holds the active color.
            return _category.Colors.Any(color => color.Type == _progress.Equipped);
        }
    }

    private string GetCategoryNameValue()
    {
        return null;
    }

    public void Reinitialize(DetailColorCategory category, byte index, DetailColorCategoryParameters parameters, WeaponColorsProgress progress, Action<DetailColorCategory> onPressed = null)
    {
    }

    [Bindable]
    private string UnlockedColorsText
    {
        get
        {
            // Joins the two counts as unlocked over total, for example "2/5".
            return $"{UnlockedColorsCount}/{ColorsCount}";
        }
    }

    private int GetUnlockedColorsCountValue()
    {
        return 0;
    }

    private DetailColorEquipState GetEquipStateFallback()
    {
        return default;
    }

    private int GetUnlockedAtWeaponLevelValue()
    {
        return 0;
    }

    public void Configure(DetailColorCategory category, byte index, DetailColorCategoryParameters parameters, WeaponColorsProgress progress, Action<DetailColorCategory> onPressed = null)
    {
    }

    private string GetUnlockedColorsTextValue()
    {
        return null;
    }

    [Bindable]
    private DetailColorEquipState EquipState
    {
        get
        {
            // Only two states come out of this getter: Equipped when the category holds the
            // equipped color, otherwise None.
            return IsEquipped ? DetailColorEquipState.Equipped : DetailColorEquipState.None;
        }
    }

    private DetailColorFlag GetFlagValue()
    {
        return default;
    }

    public void Setup(DetailColorCategory category, byte index, DetailColorCategoryParameters parameters, WeaponColorsProgress progress, Action<DetailColorCategory> onPressed = null)
    {
        _category = category;
        _index = index;
        _parameters = parameters;
        _progress = progress;
        _onPressed = onPressed;
        // Runs after every field is assigned, so any getter re-read in response sees the new
        // category and progress together.
        OnPropertyChanged();
    }

    private void UpdateView()
    {
    }

    private void UpdateFlag()
    {
    }

    private DetailColorFlag CalculateFlag()
    {
        return default;
    }

    private void UpdateColors()
    {
    }

    [Callable]
    private void Press()
    {
        // With no callback passed to Setup, pressing does nothing.
        _onPressed?.Invoke(_category);
    }

    private UnityEngine.Color GetColorValue()
    {
        return default(UnityEngine.Color);
    }

    private int GetUnlockedCount()
    {
        return 0;
    }

    private void NotifyPropertiesChanged()
    {
    }

    private DetailColorFlag GetSortingFlag()
    {
        return default;
    }

    private int CountUnlockedColors()
    {
        return 0;
    }

    private bool GetIsAvailableValue()
    {
        return false;
    }

    private string BuildUnlockedColorsText()
    {
        return null;
    }

    private UnityEngine.Color GetDefaultColor()
    {
        return default(UnityEngine.Color);
    }

    private int GetRequiredWeaponLevel()
    {
        return 0;
    }

    private UnityEngine.Sprite GetOverlayValue()
    {
        return null;
    }

    [Bindable]
    private DetailColorFlag Flag
    {
        get
        {
            // A locked category wins over the counts. For example, with weapon level 3 and a
            // requirement of 5 the result is Category. At level 5 with 2 of 5 colors unlocked it
            // is Challenge, and with 5 of 5 unlocked it is None.
            return !IsAvailable ? DetailColorFlag.Category : UnlockedColorsCount < ColorsCount ? DetailColorFlag.Challenge : DetailColorFlag.None;
        }
    }

    private int GetTotalColorsCount()
    {
        return 0;
    }

    private int GetEquippedIndex()
    {
        return 0;
    }

    [Bindable]
    private bool IsAvailable
    {
        get
        {
            // The comparison is inclusive, so a weapon exactly at the required level already
            // counts as available.
            return _progress.WeaponLevel >= UnlockedAtWeaponLevel;
        }
    }

    [Bindable]
    private string CategoryName
    {
        get
        {
            // The shown name is the text form of the category's Finish value.
            return _category.Finish.ToString();
        }
    }

    [Bindable]
    private UnityEngine.Color Color
    {
        get
        {
            // Uses the first color as the category swatch; an empty category yields white.
            return _category.Colors.FirstOrDefault()?.Color ?? UnityEngine.Color.white;
        }
    }

    private UnityEngine.Color GetLockedColor()
    {
        return default(UnityEngine.Color);
    }

    private UnityEngine.Color GetAvailableColor()
    {
        return default(UnityEngine.Color);
    }

    private UnityEngine.Color GetEquippedColor()
    {
        return default(UnityEngine.Color);
    }

    [Bindable]
    private bool IsNew
    {
        get
        {
            return false;
        }
    }

    private UnityEngine.Sprite GetOverlaySprite()
    {
        return null;
    }

    private bool GetIsNewValue()
    {
        return false;
    }

    [Bindable]
    private UnityEngine.Sprite Overlay
    {
        get
        {
            return null;
        }
    }
}
