using UnityEngine;

namespace CombatMaster.View.UI
{
    /// <summary>The frames of an animated image (an emblem's icon sheet).</summary>
    public class SpriteAnimation : MonoBehaviour
    {
        public Sprite[] Sprites { get; set; }
    }
}
