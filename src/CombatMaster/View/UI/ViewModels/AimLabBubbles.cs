/*
 * Runs a timed aim-practice round of ten bubbles whose state is exposed to UI binding. Start finds
 * the player and calls Restart, which refills the timer, zeroes the score and lights every bubble.
 * ShootToBubble fires the player's gun from its tip, adds 10 for a hit on this object and takes 5
 * otherwise, and unlights the bubble it was given. While time remains, Update drains the timer
 * from the player's velocity and relights all bubbles once the relight countdown runs out. Each
 * bindable setter calls Invalidate so bound views refresh.
 */
using System;
using CombatMaster.Battle.Gameplay.Player;
using Telnovik.Audio;
using Telnovik.Binding;
using UnityEngine;

namespace CombatMaster.View.UI.ViewModels
{
    public partial class AimLabBubbles : APropertyBindableBehaviour
    {
        [SerializeField] private float _timerTime;
        [SerializeField] private AudioItem _startSound;
        [SerializeField] private AudioItem _finishSound;
        [SerializeField] private AudioItem _tickSound;
        private int _distanceTarget;
        private int _score;

        [Bindable]
        private int CurrentScore
        {
            get { return _score; }
            set
            {
                _score = value;
                Invalidate();
            }
        }

        int _bestScore;

        [Bindable]
        private int BestScore
        {
            get { return _bestScore; }
            set
            {
                _bestScore = value;
                Invalidate();
            }
        }

        [Bindable]
        private TimeSpan Timer
        {
            // Returns the remaining seconds as a TimeSpan. There is no setter, so Update calls
            // Invalidate each frame to push the changing value.
            get { return TimeSpan.FromSeconds(_currentTime); }
        }

        private PlayerRoot _player;
        /// <summary>
        /// Holds one flag per bubble. Indices 0 to 9 match the loop bound in Update, and any other
        /// index throws.
        /// </summary>
        private readonly bool[] _enabled = new bool[10];
        private float _currentTime;
        /// <summary>
        /// Counts down to the moment every bubble is lit again. Update subtracts frame time, and
        /// each hit resets it.
        /// </summary>
        private float _timeTillRelight;

        [Bindable]
        int DistanceTarget
        {
            get { return _distanceTarget; }
            set
            {
                _distanceTarget = value;
                Invalidate();
            }
        }

        private void Start()
        {
            _player = FindObjectOfType<PlayerRoot>();
            
            _player.Enabled = true;

            _tickSound.Play(this, this.transform.position);
            Restart();
        }

        [Callable]
        private void ShootToBubble(int index)
        {
            // Saves MinDecay, forces it to 80 for this one shot, then restores the saved value
            // afterwards.
            _player.Cam.Attribute.TryGetModififedValue("MinDecay", out var oldMinDecay);
            _player.Cam.SetModifier("MinDecay",(80).ToString(),true);
            _player.Cam.ShootFrom(_player.Turret.GunTip.position, out var camHit);
            _player.Cam.SetModifier("MinDecay",oldMinDecay,true);
            var impact = UnityEngine.GameObject.Instantiate(_player.Hit.ImpactParticle, _player.Turret.GunTip.position, Quaternion.LookRotation(camHit.normal));
            GameObject.Destroy(impact, 1f);

            // A shot that hits nothing costs 5 points, and the score can drop below zero.
            if (camHit.collider == null)
            {
                CurrentScore -= 5;
                return;
            }

            // Only a hit on this component's own object scores. It unlights the bubble named by
            // index, whatever point of the object was struck.
            if (camHit.collider.gameObject == gameObject)
            {
                _player.Turret.Attribute.TryGetModififedValue("BulletPower", out var bulletPower);
                _player.Turret.ApplyDamage(camHit, (double)bulletPower);
                _enabled[index] = false;
                ResetTimeRelight();
                CurrentScore += 10;
            }
            else
            {
                CurrentScore -= 5;
            }
        }

        [Bindable]
        private bool IsBubbleActive(int index) => _enabled[index];

        private void Update()
        {
            // Once the timer reaches zero the round is frozen: nothing drains, nothing relights
            // and the view gets no refresh.
            if (_currentTime <= 0)
                return;

            float deltaTime = Time.deltaTime;
            
            float x = _player.MotorRigidbody.velocity.x;
            float y = _player.MotorRigidbody.velocity.y;

            for (int index = 0; index < 10; index++)
            {
                if (_enabled[index])
                {
                    Vector3 position = transform.position;
                    float verticalOffset = Math.Abs(position.y - _player.transform.position.y);
                    float targetDistance = _distanceTarget;
                    if (position.y - _player.transform.position.y < 0)
                    {
                        targetDistance *= -1;
                    }

                    float speedRatio = Math.Abs((y - verticalOffset / Math.Abs(position.x - _player.transform.position.x) * x) / (targetDistance / Math.Abs(position.x - _player.transform.position.x)));
                    float timeFactor = 90f - new Vector3(x, y, 0.0f).magnitude / speedRatio;
                    if (float.IsNaN(timeFactor))
                        timeFactor = 1f; // a player standing still: no time passes
                    if (_player.IsMovingBackward)
                    {
                        timeFactor = 1f / timeFactor;
                    }

                    // Drains |1 - timeFactor| seconds per second for each lit bubble, so ten lit
                    // bubbles drain ten times as fast. For example, timeFactor 0.5 drains 0.5, and
                    // when moving backward it becomes 2, which drains 1.
                    _currentTime -= Math.Abs(1f - timeFactor) * deltaTime;
                }

                // The check sits inside the loop so all ten flags are set in the same frame.
                // Zeroing the countdown keeps the later indices relighting too.
                if (_timeTillRelight <= 0)
                {
                    _enabled[index] = true;
                    _timeTillRelight = 0;
                }
            }

            _timeTillRelight -= deltaTime;

            Invalidate();
        }

        [Callable]
        private void Restart()
        {
            // Setting the countdown and then zeroing it leaves it at 0, so the next Update
            // relights at once.
            ResetTimeRelight();
            _timeTillRelight = 0;
            
            _currentTime = _timerTime;
            CurrentScore = 0;
            _enabled[0] = true;
            _enabled[1] = true;
            _enabled[2] = true;
            _enabled[3] = true;
            _enabled[4] = true;
            _enabled[5] = true;
            _enabled[6] = true;
            _enabled[7] = true;
            _enabled[8] = true;
            _enabled[9] = true;
            AudioSource audioSource;
            _startSound.Play(this, this.transform.position, out audioSource);
        }

        [SerializeField] private float _relightTime = 1f;

        private void ResetTimeRelight()
        {
            // Starts a full relight wait of _relightTime seconds, 1 by default.
            _timeTillRelight = _relightTime;
        }
    }
}
