/*
 * Holds serialized settings for sizing a rect around TextMeshPro texts: which axes to fit,
 * padding, a cached RectTransform and a list of texts.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace CombatMaster.View;

[ExecuteInEditMode]
public class ContentSizeByTextFilter : MonoBehaviour
{
    /// <summary>
    /// Flag values combine, so 3 (Horizontal | Vertical) selects both axes and 0 selects neither.
    /// </summary>
    [Flags]
    private enum FitMode
    {
        Horizontal = 1,
        Vertical = 2
    }

    [SerializeField]
    private ContentSizeByTextFilter.FitMode _fitMode;

    [SerializeField]
    private Vector2 _padding;

    private RectTransform _rectTransform;

    private List<TextMeshProUGUI> _texts;

    private void Update()
    {
    }

    private void OnEnable()
    {
    }

    private void Awake()
    {
    }
}
