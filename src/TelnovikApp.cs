/*
 * Starts the app. Awake sets the static Instance, makes the module loader on this transform, loads
 * game data from Resources/GDI/GDInfo and keeps the object across scene loads. Start then runs
 * Begin without awaiting it. Begin signs in with the machine name, uses the fetched profile or a
 * new one, and connects friends and chat only when signed in. It then sets English localization
 * and goes to the Launcher module last.
 */
using System;
using CombatMaster.GDI;
using CombatMaster.View.UI.Localizations;
using Cysharp.Threading.Tasks;
using PlayFab;
using UnityEngine;

public class TelnovikApp : MonoBehaviour
{
	public static TelnovikApp Instance { get; private set; }

	public AppModuleLoader Loader { get; private set; }

	public AccountManager Account { get; } = new AccountManager();

	private void Awake()
	{
		Instance = this;
		Loader = new AppModuleLoader(transform);
		var gdi = GDInfoRuntime.Create(Resources.Load<GDInfo>("GDI/GDInfo"));
		Debug.Log($"[app] game data v{gdi.Version} loaded");
		DontDestroyOnLoad(gameObject);
	}

	private void Start()
	{
		// Start returns at once, and an exception thrown in Begin never reaches it.
		Begin().Forget();
	}

	private async UniTaskVoid Begin()
	{
		var (signedIn, _, profile) = await Account.Login(Environment.MachineName);
		Debug.Log(signedIn ? $"[app] signed in, player {PlayFabSettings.staticPlayer.PlayFabId}" : "[app] not signed in");
		// The profile must be set before chat connects, since Connect receives this same profile.
		CombatMaster.View.Player.Profile = profile ?? ProfileStorage.NewProfile(null);
		Debug.Log($"[app] profile: {CombatMaster.View.Player.Profile.Stats.Experience} XP, {CombatMaster.View.Player.Profile.Resources.Hard} hard");
		if (signedIn)
		{
			FriendsStorage.Instance = new FriendsStorage();
			FriendsStorage.Instance.Connect(await Account.GetPhotonChatAuth(), CombatMaster.View.Player.Profile);
			Debug.Log("[app] friends and chat connecting");
		}
		LocalizationManager.Init("English");
		await Loader.GoToAppModule<Launcher.Launcher>(null);
	}
}
