/*
 * Draws a zip-line attachment from three transforms: a main body, a line that grows along its
 * local Z axis, and a carabiner. SetActive binds or clears the player, restarts line growth from a
 * start fraction, zeroes the wiggle phases, and shows or hides all three views. While a player is
 * bound, Update grows the line toward full length and offsets the body and carabiner from their
 * anchor transforms by sine waves. Because of ExecuteInEditMode, Update can also run in the
 * editor.
 */
using UnityEngine;
using CombatMaster.View.Battle;
using CombatMaster.Battle.Gameplay.Player;

namespace CombatMaster.Battle.Gameplay
{
    [ExecuteInEditMode]
    public class ZipLineAttachView : MonoBehaviour
    {
        [SerializeField] private Transform _mainView;
        [SerializeField] private Transform _lineView;
        [SerializeField] private Transform _carabineView;
        [SerializeField] private Transform _mainPosition;
        [SerializeField] private Transform _carabinePosition;

        /// <summary>
        /// Fraction of full line length gained per second; with speed 2 and a start of 0, the line
        /// reaches full length in 0.5 s.
        /// </summary>
        [SerializeField] private float _animateSpeed;
        /// <summary>
        /// Growth fraction restored on every SetActive call.
        /// </summary>
        [SerializeField] private float _animateStartPercent;

        /// <summary>
        /// Phase advance per second for the sine wave, with power as the amplitude in local units.
        /// </summary>
        [SerializeField] private float _mainViewWiggleSpeed;
        [SerializeField] private float _mainViewWigglePower;

        /// <summary>
        /// Y and Z keep separate phases and speeds, so the carabiner's motion is not a single
        /// straight bob.
        /// </summary>
        [SerializeField] private float _carabineWiggleSpeedY;
        [SerializeField] private float _carabineWigglePowerY;
        [SerializeField] private float _carabineWiggleSpeedZ;
        [SerializeField] private float _carabineWigglePowerZ;

        /// <summary>
        /// Growth progress; MoveTowards stops it at exactly 1 without overshooting.
        /// </summary>
        private float _animationPercent;
        /// <summary>
        /// Phases accumulate while active and are zeroed in SetActive.
        /// </summary>
        private float _mainViewWiggleTime;
        private float _carabineWiggleTimeY;
        private float _carabineWiggleTimeZ;
        private PlayerRoot _playerRoot;
        private WeaponSway _carabineWeaponSway;

        public void SetActiveVariant1(bool active, PlayerRoot player)
        {
        }

        public void SetActiveVariant2(bool active, PlayerRoot player)
        {
        }

        private void UpdateAnimation()
        {
            // With speed 2 and a 0.1 s frame, progress rises by 0.2, so a value of 0.9 lands on 1.
            _animationPercent = Mathf.MoveTowards(_animationPercent, 1f, _animateSpeed * Time.deltaTime);
            // Only Z is scaled, so the line lengthens along its local forward axis while its
            // thickness stays fixed.
            _lineView.localScale = new Vector3(1f, 1f, _animationPercent);
        }

        private void UpdateMainViewWiggle()
        {
            _mainViewWiggleTime += Time.deltaTime * _mainViewWiggleSpeed;
            // The offset is added to the anchor each frame rather than accumulated, so with power
            // 0.05 the body stays within 0.05 above or below the anchor.
            _mainView.localPosition = _mainPosition.localPosition + Vector3.up * (Mathf.Sin(_mainViewWiggleTime) * _mainViewWigglePower);
        }

        private void UpdateCarabineWiggle()
        {
            _carabineWiggleTimeY += Time.deltaTime * _carabineWiggleSpeedY;
            _carabineWiggleTimeZ += Time.deltaTime * _carabineWiggleSpeedZ;
            // X is taken straight from the anchor; only Y and Z sway.
            _carabineView.localPosition = _carabinePosition.localPosition +
                new Vector3(0f, Mathf.Sin(_carabineWiggleTimeY) * _carabineWigglePowerY, Mathf.Sin(_carabineWiggleTimeZ) * _carabineWigglePowerZ);
        }

        public void SetActiveVariant3(bool active, PlayerRoot player)
        {
        }

        private void ResetAnimation()
        {
        }

        private void ApplyMainPosition()
        {
        }

        public void SetActiveVariant4(bool active, PlayerRoot player)
        {
        }

        private void ApplyCarabinePosition()
        {
        }

        public void SetActiveVariant5(bool active, PlayerRoot player)
        {
        }

        private void UpdateLineView()
        {
        }

        private void ResetWiggle()
        {
        }

        private void UpdateWeaponSway()
        {
        }

        private void ShowViews()
        {
        }

        private void HideViews()
        {
        }

        private void Update()
        {
            // A null player stops all motion, and the views keep their last pose.
            if (_playerRoot == null)
                return;
            UpdateAnimation();
            UpdateMainViewWiggle();
            UpdateCarabineWiggle();
        }

        private void UpdateViews()
        {
        }

        private void OnEnable()
        {
        }

        private void ResetViews()
        {
        }

        private void FindWeaponSway()
        {
        }

        public void SetActiveVariant6(bool active, PlayerRoot player)
        {
        }

        private void ApplyWiggle()
        {
        }

        public void SetActiveVariant7(bool active, PlayerRoot player)
        {
        }

        private void AttachToPlayer()
        {
        }

        public void SetActiveVariant8(bool active, PlayerRoot player)
        {
        }

        private void DetachFromPlayer()
        {
        }

        public void SetActiveVariant9(bool active, PlayerRoot player)
        {
        }

        public void SetActive(bool active, PlayerRoot player)
        {
            // The player is stored only when activating, so deactivating stops Update.
            _playerRoot = active ? player : null;
            _animationPercent = _animateStartPercent;
            // Zero phases make both wiggles start exactly at their anchors, since sin(0) is 0.
            _mainViewWiggleTime = _carabineWiggleTimeY = _carabineWiggleTimeZ = 0f;
            _mainView.gameObject.SetActive(active);
            _lineView.gameObject.SetActive(active);
            _carabineView.gameObject.SetActive(active);
        }

        private void StartAnimation()
        {
        }

        public void SetActiveVariant10(bool active, PlayerRoot player)
        {
        }

        public void SetActiveVariant11(bool active, PlayerRoot player)
        {
        }
    }
}
