/*
 * Holds a settable sprite array and no other state or behaviour.
 */
using UnityEngine;

namespace CombatMaster.View.UI
{
    public class SpriteAnimation : MonoBehaviour
    {
        public Sprite[] Sprites { get; set; }
    }
}
