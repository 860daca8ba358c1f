/*
 * Keeps one active module at a time. Switching awaits the old module's Exit and destroys its
 * GameObject. It then creates a new GameObject named after T under the root and awaits the new
 * module's Enter with the given args.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public class AppModuleLoader
{
	private readonly Transform _root;

	public AppModuleLoader(Transform root) => _root = root;

	public AppModule Current { get; private set; }

	public async UniTask GoToAppModule<T>(object args) where T : AppModule
	{
		if (Current != null)
		{
			await Current.Exit();
			Object.Destroy(Current.gameObject);
		}
		Current = new GameObject(typeof(T).Name).AddComponent<T>();
		Current.transform.SetParent(_root, false);
		Debug.Log($"[app] module {typeof(T).Name}");
		await Current.Enter(args);
	}
}
