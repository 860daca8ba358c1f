using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [Entity(EntityType.Category.Attachment, 0)]
    [CreateAssetMenu(fileName = "TriggerAttachmentInfo", menuName = "CombatMaster/GDI/TriggerAttachmentInfo")]
    public class TriggerAttachmentInfo : AttachmentInfo
    {
        public TriggerAttachmentInfo()
        {

        }

    }
}
