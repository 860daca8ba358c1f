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
				decimal c = TypeExtensions.ToDecimal(this.price, CultureInfo.InvariantCulture).GetValueOrDefault() / 100m;
				double num;
				if (c >= 1000000m)
				{
					num = Math.Round((double)(c / 1000000m), 2, MidpointRounding.AwayFromZero);
					return string.Format("{0}M", num);
				}
				if (c >= 1000m)
				{
					num = Math.Round((double)(c / 1000m), 2, MidpointRounding.AwayFromZero);
					return string.Format("{0}K", num);
				}
				return c.ToString("C", CultureInfo.CurrentCulture);
			}
		}

		[OnDeserialized]
		public void OnDeserialized(StreamingContext context)
		{
			this.ProductPrice = TypeExtensions.ToDecimal(this.price, CultureInfo.InvariantCulture).GetValueOrDefault() / 100m;
		}
	}
}
