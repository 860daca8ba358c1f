/// <summary>
/// Groups fixed external addresses as compile-time constants, which C# copies into each caller at
/// build time, so callers in other assemblies see a change only after they are rebuilt.
/// </summary>
public static class ExternalLinks
{
	public const string WebsiteUrl = "https://www.studio.example/";

	public const string DiscordUrl = "https://discord.gg/example-invite";

	public const string PrivacyPolicyUrl = "https://www.studio.example/privacy-policy";

	public const string TermsOfUseUrl = "https://www.studio.example/terms-of-use";

	public const string InstagramUrl = "https://www.instagram.com/example_artist/";

	public const string DonationUrl = "https://u24.gov.ua/";

	public const string SteamStoreUrl = "https://store.steampowered.com/app/STEAM_APP_ID";

	/// <summary>
	/// Format string where {0} fills the mail subject and {1} the body; values passed in need
	/// percent-encoding so the resulting mailto URI stays valid.
	/// </summary>
	public const string SupportMailFormat = "mailto:support@studio.example?subject={0}&body={1}";
}
