/*
 * Sends protocol tokens through BoltNetwork.Transfer and back, and checks that every field
 * returns. This includes a loadout whose unset slot comes back with an empty attachment list. A
 * token type that was never registered throws instead. A second test checks that a session cookie
 * survives JSON with its match stored as a raw numeric field, and checks the text form of a server
 * config.
 */
using System;
using System.Collections.Generic;
using System.Net;
using CombatMaster.Battle;
using CombatMaster.GDI;
using Newtonsoft.Json;
using Photon.Bolt;
using UdpKit;
using UnityEngine;
using Xunit;

namespace CombatMaster.Tests
{
    public class BattleTokenTests : EngineTest
    {
        /// <summary>
        /// Declared only inside the test, so it is not among the tokens registered when the server
        /// starts.
        /// </summary>
        private class Unregistered : IProtocolToken
        {
            public void Read(UdpPacket packet) { }
            public void Write(UdpPacket packet) { }
        }

        /// <summary>
        /// Transfer writes the token and reads it back, and the cast fails if a different type
        /// returns.
        /// </summary>
        private static T Sent<T>(T token) where T : IProtocolToken => (T)BoltNetwork.Transfer(token);

        [Fact]
        public void TokensRegisteredAtStartCrossThePacketUnchanged()
        {
            // Tokens are registered at server start, so Transfer needs the server running.
            BoltLauncher.StartServer();
            var id = new NetworkId(42);
            var position = new Vector3(1, 2, 3);
            var rotation = Quaternion.Euler(0, 90, 0);
            var pose = Sent(new EntityPoseToken { EntityId = id, Position = position, Rotation = rotation });
            Assert.Equal((id, position, rotation), (pose.EntityId, pose.Position, pose.Rotation));
            // The kind is set through EntityKind but read back through entityType.
            var spawn = Sent(new EntitySpawnToken { EntityKind = BattleScene.Ak, Position = position, Direction = Vector3.up, SourceId = id, Index = 3, rotation = rotation, amount = 0.5f });
            Assert.Equal((BattleScene.Ak, position, Vector3.up, id, 3, rotation, 0.5f), (spawn.entityType, spawn.position, spawn.Direction, spawn.SourceId, spawn.Index, spawn.rotation, spawn.amount));
            var loadout = new WeaponLoadout { Name = "Rush", Primary = new LoadoutItem { Item = BattleScene.Ak, Attachments = new List<EntityType> { EntityType.Parse("Attachment:1:1") } } };
            var sentLoadout = Sent(new WeaponLoadoutToken { Loadout = loadout }).Loadout;
            Assert.Equal((loadout.Name, loadout.Primary.Item), (sentLoadout.Name, sentLoadout.Primary.Item));
            Assert.Equal(loadout.Primary.Attachments, sentLoadout.Primary.Attachments);
            // Special was never set, yet it comes back with an empty, non-null attachment list.
            Assert.Empty(sentLoadout.Special.Attachments);
            var unit = Sent(new BattleUnitState { Position = position, Direction = Vector3.back, Amount = 7, EntityId = id, Index = 2, Kind = UnitStateKind.Damaged });
            // The whole number 7 reads back as 7f, and Kind reads back as TokenKind.
            Assert.Equal((position, Vector3.back, 7f, id, 2, UnitStateKind.Damaged), (unit.Position, unit.Direction, unit.Amount, unit.EntityId, unit.Index, unit.TokenKind));
            Assert.True(Sent(new BoltStartDone { Done = true }).Done);
            Assert.Throws<InvalidOperationException>(() => BoltNetwork.Transfer(new Unregistered()));
        }

        [Fact]
        public void SessionCookieKeepsItsMatchThroughJsonAndServerConfigDescribesItsEndPoints()
        {
            var cookie = new SessionCookie { MatchId = EntityType.Parse("Match:0:1"), Platform = MatchPlatform.Mobile, MatchLeague = MatchLeagueType.Gold, IsCustomGame = true };
            var json = JsonConvert.SerializeObject(cookie);
            // The match id is written under _matchRawId as a number, and deserialising gives an
            // equal cookie.
            Assert.Contains("\"_matchRawId\":167772161", json);
            Assert.Equal(cookie, JsonConvert.DeserializeObject<SessionCookie>(json));
            var config = new ServerConfigInfo { Region = UdpKit.Platform.Photon.PhotonRegion.Regions.EU, ExternalInfo = new IPEndPoint(IPAddress.Loopback, 7777), InternalServerPort = 27015 };
            // Fields are separated by a tab with a space on each side.
            Assert.Equal("Region = EU \t ExternalInfo = 127.0.0.1:7777 \t InternalServerPort = 27015", config.ToString());
        }
    }
}
