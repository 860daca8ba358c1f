/*
 * Drives the in-match HUD through whole matches: each test starts a match with one guest, adds HUD
 * pieces before the battle starts, then steps the engine frame by frame. It checks view-model
 * properties and input flags as kills, events and device input happen. The first test follows the
 * crosshair, XP counter and team-deathmatch view. The second follows the touch input controller:
 * its state mirroring, its portrait layout, and how keyboard and gamepad presses are bound to
 * jump. The third builds match screens by hand and checks the warm-up, damage overlay, nuke timer,
 * compass, highlight banners and spectator view. Every timing assert depends on how many frames
 * Engine.Run or Engine.Frame advance between events.
 */
using CombatMaster.Battle.GameSession;
using CombatMaster.Battle.Gameplay;
using CombatMaster.Battle.Gameplay.Actors;
using CombatMaster.GDI;
using CombatMaster.View;
using CombatMaster.View.UI.ViewModels;
using Photon.Bolt;
using Telnovik.Binding;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Controls;
using UnityEngine.InputSystem.LowLevel;
using UnityEngine.UI;
using CombatMaster.View.UI;
using CombatMaster.View.UI.Gameplay;
using TMPro;
using UnityEngine;
using Xunit;
using static CombatMaster.Tests.BattleScene;
using static CombatMaster.Tests.HudScene;

namespace CombatMaster.Tests
{
    public class HudTests : EngineTest
    {
        [Fact]
        public void HudOpensWithTheMatchAndShowsHitsXpAndHighlights()
        {
            // Players[0] is the host and Players[1] the guest; the kills below are given as
            // (victim, killer), so the guest dies first.
            var tdm = StartMatch<TDMGameModeSystem>(guests: 1);
            var hud = Open();
            var crosshair = hud.GetComponentInChildren<Crosshair>();
            var xp = hud.GetComponentInChildren<XPCounter>();
            var tdmView = Make<TDMGameModeView>("Tdm");
            RunToBattle();
            var host = tdm.Players[0].Root;
            var guest = tdm.Players[1].Root;
            // A kill with a damage value of 30; that 30 comes back as the +30 the XP counter shows
            // after 60 frames.
            Kill(guest, host, 30);
            // Right after the hit, the crosshair type combines Ordinary with the Hitmarker flag
            // and the marker is white. Within 60 frames the flag is gone, as the next assert
            // shows.
            Assert.Equal(("Ordinary, Hitmarker", Color.white), (S(crosshair, "CrosshairType"), Get<Color>(crosshair, "HitMarkerColor")));
            Engine.Run(60);
            Assert.Equal(("Ordinary", "+30"), (S(crosshair, "CrosshairType"), S(xp, "ScoreGained")));
            // A kill with no damage value turns the marker away from white and adds a BaseKill
            // +100 line to the counter text.
            Kill(guest, host);
            Assert.Equal((false, "BaseKill +100"), (Get<Color>(crosshair, "HitMarkerColor") == Color.white, xp.GetComponentInChildren<TextMeshProUGUI>().text));
            Engine.Run(30);
            // After 30 more frames the gained score reads +1130. Only the total is pinned here,
            // not how it splits between the damage and the kill.
            Assert.Equal("+1130", S(xp, "ScoreGained"));
            // The clock is cut to its first four characters so the last seconds digit, which
            // shifts with the frames run so far, cannot break the assert. An example value is a
            // string starting with 04:5.
            Assert.Equal((1, 0, true, "04:5"), (I(tdmView, "PlayerTeamKills"), I(tdmView, "EnemyTeamKills"),
                B(tdmView, "IsPlayerBlueTeam"), S(tdmView, "MatchTimeLeftFormatted")[..4]));
            // Once the host itself is killed, a single frame is enough for the HUD canvas group to
            // reach alpha 0.
            Kill(host, guest);
            Engine.Frame();
            Assert.Equal(0f, hud.GetComponent<CanvasGroup>().alpha);
        }
    
        [Fact]
        public void TouchControlsFollowThePlayerLayOutAndWriteInputFlags()
        {
            // A battle-royale match with one guest, where the host can be downed instead of dying
            // outright.
            var br = StartMatch<BRGameModeSystem>("Match:0:5", 1);
            var controller = Open().GetComponentInChildren<HudInputController>();
            // The on-screen Jump rect gets a Button and a ButtonBinder whose input path is
            // ButtonJump. The key binder below then uses this rect as its target.
            var jump = Rect(controller.transform, "Jump").gameObject;
            jump.AddComponent<Button>();
            Engine.Wire(jump.AddComponent<ButtonBinder>(), ("_input", new (string, object)[] { ("_path", "ButtonJump") }));
            var prompt = Child(controller.transform, "Prompt").gameObject;
            // Space and gamepad South both act on the Jump target, and Prompt is the object the
            // binder shows. _supportGamepad is set so South is watched as well as Space.
            Under<HudInputActionBinder>(controller.transform, "Keys", ("_target", jump.transform), ("_keyboardKey", Key.Space),
                ("_supportGamepad", true), ("_gamepadButton", GamepadButton.South), ("_promptGo", prompt));
            RunToBattle();
            var host = br.Players[0].Root;
            var guest = br.Players[1].Root;
            var input = host.GameSession.InputController;
            // State is set directly on the host, and after one frame the controller mirrors it: 2
            // armour groups and 3 filters.
            host.ArmorManager.ArmorConfigGroupsCount = 2;
            host.ArmorManager.Current = 100;
            host.Inventory.GasMaskCount = 3;
            host.Arming.NearbyBuyStation = new GameObject("Station").AddComponent<ActorBuyStation>();
            Engine.Frame();
            Assert.Equal((2, 3), (I(controller, "ArmorCount"), I(controller, "GasMaskFilters")));
            Assert.True(B(controller, "LoadoutDropButtonActive") && B(controller, "BuyStationButtonActive") && !B(controller, "ComingSoonButtonActive"));
            // Callable names carry their argument in parentheses, as in ButtonShoot(True).
            foreach (var button in new[] { "ButtonCrouch", "ButtonShoot(True)", "ButtonUseSelfRevive(True)" })
                Call(controller, button);
            Assert.True(input.CrouchMode && input.IsShooting && input.IsSelfReviving && B(controller, "CrouchActive"));
            // The host is downed: IsDowned turns on, the cancel flag is raised, and the
            // loadout-drop and buy-station buttons hide again.
            Kill(host, guest);
            Engine.Frame();
            Assert.True(B(controller, "IsDowned") && input.IsCancelButtonPressed);
            Assert.False(B(controller, "LoadoutDropButtonActive") || B(controller, "BuyStationButtonActive"));
            var pickUp = controller.transform.parent.Find("PickUp");
            // This flag and the current devices are static and shared by every test, so they are
            // changed only inside try and reset in finally.
            YandexGamesManager.InitialGamepadInputEnabled = true;
            try
            {
                Call(controller, "ButtonUseBattlePerk");
                // PickUp sits at (-30, -30) in the 1920 by 1080 layout and moves to (-120, -110)
                // once the screen is 1080 by 1920.
                var landscape = pickUp.localPosition;
                Screen.SetResolution(1080, 1920, FullScreenMode.FullScreenWindow);
                Call(controller, "ButtonUseBattlePerk");
                Assert.Equal((new Vector3(-30, -30, 0), new Vector3(-120, -110, 0), true), (landscape, pickUp.localPosition, input.IsBattlePerkButtonPressed));
                Keyboard.current = new Keyboard();
                Gamepad.current = new Gamepad();
                // Each device is tried in turn. A press alone leaves IsJumping false, and only the
                // release after it sets the flag and shows the prompt.
                foreach (var control in new ButtonControl[] { Keyboard.current[Key.Space], Gamepad.current[GamepadButton.South] })
                {
                    // Cleared before each device so the gamepad result is not carried over from
                    // the keyboard pass.
                    input.IsJumping = false;
                    control.Set(1);
                    Engine.Run(2);
                    Assert.False(input.IsJumping);
                    control.Set(0);
                    Engine.Run(2);
                    Assert.True(input.IsJumping && prompt.activeSelf);
                }
            }
            finally
            {
                YandexGamesManager.InitialGamepadInputEnabled = false;
                Keyboard.current = null;
                Gamepad.current = null;
                // Puts back the landscape resolution the HUD tests start from.
                Screen.SetResolution(1920, 1080, FullScreenMode.FullScreenWindow);
            }
        }
    
        [Fact]
        public void MatchScreensShowWarmUpDamageNukeBannersHeadingSpectatorAndKd()
        {
            var tdm = StartMatch<TDMGameModeSystem>(guests: 1);
            // The screens are built by hand under a root with no parent, not loaded from the HUD
            // prefab.
            var ui = Rect(null, "Screens");
            var timer = Under<CountdownTimer>(ui, "Respawn", ("_text", Child(ui, "T").gameObject.AddComponent<TextMeshProUGUI>()));
            var screen = Under<MatchScreenUI>(ui, "Match", ("_damageOverlay", Child(ui, "Damage").gameObject.AddComponent<CanvasGroup>()), ("_respawnTimer", timer));
            var card = Under<NetPlayerInfoViewModel>(ui, "Card");
            // The highlight mask is BaseKill and Headshot joined with a bitwise or. The card
            // passed here is the same one the spectator view is given below.
            var banner = Under<BattleHighlightView>(ui, "Highlights", ("_playerCard", card), ("_showDelay", 1f),
                ("_globalHighlightMask", new BattleHighlight(BattleHighlight.BaseKill | BattleHighlight.Headshot)));
            var compass = Engine.Wire(Rect(ui, "Compass").gameObject.AddComponent<CompassViewModel>(), ("_miniDegreesParent", Rect(ui, "D")), ("_playersParent", Rect(ui, "Players")),
                ("_playerIndicatorPrefab", Rect(null, "Mark").gameObject.AddComponent<CompassPlayerIndicator>().gameObject));
            var spectator = Under<SpectatorPlayerView>(ui, "Spectator", ("_netPlayerInfoViewModel", card));
            Engine.Run(2);
            // The warm-up is in CountDown with 15 seconds left after two frames. The ceiling turns
            // a value such as 14.97 back into 15.
            Assert.Equal(("CountDown", 15), (S(screen, "MatchStateIndicator"), (int)System.Math.Ceiling(Get<float>(screen, "WarmUpTimeLeft"))));
            RunToBattle();
            Assert.Equal("GameLoop", S(screen, "MatchStateIndicator"));
            var host = tdm.Players[0].Root;
            var guest = tdm.Players[1].Root;
            // The host takes 40 damage without dying, which drives the damage overlay up.
            Kill(host, guest, 40);
            Engine.Frame();
            // Precision 1 rounds both values to one decimal, so an alpha of 0.96 still passes as
            // 1.
            Assert.Equal(1f, ui.Find("Damage").GetComponent<CanvasGroup>().alpha, 1);
            // A battle-perk event sent globally starts the nuke countdown at 00:10. The compass
            // still faces N.
            new UseBattlePerkGlobalEvent { Perk = EntityType.Parse("Perks:0:1") }.Send();
            Assert.Equal(("00:10", "N"), (S(screen, "NukeTimeLeftFormatted"), S(compass, "MainDegree")));
            // Exactly one player indicator is spawned under the compass players parent.
            Assert.Single(ui.Find("Players").GetComponentsInChildren<CompassPlayerIndicator>());
            Kill(guest, host);
            // Two Headshot highlights and one Knife highlight are sent for the guest after the
            // guest's kill.
            foreach (var highlight in new[] { BattleHighlight.Headshot, BattleHighlight.Headshot, BattleHighlight.Knife })
                new BattleHighlightGlobalEvent { Player = guest.entity.NetworkId, Highlight = new BattleHighlight(highlight) }.Send();
            Engine.Frame();
            // The first banner is the host's BaseKill from the kill just made, with the card
            // showing the host as the local player.
            Assert.Equal(("Host BaseKill", "Host", true), (S(banner, "HighlightText"), S(card, "Nickname"), B(card, "IsLocalPlayer")));
            Engine.Run(70);
            // After 70 frames the next queued highlight, the guest's Headshot, has replaced the
            // first banner.
            Assert.Equal("Guest Headshot", S(banner, "HighlightText"));
            Engine.Run(130);
            Kill(host, guest);
            Engine.Frame();
            // Once the host is killed, the spectator view follows the guest and the respawn
            // countdown object is active.
            Assert.Equal(("Guest", true, true), (S(spectator, "NickName"), B(spectator, "IsActive"), timer.gameObject.activeSelf));
        }
    }
}
