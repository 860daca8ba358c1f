/*
 * Gives PlayerMobView five weapon mount properties, each returning a child transform with a fixed
 * name and creating that child on first use if it is absent.
 */
using CombatMaster.Battle.Gameplay.Player;
using UnityEngine;

namespace CombatMaster.View.Lobby
{
    public static class PlayerMobViewExtensions
    {
        private static Transform Holder(PlayerMobView view, string name)
        {
            // Transform.Find matches the name among the view's children, so an existing holder is
            // reused instead of duplicated.
            var holder = view.transform.Find(name);
            if (holder) return holder;
            holder = new GameObject(name).transform;
            // Passing false keeps the new object's zero position and identity rotation as local
            // values under the view.
            holder.SetParent(view.transform, false);
            return holder;
        }

        extension(PlayerMobView view)
        {
            public Transform PrimaryWeapon => Holder(view, "PrimaryWeapon");
            public Transform SecondaryWeapon => Holder(view, "SecondaryWeapon");
            public Transform RightWeapon => Holder(view, "RightWeapon");
            public Transform LeftWeapon => Holder(view, "LeftWeapon");
            public Transform CentralWeapon => Holder(view, "CentralWeapon");
        }
    }
}
