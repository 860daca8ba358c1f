/*
 * Underbarrel attachment data, tagged with the Underbarrel slot of the Attachment category and
 * creatable from the asset menu. Its constructor does nothing.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "UnderbarrelAttachmentInfo", menuName = "CombatMaster/GDI/UnderbarrelAttachmentInfo")]
    [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Underbarrel)]
    public class UnderbarrelAttachmentInfo : AttachmentInfo
    {
        public UnderbarrelAttachmentInfo()
        {

        }
    }
}
