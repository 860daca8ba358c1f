/*
 * Each frame, turns the camera's distance to the orbit preview into an alpha and publishes it
 * through a bindable property for whatever UI binds to it.
 */
using CombatMaster.Battle.Gameplay.Player;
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
			return _fadeValue;
		}
		set
		{
			_fadeValue = value;
		}
	}

	// Blacks the view out as the camera comes closer to the previewed weapon than the fade distance.
	private void Update()
	{
		// The lookups are repeated every frame until both objects exist.
		if (!_orbitPreview) _orbitPreview = FindObjectOfType<OrbitPreview>();
		if (!_cameraController) _cameraController = FindObjectOfType<CameraController>();
		if (!_orbitPreview || !_cameraController || _minDistanceToFade <= 0f) return;
		var distance = Vector3.Distance(_cameraController.transform.position, _orbitPreview.transform.position);
		// With a fade distance of 0.1, a distance of 0.05 gives 0.5, and any distance of 0.1 or
		// more gives 0.
		var alpha = 1f - Mathf.Clamp01(distance / _minDistanceToFade);
		// Skips the change notification when the alpha is unchanged.
		if (alpha == CanvasGroupAlpha) return;
		CanvasGroupAlpha = alpha;
		OnPropertyChanged(nameof(CanvasGroupAlpha));
	}
}
