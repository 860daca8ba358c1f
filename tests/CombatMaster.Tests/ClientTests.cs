/*
 * Checks two client integration pieces without the game running: the typed event channels of
 * ClientEvents, and the price text SteamProduct builds from a store answer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CombatMaster.Client.Integrations;
using CombatMaster.GDI;
using Newtonsoft.Json;
using Xunit;

namespace CombatMaster.Tests
{
    public class ClientTests : EngineTest
    {
        [Fact]
        public void ClientEventsDeliverToTheirOwnSubscribersUntilTheyUnsubscribe()
        {
            var events = new ClientEvents();
            var heard = new List<string>();
            Action loaded = () => heard.Add("loaded");
            events.ProfileLoaded.Subscribe(loaded);
            events.EntityLevelChanged.Subscribe(change => heard.Add($"{change.Item1} level {change.Item2}"));

            events.ProfileLoaded.Raise();
            events.ProfileChanged.Raise();
            events.EntityLevelChanged.Raise((EntityType.Parse("Weapon:4:1"), 2));
            events.ProfileLoaded.Unsubscribe(loaded);
            events.ProfileLoaded.Raise();
            events.ItemEquipped.Raise(EntityType.Parse("Weapon:4:1"));

            // Only the two deliveries made before the unsubscribe arrive. ProfileChanged and
            // ItemEquipped have no subscriber, so raising them adds nothing and does not throw.
            Assert.Equal(new[] { "loaded", "Weapon:4:1 level 2" }, heard);
        }

        [Fact]
        public void SteamProductFormatsThePriceOfTheStoreAnswerAndZeroesAnUnparsableOne()
        {
            var culture = CultureInfo.CurrentCulture;
            // The culture is pinned to en-US so currency and decimal formats are fixed. It is
            // restored in finally, even if an assertion fails.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var products = JsonConvert.DeserializeObject<List<SteamProduct>>(
                    "[{\"itemdefid\":\"1001\",\"name\":\"Gold\",\"price\":\"199\"},{\"price\":\"250000\"},{\"price\":\"123456789\"},{\"price\":\"1;USD199\"}]");
                // Prices are read as cents. 199 gives $1.99. 250000 is 2500, shown as 2.5K.
                // 123456789 is 1234567.89, shown as 1.23M. The unparsable answer gives zero.
                Assert.Equal(new[] { "$1.99", "2.5K", "1.23M", "$0.00" }, products.Select(product => product.PriceString));
                Assert.Equal(new[] { 1.99m, 2500m, 1234567.89m, 0m }, products.Select(product => product.ProductPrice));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
