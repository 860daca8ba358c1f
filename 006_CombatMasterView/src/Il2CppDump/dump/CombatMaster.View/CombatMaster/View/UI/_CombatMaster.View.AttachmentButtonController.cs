using CombatMaster.View.Battle;
using DG.Tweening;
using UnityEngine;

namespace CombatMaster.View.UI;

public class AttachmentButtonController : MonoBehaviour
{
	[SerializeField]
	private RectTransform _line;

	[SerializeField]
	private CanvasGroup _lineCanvasGroup;

	[SerializeField]
	private CanvasGroup _buttonCanvasGroup;

	[SerializeField]
	private AttachmentSubCategory _attachmentSubCategory;

	[SerializeField]
	private bool _isButtonFadeWithLines;

	[SerializeField]
	[Range(0f, 180f)]
	private float _fadeAngle;

	[SerializeField]
	[Range(0f, 1f)]
	private float _fadeInDuration;

	[SerializeField]
	[Range(0f, 1f)]
	private float _fadeOutDuration;

	private AttachmentView _attachmentView;

	private float _currentAngle;

	private Tween _lineFadeInTween;

	private Tween _lineFadeOutTween;

	private Tween _buttonFadeInTween;

	private Tween _buttonFadeOutTween;

	private void RefreshAttachmentView()
	{
	}

	private Vector2 GetAttachmentScreenPosition()
	{
		return default(Vector2);
	}

	private void UpdateLine()
	{
	}

	private void OnEnable()
	{
	}

	private void SubscribeEvents()
	{
	}

	private Vector2 GetButtonScreenPosition()
	{
		return default(Vector2);
	}

	private void FadeInLine()
	{
	}

	private void FadeOutLine()
	{
	}

	private Vector2 GetLineStartPosition()
	{
		return default(Vector2);
	}

	private void FadeInButton()
	{
	}

	private void FadeOutButton()
	{
	}

	private void OnDisable()
	{
	}

	private void UnsubscribeEvents()
	{
	}

	private void KillTweens()
	{
	}

	private Vector2 GetLineEndPosition()
	{
		return default(Vector2);
	}

	private Vector2 GetLineDirection()
	{
		return default(Vector2);
	}

	private void SetLineStart(Vector2 position)
	{
	}

	private void SetLineEnd(Vector2 position)
	{
	}

	private Vector2 GetViewDirection()
	{
		return default(Vector2);
	}

	private void UpdateFade()
	{
	}

	private void RotateLine(Vector2 position)
	{
	}

	private void ShowImmediately()
	{
	}

	private Vector2 GetAttachmentDirection()
	{
		return default(Vector2);
	}

	private void HideImmediately()
	{
	}

	private void ResetState()
	{
	}

	private void Update()
	{
	}

	private void UpdateVisibility()
	{
	}

	private Vector2 WorldToCanvasPosition(Vector3 position)
	{
		return default(Vector2);
	}

	private void UpdateAngle()
	{
	}

	private void StopLineTweens()
	{
	}

	private Vector2 GetCanvasCenter()
	{
		return default(Vector2);
	}

	private void StopButtonTweens()
	{
	}
}
