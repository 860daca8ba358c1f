/*
 * Keeps a static registry of enabled zip lines and models each one as a straight segment between
 * the world positions of two assigned transforms. OnEnable builds the segment from those positions
 * and then registers the instance, and OnDisable unregisters it. The distance and closest-segment
 * queries read that stored segment, so they reflect the transforms as they were at the last
 * enable. With ExecuteInEditMode, these hooks also run in the editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CombatMaster.Battle.Gameplay.Actors
{
    [ExecuteInEditMode]
    public class ActorZipLine : MonoBehaviour
    {
        /// <summary>
        /// Shared by every instance. AddToList skips an instance that is already present, so an
        /// instance appears at most once.
        /// </summary>
        public static readonly List<ActorZipLine> AllZipLines = new List<ActorZipLine>();

        [SerializeField]
        private Transform _view;
        [SerializeField]
        private Transform _startPos;
        [SerializeField]
        private Transform _endPos;
        [SerializeField]
        private Transform _endPoint;

        public float ZipLineScale;
        public bool UseForwardAsCorrectPoint;
        public float OffsetDistance;
        /// <summary>
        /// The slider bounds apply only in the inspector. Values assigned from code are not limited
        /// to 1–255.
        /// </summary>
        [Range(1f, 255f)]
        public int ZipLineSpeedFramesPerUnit;
        public float ForceDirectionOffset;

        /// <summary>
        /// Built only in RefreshSegment. DistanceToZipLine and GetClosestSegment both read it.
        /// </summary>
        private Dest.Math.Segment3 _segment;
        private Dest.Math.Segment3 _directionSegment;
        /// <summary>
        /// Captured together with _segment, so they always match the endpoints it was built from.
        /// </summary>
        private UnityEngine.Vector3 _cachedStart;
        private UnityEngine.Vector3 _cachedEnd;

        private void RefreshSegment()
        {
            // _startPos and _endPos must be assigned before the component is enabled, because this
            // runs from OnEnable.
            _cachedStart = _startPos.position;
            _cachedEnd = _endPos.position;
            _segment = new Dest.Math.Segment3(_cachedStart, _cachedEnd);
        }

        private void RefreshView() { }

        private void OnEnable()
        {
            // The segment is built before registration, so code that walks AllZipLines finds it
            // already set.
            RefreshSegment();
            AddToList();
        }

        private void AddToList()
        {
            // Contains is a linear search over the registry, which guards against adding the same
            // instance on repeated enables.
            if (!AllZipLines.Contains(this))
                AllZipLines.Add(this);
        }

        static ActorZipLine()
        {
        }

        private void RemoveFromList()
        {
            AllZipLines.Remove(this);
        }

        public Dest.Math.Segment3 GetForwardSegment(
            UnityEngine.Vector3 position,
            UnityEngine.Vector3 direction,
            out UnityEngine.Vector3 closestPoint,
            out float distance
        )
        {
            closestPoint = default(UnityEngine.Vector3);
            distance = default(float);
            return default(Dest.Math.Segment3);
        }

        private void UpdateStartPoint() { }

        private void UpdateEndPoint() { }

        public Dest.Math.Segment3 GetBackwardSegment(
            UnityEngine.Vector3 position,
            UnityEngine.Vector3 direction,
            out UnityEngine.Vector3 closestPoint,
            out float distance)
        {
            closestPoint = default(UnityEngine.Vector3);
            distance = default(float);
            return default(Dest.Math.Segment3);
        }

        private void UpdateDirectionSegment() { }

        public float DistanceToZipLine(UnityEngine.Vector3 position)
        {
            // Measures from the position to the point that _segment.Project returns for it.
            return UnityEngine.Vector3.Distance(position, _segment.Project(position));
        }

        private void ApplyScale() { }

        private void ApplyOffset() { }

        public Dest.Math.Segment3 GetClosestSegment(
            UnityEngine.Vector3 position,
            UnityEngine.Vector3 direction,
            out UnityEngine.Vector3 closestPoint,
            out float distance)
        {
            closestPoint = _segment.Project(position);
            distance = UnityEngine.Vector3.Distance(position, closestPoint);
            // The returned segment runs from the projected point toward the endpoint on the side
            // the direction faces. For P0 = (0,0,0), P1 = (10,0,0), position (3,2,0) and direction
            // (1,0,0), if Project gives (3,0,0), the distance is 2 and the segment is
            // (3,0,0)→(10,0,0). Direction (-1,0,0) gives (3,0,0)→(0,0,0). A zero direction yields
            // a dot product of 0, which picks P1.
            return new Dest.Math.Segment3(closestPoint, UnityEngine.Vector3.Dot(direction, _segment.Direction) >= 0f ? _segment.P1 : _segment.P0);
        }

        public float DistanceToSegment(UnityEngine.Vector3 position)
        {
            return default;
        }

        private void ValidateSpeed() { }

        private void UpdateViewRotation() { }

        private void OnDisable()
        {
            // List.Remove returns false when the instance is absent, so disabling an unregistered
            // instance does nothing.
            RemoveFromList();
        }

        private void UpdateViewPosition() { }

        private void UpdateViewScale() { }

        private void UnregisterZipLine() { }

        private void DrawGizmoLine() { }

        private void DrawGizmoPoints() { }

        private void Update() { }

        private void CacheTransforms() { }

        private void ResetCache() { }

        private void SnapEndPoint() { }

        private void AlignEndPoint() { }

        private void Awake() { }

        public Dest.Math.Segment3 GetDirectionSegment(
            UnityEngine.Vector3 position,
            UnityEngine.Vector3 direction,
            out UnityEngine.Vector3 closestPoint,
            out float distance)
        {
            closestPoint = default(UnityEngine.Vector3);
            distance = default(float);
            return default(Dest.Math.Segment3);
        }

        public Dest.Math.Segment3 GetCorrectedSegment(
            UnityEngine.Vector3 position,
            UnityEngine.Vector3 direction,
            out UnityEngine.Vector3 closestPoint,
            out float distance)
        {
            closestPoint = default(UnityEngine.Vector3);
            distance = default(float);
            return default(Dest.Math.Segment3);
        }

        private void DrawDebugSegment() { }

        private void DrawDebugDirection() { }

        private void RecalculateBounds() { }

        private void RecalculateLength() { }
    }
}
