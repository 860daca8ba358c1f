/*
 * Tests map level-design queries and a few small map actors using the shared BattleScene map. The
 * first test covers sky spawn, the fog curve, loadout drops, a patrol zone's random points and
 * bounds, zip-line registration and segment lookup, a zip-line attachment view, and a helicopter
 * wiggle that resets when disabled. The second covers spawn-point choice against enemy positions,
 * with and without the priority flag.
 */
using System.Linq;
using CombatMaster.Battle;
using CombatMaster.Battle.Gameplay;
using CombatMaster.Battle.Gameplay.Actors;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;

namespace CombatMaster.Tests
{
    public class BattleMapTests : EngineTest
    {
        [Fact]
        public void MapGivesZonesSkyFogDropsZipLinesAndAWigglingHelicopter()
        {
            var map = Map();
            var br = map.BRMapLevelDesign;
            Assert.Equal((new Vector3(0, 300, 0), Quaternion.identity), br.GetSkySpawnPosition());
            // At time 0.5 the fog evaluates to 0.55, checked to three decimals.
            Assert.Equal(0.55f, br.EvaluateFogDensity(0.5f), 3);
            Assert.Equal(new Vector3(10, 0, 10), br.LoadoutDropSpawnPoints.Single().transform.position);

            var zone = Make<PatrolZone>("Zone");
            zone.transform.position = new Vector3(5, 0, 5);
            // Random points must fall 1.6 to 2.4 from the centre, with a small tolerance for float
            // error. A point 2.4 out (7.4 − 5) counts as inside the zone, and one 3 out does not.
            var distance = Vector3.Distance(zone.Center, zone.GetRandomPoint());
            Assert.InRange(distance, 1.6f - 1e-4f, 2.4f + 1e-4f);
            Assert.True(zone.IsIntersectZone(new Vector3(7.4f, 0, 5)));
            Assert.False(zone.IsIntersectZone(new Vector3(8, 0, 5)));

            var line = Make<ActorZipLine>("ZipLine", ("_startPos", Child(null, "Start", new Vector3(0, 5, 0))), ("_endPos", Child(null, "End", new Vector3(0, 5, 20))));
            Assert.Contains(line, ActorZipLine.AllZipLines);
            // The line runs along z from (0,5,0) to (0,5,20). The point (3,5,10) is therefore 3
            // from it, its closest point is (0,5,10), and that segment starts at the line's start.
            Assert.Equal(3f, line.DistanceToZipLine(new Vector3(3, 5, 10)), 4);
            var ride = line.GetClosestSegment(new Vector3(3, 5, 10), Vector3.back, out var closest, out _);
            Assert.True(closest == new Vector3(0, 5, 10) && ride.P1 == new Vector3(0, 5, 0));
            // Deactivating removes the line from the static list, so membership follows the
            // object's active state.
            line.gameObject.SetActive(false);
            Assert.DoesNotContain(line, ActorZipLine.AllZipLines);

            Transform View(string name) => Child(null, name);
            var attach = Make<ZipLineAttachView>("Carabiner", ("_mainView", View("Main")), ("_lineView", View("Line")), ("_carabineView", View("Carabine")),
                ("_mainPosition", View("MainPos")), ("_carabinePosition", View("CarabinePos")), ("_animateSpeed", 2f), ("_animateStartPercent", 0.5f),
                ("_carabineWiggleSpeedY", 10f), ("_carabineWigglePowerY", 0.1f));
            var player = Make<CombatMaster.Battle.Gameplay.Player.PlayerRoot>("Rider");
            // Starting at 50% with animate speed 2, six frames give 0.5 + 2 × 6/60 = 0.7 for the
            // line's z scale.
            attach.SetActive(true, player);
            Engine.Run(6);
            var carabine = GameObject.Find("Carabine").transform;
            Assert.Equal(0.7f, GameObject.Find("Line").transform.localScale.z, 3);
            // With wiggle power 0.1, the carabine's local y is expected between 0.05 and 0.1 after
            // those frames. Deactivating the view then hides the carabine.
            Assert.InRange(carabine.localPosition.y, 0.05f, 0.1f);
            attach.SetActive(false, player);
            Assert.False(carabine.gameObject.activeSelf);

            var curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
            var helicopter = Make<HelicopterWiggle>("Helicopter", ("_positionRange", 1f), ("_positionCurve", curve), ("_positionSpeed", 1f),
                ("_rotationRange", 10f), ("_rotationCurve", curve), ("_rotationSpeed", 1f));
            // After 45 frames the helicopter is offset from the origin but within its 1.0 range.
            // Disabling it restores zero position and identity rotation.
            Engine.Run(45);
            Assert.InRange(helicopter.transform.localPosition.magnitude, 1e-4f, 1f);
            helicopter.enabled = false;
            Assert.True(helicopter.transform.localPosition == Vector3.zero && helicopter.transform.localRotation == Quaternion.identity);
        }

        [Fact]
        public void ASpawnPointIsTheFarthestFromTheNearestEnemyOrAPriorityOneWhenAsked()
        {
            var map = Map();
            // For team 1 with an enemy at (-20,0,1), the pick without priority is (-20,0,10). With
            // priority asked, it is (-20,0,0), even though that point is nearer the enemy.
            var enemies = new[] { new Vector3(-20, 0, 1) };
            Assert.Equal(new Vector3(-20, 0, 10), map.ChooseSpawnPoint(1, enemies, false).transform.position);
            Assert.Equal(new Vector3(-20, 0, 0), map.ChooseSpawnPoint(1, enemies, true).transform.position);
            Assert.Equal(new Vector3(0, 0, 30), map.ChooseSpawnPoint(0, new[] { new Vector3(0, 0, -25) }, true).transform.position);
        }
    }
}
