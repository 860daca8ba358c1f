/*
 * Declares an editor-creatable asset type registered under the Attachment category and Trigger
 * slot, adding no members beyond AttachmentInfo.
 */
using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [EntityType(EntityType.Category.Attachment, (byte)AttachmentSlot.Trigger)]
    [CreateAssetMenu(fileName = "TriggerAttachmentInfo", menuName = "CombatMaster/GDI/TriggerAttachmentInfo")]
    public class TriggerAttachmentInfo : AttachmentInfo
    {
        /// <summary>
        /// The constructor body is empty.
        /// </summary>
        public TriggerAttachmentInfo()
        {

        }

    }
}
