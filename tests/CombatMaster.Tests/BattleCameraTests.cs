/*
 * Drives CameraController through its modes during one battle-royale duel between a host and a
 * guest placed 50 apart. The steps run in order, each building on the last. First comes first
 * person at the host's lock root with a 60° field of view, then body cam with 90°. The first hit
 * switches to third person, which a wall then pulls in, and a shake settles back. A second hit
 * applies the death offset, and spectating finally frames the guest.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay.Player;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;

namespace CombatMaster.Tests
{
    public class BattleCameraTests : EngineTest
    {
        [Fact]
        public void CameraFollowsThePlayerFirstPersonBodyCamDownedDeadAndAsSpectator()
        {
            var render = new GameObject("RenderCamera").AddComponent<Camera>();
            var camera = Make<CameraController>("CameraController", ("_renderCamera", render), ("_offsetTps", new Vector3(0, 0, -3)), ("_offsetDeath", new Vector3(0, 5, -5)),
                ("_bodyCamFieldOfView", 90f), ("_bodyCamChestOffset", new Vector3(0, 0, 0.3f)), ("_spectatorZoomMinMax", new Vector2(4, 8)), ("_minDistanceToWall", 0.5f));
            var (_, host, guest) = Duel<BRGameModeSystem>();
            guest.transform.position = new Vector3(50, 0, 0);
            Assert.True(camera.IsInitialized);
            var eye = host.LockRoot.position;
            Engine.Frame();
            Assert.Equal((eye, 60f, false), (camera.CameraPosition, render.fieldOfView, camera.IsThirdPerson));

            camera.SetBodyCamMode(true);
            Engine.Frame();
            // The expected body-cam position is the host's root raised 1.3, plus the (0,0,0.3)
            // chest offset.
            Assert.True(camera.CameraPosition == host.transform.position + new Vector3(0, 1.3f, 0.3f) && render.fieldOfView == 90f);
            camera.SetBodyCamMode(false);

            void Hit() => HudScene.Kill(host, guest);
            Hit();
            Engine.Frame();
            // After the first hit the camera is third person at the -3 offset behind the eye.
            Assert.True(camera.IsThirdPerson && camera.CameraPosition == eye + new Vector3(0, 0, -3));
            // The wall sits 2 behind the eye with 0.2 depth, so its near face is at -1.9. With the
            // 0.5 minimum distance to walls, the camera rests at -1.9 + 0.5 = -1.4 instead of -3.
            var wall = Child(null, "Wall", eye + new Vector3(0, 0, -2)).gameObject.AddComponent<Collider>();
            wall.size = new Vector3(2, 2, 0.2f);
            Engine.Frame();
            Assert.True(camera.CameraPosition == eye + new Vector3(0, 0, -1.4f));

            // The shake moves the camera off its rest point. Within 20 frames it returns exactly
            // to the wall-limited position.
            camera.PlayDamageShakeAnimation(0.5f, 0.25f);
            Engine.Frame();
            Assert.NotEqual(eye + new Vector3(0, 0, -1.4f), camera.CameraPosition);
            Engine.Run(20);
            Assert.True(camera.CameraPosition == eye + new Vector3(0, 0, -1.4f));

            Hit();
            Engine.Frame();
            // After the second hit the camera uses the death offset (0,5,-5) from the host's root.
            Assert.True(camera.CameraPosition == host.transform.position + new Vector3(0, 5, -5));
            camera.SetSpectatorMode(true);
            Engine.Frame();
            // Spectating places the camera 4 behind the guest's lock root, the minimum of the zoom
            // range, looking straight along +z.
            Assert.True(camera.CameraPosition == guest.LockRoot.position + new Vector3(0, 0, -4));
            Assert.Equal(Vector3.forward, render.transform.forward);
        }
    }
}
