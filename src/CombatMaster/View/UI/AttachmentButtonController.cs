/*
 * Draws a UI line from a button to a 3D attachment's on-screen position, and fades the line (and
 * optionally the button) by how far the attachment faces away from the camera. Each frame Update
 * finds the matching AttachmentView if it has none, then updates the line. The line starts at the
 * button's anchored position, is stretched to the projected attachment point and is rotated toward
 * it. Update then compares the facing angle with a threshold to pick a fade direction. Tweens are
 * kept per target and direction, so a fade already under way is not restarted, and the opposing
 * tween is killed before a new one starts.
 */
using System.Linq;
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
	private AttachmentSlot _attachmentSubCategory;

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
		// Takes the first view whose GameObject name contains the slot's enum name; if none
		// matches the field stays null and Update retries next frame.
		_attachmentView = FindObjectsOfType<AttachmentView>().FirstOrDefault(view => view.name.Contains(_attachmentSubCategory.ToString()));
	}

	private Vector2 GetAttachmentScreenPosition()
	{
		return WorldToCanvasPosition(_attachmentView.transform.position);
	}

	private void UpdateLine()
	{
		SetLineStart(GetLineStartPosition());
		// Must follow SetLineStart, because the width is measured from the anchored position just
		// set; RotateLine relies on it too.
		SetLineEnd(GetLineEndPosition());
		RotateLine(GetLineEndPosition());
	}

	private void OnEnable()
	{
		RefreshAttachmentView();
	}

	private void SubscribeEvents()
	{
	}

	private Vector2 GetButtonScreenPosition()
	{
		return ((RectTransform)_buttonCanvasGroup.transform).anchoredPosition;
	}

	private void FadeInLine()
	{
		// A finished fade-in tween stays in the field, so repeated calls every frame do nothing
		// until a fade-out clears it through StopLineTweens.
		if (_lineFadeInTween != null) return;
		StopLineTweens();
		_lineFadeInTween = Fade(_lineCanvasGroup, 1f, _fadeInDuration);
	}

	private void FadeOutLine()
	{
		if (_lineFadeOutTween != null) return;
		StopLineTweens();
		_lineFadeOutTween = Fade(_lineCanvasGroup, 0f, _fadeOutDuration);
	}

	private Vector2 GetLineStartPosition()
	{
		return GetButtonScreenPosition();
	}

	private void FadeInButton()
	{
		if (_buttonFadeInTween != null) return;
		StopButtonTweens();
		_buttonFadeInTween = Fade(_buttonCanvasGroup, 1f, _fadeInDuration);
	}

	private void FadeOutButton()
	{
		if (_buttonFadeOutTween != null) return;
		StopButtonTweens();
		_buttonFadeOutTween = Fade(_buttonCanvasGroup, 0f, _fadeOutDuration);
	}

	private void OnDisable()
	{
		// Kills and nulls all tweens so they stop writing alpha while disabled and fresh fades can
		// start after re-enabling.
		KillTweens();
	}

	private void UnsubscribeEvents()
	{
	}

	private void KillTweens()
	{
		StopLineTweens();
		StopButtonTweens();
	}

	private Vector2 GetLineEndPosition()
	{
		return GetAttachmentScreenPosition();
	}

	private Vector2 GetLineDirection()
	{
		return default(Vector2);
	}

	private void SetLineStart(Vector2 position)
	{
		_line.anchoredPosition = position;
	}

	private void SetLineEnd(Vector2 position)
	{
		// Width becomes the distance to the end point with the height kept, e.g. start (0,0) and
		// end (30,40) give a width of 50.
		_line.sizeDelta = new Vector2(Vector2.Distance(_line.anchoredPosition, position), _line.sizeDelta.y);
	}

	private Vector2 GetViewDirection()
	{
		return default(Vector2);
	}

	private void UpdateFade()
	{
		UpdateAngle();
		// With a threshold of 60, an angle of 75 fades out while exactly 60 still fades in.
		if (_currentAngle > _fadeAngle)
		{
			FadeOutLine();
			if (_isButtonFadeWithLines) FadeOutButton();
		}
		else
		{
			FadeInLine();
			if (_isButtonFadeWithLines) FadeInButton();
		}
	}

	private void RotateLine(Vector2 position)
	{
		var direction = position - _line.anchoredPosition;
		// Atan2 measures from the +x axis, so direction (0,1) gives 90 degrees and the line's
		// width axis turns to point at the end.
		_line.localRotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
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
		// Unity's bool conversion treats a destroyed view as missing, so a replaced view is
		// searched for again.
		if (!_attachmentView) RefreshAttachmentView();
		if (!_attachmentView) return;
		UpdateLine();
		UpdateFade();
	}

	private void UpdateVisibility()
	{
	}

	// the screen point in the space of the line's parent, where the line's anchored position lies
	private Vector2 WorldToCanvasPosition(Vector3 position)
	{
		return _line.parent.InverseTransformPoint(Camera.main.WorldToScreenPoint(position));
	}

	private void UpdateAngle()
	{
		// how far the attachment turns away from the camera
		_currentAngle = Vector3.Angle(_attachmentView.transform.up, -Camera.main.transform.forward);
	}

	private void StopLineTweens()
	{
		_lineFadeInTween?.Kill();
		_lineFadeOutTween?.Kill();
		_lineFadeInTween = _lineFadeOutTween = null;
	}

	private Vector2 GetCanvasCenter()
	{
		return default(Vector2);
	}

	private void StopButtonTweens()
	{
		_buttonFadeInTween?.Kill();
		_buttonFadeOutTween?.Kill();
		_buttonFadeInTween = _buttonFadeOutTween = null;
	}

	/// <summary>
	/// Tweens from the group's current alpha, so an interrupted fade continues from where it
	/// stopped instead of jumping.
	/// </summary>
	private static Tween Fade(CanvasGroup group, float alpha, float duration) =>
		DOTween.To(() => group.alpha, value => group.alpha = value, alpha, duration);
}
