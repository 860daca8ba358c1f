using Cysharp.Threading.Tasks;
using UnityEngine;

/// <summary>
/// A part of the app that the loader switches to, given the loader's arguments.
/// </summary>
public abstract class AppModule : MonoBehaviour
{
	public virtual UniTask Enter(object args) => UniTask.CompletedTask;

	public virtual UniTask Exit() => UniTask.CompletedTask;
}
