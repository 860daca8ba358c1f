using Telnovik.Binding;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.Lobby;

public class WeaponBlackout : APropertyBindableBehaviour
{
	[Range(0f, 0.2f)]
	[SerializeField]
	private float _minDistanceToFade;

	private float _fadeValue;

	private OrbitPreview _orbitPreview;

	private CameraController _cameraController;

	[Bindable]
	private float CanvasGroupAlpha
	{
		get
		{
			return 0f;
		}
		set
		{
			return;
		}
	}

	private void Update()
	{
	}
}
