/*
 * Component that runs in edit mode and stores Inspector settings for linking to an origin
 * RectTransform: size and position flags, per-axis size-delta ignore flags, and DOTween tween
 * time, ease and curve.
 */
using System.Runtime.CompilerServices;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Serialization;

namespace CombatMaster.View;

/// <summary>
/// ExecuteInEditMode lets Update run in the editor outside Play mode, and RequireComponent makes
/// Unity add a RectTransform alongside this component.
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(RectTransform))]
public class RectTransformLink : MonoBehaviour
{
    //Private serialized fields
    [SerializeField] private RectTransform _origin;

    /// <summary>
    /// FormerlySerializedAs keeps values saved under the old name _sizeDelta when scenes and
    /// prefabs load.
    /// </summary>
    [SerializeField] [FormerlySerializedAs("_sizeDelta")] private bool _size;

    [SerializeField] private bool _position;

    [SerializeField] private bool _ignoreSizeDeltaX;

    [SerializeField] private bool _ignoreSizeDeltaY;

    [SerializeField][Header("Tween")] private bool _useTween;

    [SerializeField] private float _tweenTime;

    [SerializeField] [Header("Tween type")] private Ease _tweenEaseType = Ease.Linear;

    [SerializeField] private AnimationCurve _tweenAnimationCurve;
    
    //Private references
    private RectTransform _rectTransform;

    /// <summary>
    /// DOTween tweener typed for Vector2 values.
    /// </summary>
    private TweenerCore<Vector2, Vector2, VectorOptions> _tween;

    public void SetOrigin(RectTransform origin, bool changeRectTransform = false)
    {
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private RectTransform GetRectTransform()
    {
        return null;
    }

    protected virtual void Update()
    {
    }
}
