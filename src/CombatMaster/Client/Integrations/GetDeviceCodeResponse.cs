/*
 * Holds the JSON reply to a device-code request, with two private write-only aliases so that
 * alternate key names fill the same public fields.
 */
using System;
using Newtonsoft.Json;

namespace CombatMaster.Client.Integrations
{
	[Serializable]
	public struct GetDeviceCodeResponse
	{
		[JsonProperty("device_code")]
		public string DeviceCode;

		[JsonProperty("user_code")]
		public string UserCode;

		[JsonProperty("verification_url")]
		public string VerificationUrl;

		[JsonProperty("expires_in")]
		public int ExpiresIn;

		[JsonProperty("interval")]
		public int Interval;

		/// <summary>
		/// Private setter only: Json.NET sets it from a "code" key and copies the value into
		/// UserCode, so both key names end in one field.
		/// </summary>
		[JsonProperty("code")]
		private string _code
		{
			set
			{
				UserCode = value;
			}
		}

		/// <summary>
		/// Routes a "verification_uri" key into VerificationUrl in the same way.
		/// </summary>
		[JsonProperty("verification_uri")]
		private string _verificationUri
		{
			set
			{
				VerificationUrl = value;
			}
		}
	}
}
