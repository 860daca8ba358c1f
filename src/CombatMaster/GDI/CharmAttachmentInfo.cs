/*
 * Defines a Unity asset type for charm attachments that adds no members of its own to TypeInfo.
 */
using System;
using UnityEngine;

namespace CombatMaster.GDI {

    /// <summary>
    /// Tags the type with the Attachment category and the Charm slot cast to a byte, and makes it
    /// creatable from the asset menu.
    /// </summary>
    [Serializable]
    [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Charm)]
    [CreateAssetMenu(fileName = "CharmAttachmentInfo", menuName = "CombatMaster/GDI/CharmAttachmentInfo")]
    public class CharmAttachmentInfo : TypeInfo {
    }
}
