using UnityEngine;

namespace CombatMaster.GDI
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "UnderbarrelAttachmentInfo", menuName = "CombatMaster/GDI/UnderbarrelAttachmentInfo")]
    [Entity(EntityType.Category.Attachment, 3)]
    public class UnderbarrelAttachmentInfo : AttachmentInfo
    {
        public UnderbarrelAttachmentInfo()
        {

        }
    }
}
