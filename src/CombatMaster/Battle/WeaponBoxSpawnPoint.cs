/*
 * Spawn point holding a weapon-box entity type, which may be none, and a first-spawn priority
 * flag.
 */
using UnityEngine;

#pragma warning disable CS0108
namespace CombatMaster.Battle
{
  public class WeaponBoxSpawnPoint : SpawnPoint
  {
    [EntityTypeFilter(GDI.EntityType.Category.WeaponBox, 2, AllowNone = true)] 
    public GDI.EntityType WeaponBox;
    public bool FirstSpawnPriority;
  }
}
#pragma warning restore CS0108
