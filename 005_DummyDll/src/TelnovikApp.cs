using CombatMaster.GDI;
using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// The first scene's root: lives through scene loads and switches the app modules, starting with the launcher.
/// </summary>
public class TelnovikApp : MonoBehaviour
{
	public static TelnovikApp Instance { get; private set; }

	public AppModuleLoader Loader { get; private set; }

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
		Loader.GoToAppModule<Launcher.Launcher>(null).Forget();
	}
}
