/*
 * GdInfoSection subclass that declares no members and can be created from Unity's Create Asset
 * menu.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable, CreateAssetMenu(fileName = "ActorsGdInfoSection", menuName = "CombatMaster/GDI/Sections/ActorsGdInfoSection")]
    public class ActorsGdInfoSection : GdInfoSection
    {
    }
}
