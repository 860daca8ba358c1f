using System;
using UnityEngine;

namespace CombatMaster.GDI {

    [Serializable]
    [EntityInfo(EntityType.Category.Attachment, 11)]
    [CreateAssetMenu(fileName = "CharmAttachmentInfo", menuName = "CombatMaster/GDI/CharmAttachmentInfo")]
    public class CharmAttachmentInfo : TypeInfo {
    }
}
