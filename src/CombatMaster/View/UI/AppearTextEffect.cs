/*
 * Caches the TextMeshProUGUI on the same object when awakened and provides a static debug helper
 * that logs one character's first mesh vertex, a given color and the text's character codes.
 */
using System;
using System.Text;
using System.Threading;
using Cysharp.Threading.Tasks;
using TMPro;
using UnityEngine;

namespace CombatMaster.View.UI
{
    /// <summary>
    /// Unity adds a TextMeshProUGUI with this component, so the lookup in Awake finds one.
    /// </summary>
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class AppearTextEffect : MonoBehaviour
    {
        public int Offset;

        public int Iterations;

        public float AnimateDelay;

        [Range(0, 1f)] public float AnimColorValue;

        public bool PreferedWidth;

        TextMeshProUGUI text;

        RunningLine runningLine;

        CancellationTokenSource _cancellationTokenSource;

        string _originalText;

        StringBuilder _sb;

        public static async UniTask AnimateAppearEffect(AppearTextEffect appearTextEffect, TextMeshProUGUI textMesh,
            CancellationToken cancellationToken)
        {
            return;
        }

        bool Active
        {
            get { return false; }
        }

        void Awake()
        {
            text = GetComponent<TextMeshProUGUI>();
        }

        void Update()
        {
        }

        void OnDisable()
        {
        }

        static void DebugMesh(TextMeshProUGUI textMesh, int ix, Color color)
        {
            var mesh = textMesh.mesh;

            // Four vertices per character quad, so ix * 4 is the first vertex of character ix.
            var vertex = mesh.vertices[ix * 4];

            var text = "";
            // Character codes are space-separated decimals, e.g. "Hi" gives "72 105 ".
            foreach (var ch in textMesh.text) text += Convert.ToInt32(ch) + " ";

            // The bullets bracket the text so leading or trailing whitespace shows in the log.
            Debug.Log("•" + textMesh.text + "•" + " " + ix + ": " + vertex + " " + color + " " + text);
        }
    }
}
