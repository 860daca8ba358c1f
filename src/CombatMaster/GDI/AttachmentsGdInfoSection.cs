/*
 * GdInfoSection subclass that declares no members and can be created from Unity's Create Asset
 * menu.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI
{
    [Serializable, CreateAssetMenu(fileName = "AttachmentsGdInfoSection", menuName = "CombatMaster/GDI/Sections/AttachmentsGdInfoSection")]
    public class AttachmentsGdInfoSection : GdInfoSection
    {
    }
}
