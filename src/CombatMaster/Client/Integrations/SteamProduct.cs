/*
 * Holds a product read from JSON, whose price string counts hundredths of a unit. After
 * deserialization the price is parsed once into ProductPrice, while PriceString parses it again on
 * each read and shortens large amounts with K or M.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace CombatMaster.Client.Integrations
{
	[Serializable]
	internal struct SteamProduct
	{
		[JsonProperty]
		public string itemdefid;

		[JsonProperty]
		public string name;

		[JsonProperty]
		public string price;

		[JsonProperty]
		public string description;

		[JsonProperty]
		public string product_id;

		public decimal ProductPrice { get; private set; }

		public string PriceString
		{
			get
			{
				// A null parse result becomes 0. For example, "250000" gives 2500, which prints as
				// "2.5K".
				decimal amount = TypeExtensions.ToDecimal(this.price, CultureInfo.InvariantCulture).GetValueOrDefault() / 100m;
				double rounded;
				if (amount >= 1000000m)
				{
					rounded = Math.Round((double)(amount / 1000000m), 2, MidpointRounding.AwayFromZero);
					return string.Format("{0}M", rounded);
				}
				if (amount >= 1000m)
				{
					rounded = Math.Round((double)(amount / 1000m), 2, MidpointRounding.AwayFromZero);
					return string.Format("{0}K", rounded);
				}
				// Only amounts below 1000 get the current culture's currency symbol.
				return amount.ToString("C", CultureInfo.CurrentCulture);
			}
		}

		[OnDeserialized]
		public void OnDeserialized(StreamingContext context)
		{
			// Runs after JSON population, so the private setter is filled from the parsed price.
			this.ProductPrice = TypeExtensions.ToDecimal(this.price, CultureInfo.InvariantCulture).GetValueOrDefault() / 100m;
		}
	}
}
