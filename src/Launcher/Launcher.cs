/*
 * Runs the launcher step. It shows the lobby loader if one exists, checks the app version and
 * loads the Launcher scene. If the version is not Correct, it adds a PCUpdate object. It then
 * triggers the lobby's UpdateApp action and waits for DesktopWindow to be set before hiding the
 * loader.
 */
using CombatMaster.View.UI;
using CombatMaster.View.UI.Windows;
using Cysharp.Threading.Tasks;
using Telnovik.Binding;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Launcher
{
	public class Launcher : AppModule
	{
		public override async UniTask Enter(object args)
		{
			// Passing true also finds the loader while its GameObject is inactive.
			var loader = FindObjectOfType<LobbyLoaderScreen>(true);
			if (loader != null)
				loader.Show(null);
			var account = TelnovikApp.Instance.Account;
			var (_, status) = await account.CheckIfAppVersionIsCorrect(await account.GetTargetAppVersion());
			Debug.Log($"[launcher] app version {Application.version}: {status}");
			await SceneManager.LoadSceneAsync("Launcher");
			if (status != AppVersionStatus.Correct)
				new GameObject("PCUpdate").AddComponent<PCUpdate>();
			var lobby = FindObjectOfType<LobbyUIManager>();
			if (lobby != null)
			{
				PropertyContext.GetCallAction(lobby, "UpdateApp")();
				await UniTask.WaitUntil(() => lobby.DesktopWindow != null);
			}
			if (loader != null)
				loader.Hide(null);
		}
	}
}
