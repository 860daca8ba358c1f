/*
 * Drives a compass bar: each frame it turns the local player's yaw into a heading label and slides
 * one indicator per network player along the bar. Start builds the heading tables, measures the
 * parents, spawns the indicators and starts a one-pass async layout of the mini-degree labels and
 * tick lines. It also subscribes to local-player spawns so Setup can swap the tracked player.
 * Update does nothing until Setup has supplied a non-null player. OnDestroy unsubscribes and
 * cancels the layout pass if it is still running.
 */
using System;
using System.Collections.Generic;

using Telnovik.Binding;

using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

using TMPro;

using System.Linq;
using System.Threading;
using CombatMaster.Battle.Gameplay.Player;

namespace CombatMaster.View.UI.Gameplay
{
    public partial class CompassViewModel : APropertyBindableBehaviour
    {
        #region Common propreties

        /// <summary>
        /// Degrees between neighbouring mini-degree marks: with 5 marks and a step of 45, mark i is
        /// laid out at _currentStep + 45 * (i - 2).
        /// </summary>
        [SerializeField]
        private int _degreeStep;

        [SerializeField] 
        private Color _miniDegreeLetterColor;
        
        [Bindable]
        private string MainDegree { get; set; }
        
        [SerializeField] 
        private RectTransform _miniDegreesParent;

        [SerializeField]
        private RectTransform _playersParent;
        [SerializeField] 
        private GameObject _playerIndicatorPrefab;

        [SerializeField]
        private float _disappearOuterLeftX;
        [SerializeField] 
        private float _disappearOuterRightX;
        [SerializeField] 
        private float _disappearInnerLeftMinX;
        [SerializeField] 
        private float _disappearInnerLeftMaxX;
        [SerializeField] 
        private float _disappearInnerRightMinX;
        [SerializeField] 
        private float _disappearInnerRightMaxX;
        
        /// <summary>
        /// Player whose yaw sets the heading; it can be null, in which case Update skips the whole
        /// frame.
        /// </summary>
        private PlayerRoot _playerRoot;
        private CompassMiniDegree[] _miniDegrees;

        /// <summary>
        /// Extra x shift for the 0-degree mark, set in Start to half this view's width minus 10.
        /// </summary>
        private float _startClampingX;
        private float _halfWidth;
        private float _halfHeight;
        /// <summary>
        /// Scratch values overwritten on every GetScreenPos(Vector3) call, so they only hold the
        /// latest result.
        /// </summary>
        private Vector2 _objScreenPosition; 
        
        private List<CompassPlayerIndicator> _spawnedIndicators;
        /// <summary>
        /// Keys are whole degrees spaced a sixteenth of a turn apart, with 22.5 steps truncated
        /// (22, 67, 112...), so only an exact integer match gets a letter.
        /// </summary>
        private Dictionary<int, string> _minidegreeTable;
        private HashSet<string> _minidegreeLetters;

        private float _clampedPointX;
        private int _currentStep;
        private CancellationTokenSource _cancellationTokenSource;

        #endregion
        
        #region Public methods
        
        /// <summary>
        /// Initialize the compass.
        /// </summary>
        public void Setup(PlayerRoot playerRoot)
        {
            _playerRoot = playerRoot;
        }
        
        #endregion
        
        #region Private methods

        private void Start()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            
            _spawnedIndicators = new List<CompassPlayerIndicator>();
            _minidegreeTable = new Dictionary<int, string>
            {
                {0, "N"}, {22, "NNE" }, {45, "NE"}, {67, "ENE"},
                {90, "E"}, {112, "ESE" }, {135, "SE"}, {157, "SSE"},
                {180, "S"}, {202, "SSW" }, {225, "SW"}, {247, "WSW"},
                {270, "W"}, {292, "WNW" }, {315, "NW"}, {337, "NNW"}
            };
            
            // Holds the same sixteen strings as the table's values, so any letter found in the
            // table passes the Contains checks below.
            _minidegreeLetters = new HashSet<string>
            {
                {"N"}, {"NNE"}, {"NE"}, {"ENE"}, {"E"}, {"ESE"}, {"SE"}, {"SSE"},
                {"S"}, {"SSW"}, {"SW"}, {"WSW"}, {"W"}, {"WNW"}, {"NW"}, {"NNW"}
            };

            _miniDegrees = _miniDegreesParent.GetComponentsInChildren<CompassMiniDegree>();

            _halfWidth = _playersParent.rect.width * 0.5f;
            _halfHeight = _playersParent.rect.height * 0.5f;
            // Measured once here, so later resizing of this view does not change the 0-degree
            // offset.
            _startClampingX = this.RectTransform().rect.width * 0.5f - 10f;
            
            // Indicators are made only for players listed at Start; the list is not refreshed
            // afterwards.
            foreach (var networkPlayer in MonoSingleton<NetworkPlayerManager>.Singleton.NetworkPlayers)
            {
                var indicator = Instantiate(_playerIndicatorPrefab, _playersParent).GetComponent<CompassPlayerIndicator>();
                indicator.Init(networkPlayer);
                _spawnedIndicators.Add(indicator);
            }

            UpdateMiniDegrees().Forget();
            // Subscribing before the direct call means a player that spawns later still reaches
            // Setup; the direct call may pass null, which Update tolerates.
            PlayerRoot.LocalPlayerSpawned += Setup;
            Setup(PlayerServer.GetMyPlayerInstance());
        }

        private void Update()
        {
            if (_playerRoot == null)
                return;
            MainDegree = GetDegreeText(_playerRoot.transform.eulerAngles.y, _currentStep);
            foreach (var indicator in _spawnedIndicators)
                indicator.RectTransform().anchoredPosition = GetScreenPos(indicator.Player.transform.position);
            // Raised after the value is assigned so the bound label reads the new heading.
            NotifyPropertyChanged(nameof(MainDegree));
        }

        private string GetDegreeText(float angle, int step)
        {
            // Rounds to the nearest multiple of step, or to a whole degree when step is 0, then
            // wraps: 359.6 with step 0 gives 360 % 360 = 0, and 100 with step 45 gives 2 * 45 =
            // 90.
            var degree = (step > 0 ? Mathf.RoundToInt(angle / step) * step : Mathf.RoundToInt(angle)) % 360;
            // Angles in the table show their letter, so 0 shows "N" and 90 shows "E"; any other
            // angle shows its number, such as "31".
            return _minidegreeTable.TryGetValue(degree, out var letter) ? letter : degree.ToString();
        }
        
        private void OnDestroy()
        {
            PlayerRoot.LocalPlayerSpawned -= Setup;
            // Cancelling makes the pending Yield in UpdateMiniDegrees throw and stop the layout;
            // Dispose follows only after that.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();            
        }

        /// <summary>
        /// Runs once: the first loop lays out the labels in a single frame, then the second places
        /// one tick line per frame.
        /// </summary>
        private async UniTask UpdateMiniDegrees()
        {
            for (int i = 0; i < _miniDegrees.Length; i++)
            {
                // Clamping folds out-of-range marks onto the ends: with 5 marks, step 45 and
                // _currentStep 0, i = 0 gives -90, which becomes 0, while i = 4 gives 90.
                int degree = Mathf.Clamp(_currentStep + _degreeStep * (i - _miniDegrees.Length / 2),
                    0, 360);
                var screenPos = GetScreenPos(degree);
                _miniDegrees[i].Label.color = _miniDegreeLetterColor; 
                switch (degree)
                {
                    case 0:
                        // The 0 and 180 marks get fixed nudges: 0 moves right by 1.5 times
                        // _startClampingX, and 180 has its x scaled to 70%.
                        screenPos.x += _startClampingX + _startClampingX * 0.5f;
                        break;
                    case 180:
                        screenPos.x *= 0.7f;
                        break;
                }

                _minidegreeTable.TryGetValue(degree, out var letter);
                if (letter == null || !_minidegreeLetters.Contains(letter))
                {
                    // Multiplying by a colour whose alpha is zero makes the label fully
                    // transparent while keeping its RGB.
                    _miniDegrees[i].Label.color *= new Color(1, 1, 1, 0);
                }

                _miniDegrees[i].RectTransform.anchoredPosition = screenPos;
                // Unmatched degrees leave letter null, so those labels also get no text.
                _miniDegrees[i].Label.text = letter;
                _miniDegreesParent.ForceUpdateRectTransforms();
            }
            
            for (int i = 0; i < _miniDegrees.Length; i++)
            {
                // Ticks sit half a step before each label position; with step 45, mark 3 lands at
                // 45 - 22 = 23, which is not a table key.
                int degree = Mathf.Clamp(_currentStep + _degreeStep * (i - _miniDegrees.Length / 2) - _degreeStep / 2,
                    0, 360);
                var screenPos = GetScreenPos(degree);
                if (!_minidegreeTable.TryGetValue(degree, out var letter) || !_minidegreeLetters.Contains(letter))
                {
                    // Only degrees without a letter show a 1-unit-wide tick; lettered ones are
                    // hidden by zero width on the else branch.
                    _miniDegrees[i].Line.sizeDelta = new Vector2(1f, _miniDegrees[i].Line.sizeDelta.y);
                    switch (degree)
                    {
                        case 0:
                            screenPos.x += _startClampingX + _startClampingX * 0.5f;
                            break;
                        case 180:
                            screenPos.x *= 0.7f;
                            break;
                    }
                    _miniDegrees[i].Line.anchoredPosition = screenPos;
                }
                else
                {
                    _miniDegrees[i].Line.sizeDelta = new Vector2(0f, _miniDegrees[i].Line.sizeDelta.y);
                }

                // Yields one frame per tick and observes the cancellation token raised in
                // OnDestroy.
                await UniTask.Yield(_cancellationTokenSource.Token);
            }
        }
        
        private Vector2 GetScreenPos(Vector3 objPosition)
        {
            _objScreenPosition = Camera.main.WorldToScreenPoint(objPosition);
            // Moves the origin from the screen's bottom-left corner to its centre so x can be
            // clamped symmetrically.
            _objScreenPosition.x -= Screen.width * 0.5f;
            _objScreenPosition.y -= Screen.height * 0.5f;

            // The bounds are fractions of the players parent's half width; an x of 900 with bounds
            // -0.8*400 and 0.8*400 is pinned to 320.
            _clampedPointX = Mathf.Clamp(_objScreenPosition.x, _disappearInnerLeftMaxX * _halfWidth, _disappearInnerRightMaxX * _halfWidth);
            // All indicators share one height, the top edge of the players parent.
            _objScreenPosition.y = _halfHeight;
            _objScreenPosition.x = _clampedPointX;
            
            return _objScreenPosition;
        }

        private static Vector2 GetScreenPos(int deg)
        {
            var reference = Camera.main.transform;
            var cameraPos = reference.position;
            // Uses the camera's left as the plane normal, so projected points keep only their
            // horizontal offset relative to the view.
            var cameraNormal = -reference.right;
            Vector3 localDirection;

            // A unit direction on the horizontal plane, with x = cos(deg) and z = sin(deg); 90
            // degrees points along world +z.
            var normal = new Vector3( 
                (float)Math.Cos(Mathf.Deg2Rad * deg),
                0.0f, 
                (float)Math.Sin(Mathf.Deg2Rad * deg));

            var planeDistance = 100f;
            var circlePos = cameraPos + normal * planeDistance;
                    
            // The plane passes through cameraNormal * 100 as a point; subtracting the signed
            // distance drops circlePos onto that plane.
            var cameraPlane = new Plane(cameraNormal, cameraNormal * planeDistance);
            var circleCenterPlaneDistance = cameraPlane.GetDistanceToPoint(circlePos);

            var circleCenterProjected = circlePos - cameraNormal * circleCenterPlaneDistance;
            var pointCircleProjectedDirection = (circleCenterProjected - cameraPos).normalized;

            // normal.y is always 0, so normalAngle is 0 and localDirectionAngle is 90, giving
            // angleDirection of about (0, 1, 0); globalDirection is then mostly the projected
            // direction.
            var normalAngle = Mathf.Atan2(normal.y, Mathf.Sqrt(normal.x * normal.x + normal.z * normal.z)) * 180 / Mathf.PI;
            var localDirectionAngle = 90 - normalAngle;
            
            var angleDirection = new Vector3(
                (float) Math.Cos(Mathf.Deg2Rad * localDirectionAngle),
                (float) Math.Sin(Mathf.Deg2Rad * localDirectionAngle),
                0.0f);
                    
            var globalDirection = pointCircleProjectedDirection * angleDirection.y + 
                                  Vector3.Cross(cameraNormal, pointCircleProjectedDirection) * angleDirection.x;
            
            // The direction goes through InverseTransformPoint and is scaled by 1920; y is zeroed,
            // so only the horizontal offset reaches the returned anchored position.
            localDirection = reference.InverseTransformPoint(globalDirection) * 1920f;
            localDirection.y = 0f;
            return new Vector2(localDirection.x, localDirection.y);
        }
        
        #endregion
    }
}
