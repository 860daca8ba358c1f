/*
 * Wires a battle royale map view model to hand-made rect transforms and places a loadout drop and
 * a buy station. After Setup with the match info, it checks the drawn zone sizes, icon positions
 * and visibility. It then checks that a killed player's icon hides and that the kill count rises.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Actors;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class MatchRoyaleTests : EngineTest
    {
        [Fact]
        public void MapShowsZonesPlayersDropsAndStations()
        {
            var br = StartMatch<BRGameModeSystem>("Match:0:5", 1);
            var ui = Rect(null, "Map");
            var holder = Rect(ui, "Holder");
            // The holder is 400 square. The outer zone is asserted to fill it (2 × 200), and the
            // inner zone to be 200.
            holder.sizeDelta = Vector2.one * 400;
            (string, object) R(string field) => (field, Rect(ui, field));
            (string, object) P(string field) => (field, Rect(null, field + "Icon").gameObject);
            // R makes a rect under the map for each parent or marker field. P makes a standalone
            // icon object outside the map for each prefab field.
            var map = Engine.Wire(ui.gameObject.AddComponent<BRMapViewModel>(), ("MapHolder", holder), R("OtherPlayersParent"), R("LoadoutDropsParent"), R("BuyStationsParent"),
                R("InnerZone"), R("OuterZone"), R("HelicopterLine"), R("Helicopter"), R("Player"), P("OtherPlayerPrefab"), P("LoadoutDropPrefab"), P("BuyStationPrefab"),
                ("MaxDistanceToShowBuyStation", 50f));
            RunToBattle();
            var host = br.Players[0].Root;
            var guest = br.Players[1].Root;
            Child(null, "Drop", new Vector3(10, 0, 10)).gameObject.AddComponent<ActorLoadoutDrop>();
            Child(null, "Near", new Vector3(0, 290, 0)).gameObject.AddComponent<ActorBuyStation>();
            map.Setup(br.MatchInfoExt, br);
            Engine.Run(2);
            RectTransform At(string name, int child = -1) => (RectTransform)(child < 0 ? ui.Find(name) : ui.Find(name).GetChild(child));
            var drop = Vector2.one * 20;
            var zone = Vector2.one * 200;
            // The drop at world x 10, z 10 is expected at map point (20, 20), the same point as
            // the inner zone's centre.
            Assert.Equal((Vector2.zero, zone * 2, drop, zone, drop), (At("OuterZone").anchoredPosition, At("OuterZone").sizeDelta, At("InnerZone").anchoredPosition,
                At("InnerZone").sizeDelta, At("LoadoutDropsParent", 0).anchoredPosition));
            Assert.True(At("BuyStationsParent", 0).gameObject.activeSelf && At("OtherPlayersParent", 0).gameObject.activeSelf && !At("Helicopter").gameObject.activeSelf);
            Assert.Equal(2, I(map, "Teams"));
            // Kill takes the victim first, so guest dies to host. Two calls yield one kill, and
            // guest's map icon is hidden.
            Kill(guest, host);
            Kill(guest, host);
            Engine.Run(2);
            Assert.False(At("OtherPlayersParent", 0).gameObject.activeSelf);
            Assert.Equal(1, I(map, "Kills"));
        }
    }
}
