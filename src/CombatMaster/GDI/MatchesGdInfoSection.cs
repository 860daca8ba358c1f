/*
 * GdInfoSection subclass that declares no members and can be created from Unity's Create Asset
 * menu.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable, CreateAssetMenu(fileName = "MatchesGdInfoSection", menuName = "CombatMaster/GDI/Sections/MatchesGdInfoSection")]
    public class MatchesGdInfoSection : GdInfoSection
    {
    }
}
