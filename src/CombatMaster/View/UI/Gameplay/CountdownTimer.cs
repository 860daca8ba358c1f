/*
 * Counts down to an end time, showing whole seconds left and hiding itself when time runs out.
 */
using TMPro;
using UnityEngine;

namespace CombatMaster.View.UI.Gameplay
{
    public class CountdownTimer : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _text;

        private float _endTime;

        public void Run(float seconds)
        {
            _endTime = Time.time + seconds;
            gameObject.SetActive(true);
            // Called directly so the text updates at once rather than on the next frame.
            Update();
        }

        private void Update()
        {
            var left = _endTime - Time.time;
            if (_text != null)
                _text.text = Mathf.CeilToInt(Mathf.Max(0f, left)).ToString();
            if (left <= 0f)
                gameObject.SetActive(false);
        }
    }
}
