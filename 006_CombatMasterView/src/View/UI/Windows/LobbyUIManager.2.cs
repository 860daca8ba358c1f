using CombatMaster.View.Lobby;
using UnityEngine;

namespace CombatMaster.View.UI
{
    public partial class LobbyUIManager
    {
        [Header("LobbyObjects")] 
        public WeaponGunsmithPreview WeaponGunsmith;
        public OperatorPreview OperatorPreview;
        public OrbitPreview OrbitPreview;
        public CameraController CameraController;
    }
}
