using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View.Binders
{
    public class GamepadSliderBinder : MonoBehaviour
    {
        [SerializeField] private Slider _slider;
        [SerializeField] private float _maxDelayTime;
        [SerializeField] private float _minDelayTime;
        [SerializeField] private float _deadValue;
        [SerializeField] private bool _useDPad;
        [SerializeField] private bool _useTriggers;
        [SerializeField] private bool _useShoulders;

        private float _delayTimer = 0f;
        private float _currentDelay = 0f;

        private void OnEnable(){}

        private void OnDisable(){ }

        private void Awake(){ }

        private void Update(){ }
    }
}
