/*
 * Drives a set of trail renderers from one anchor. Awake reads the tint from the first renderer,
 * builds a child point for each renderer pushed forward by _moveOffset along local z, parks each
 * renderer there disabled, and calls UpdateTrails to apply the tint and activate them. The first
 * Update then enables every renderer once, so they begin drawing only from that Update rather than
 * in Awake.
 */
using UnityEngine;

namespace CombatMaster.Battle
{
    public class TrailController : MonoBehaviour
    {
        [SerializeField] bool _activateOnAwake;
        [SerializeField] Color _color;
        [SerializeField] TrailRenderer[] _trailRenderers;
        [SerializeField] float _moveOffset;

        bool _effectIsActive;
        bool _playIsActive = true;

        /// <summary>
        /// Replaced in Awake by an array sized to _trailRenderers, holding one point per renderer.
        /// </summary>
        private GameObject[] _points = new GameObject[2];


        void Awake() 
        {
            if (!_activateOnAwake) 
                gameObject.SetActive(false);

            // With no renderers, or a null first one, the tint falls back to opaque black.
            if (_trailRenderers.Length > 0 && _trailRenderers[0] != null) 
                _color = _trailRenderers[0].material.GetColor("_Color");
            else 
                _color = new Color(0, 0, 0, 1);

            _points = new GameObject[_trailRenderers.Length];

            for (var i = 0; i < _trailRenderers.Length; i++) 
            {
                _points[i] = new GameObject("point");
                _points[i].transform.SetParent(transform);
                _points[i].transform.localPosition = new Vector3(0f, 0f, _moveOffset);

                var tr = _trailRenderers[i];
                tr.enabled = false;
                tr.transform.position = _points[i].transform.position;

                var trailPointer = new GameObject("pt").transform;
                trailPointer.SetParent(_points[i].transform);
                trailPointer.localPosition = Vector3.zero;
                tr.transform.position = _points[i].transform.position;
            }

            UpdateTrails(true);
        }

        public void UpdateTrails(bool active, bool restartEmitting = true)
        {
            for (var i = 0; i < _trailRenderers.Length; i++) 
            {
                _trailRenderers[i].material.SetColor("_Color", _color);
                _trailRenderers[i].gameObject.SetActive(active);
                if (active == false)
                    continue;

                var emit = _trailRenderers[i].emitting;
                _trailRenderers[i].emitting = false;
                _trailRenderers[i].emitting = emit;
            }
        }

        void Update()
        {
            // _effectIsActive makes this a one-shot: the renderers disabled in Awake are enabled
            // on the first Update only.
            if (_effectIsActive)
                return;

            _effectIsActive = true;
            for (var i = 0; i < _trailRenderers.Length; i++)
                _trailRenderers[i].enabled = true;
        }
    }
}
