/*
 * Base component for app modules; Enter and Exit do nothing unless overridden.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

public abstract class AppModule : MonoBehaviour
{
	public virtual UniTask Enter(object args) => UniTask.CompletedTask;

	public virtual UniTask Exit() => UniTask.CompletedTask;
}
