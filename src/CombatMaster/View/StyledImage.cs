/*
 * Applies a Styler to the GameObject of a Unity UI Image. On enable, styling is scheduled through
 * UniTask: it creates a default Styler if none is set, updates the style context and object
 * styles, then sets up listeners and runtime styles. Disabling stops the related objects. Start
 * recalculates the style through the ThemeManager singleton. Outside play mode, Update watches for
 * a swapped Styler and restyles it one frame later.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace CombatMaster.View
{
    [ExecuteInEditMode]
    public partial class StyledImage : Image
    {

        [SerializeField] Styler _style;
        Styler _prevStyle = null;
        /// <summary>
        /// Starts true so no deferred styling runs before OnEnable clears it; OnDisable sets it
        /// again so a pending pass returns after its wait.
        /// </summary>
        bool _isDestroyed = true;

        public Styler Style
        {
            get { return _style; }
            set { _style = value; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            _isDestroyed = false;

            UpdateStyleContextAsync(0);
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            _isDestroyed = true;

            StopStylingRelatedObjects();
        }

        void UpdateStyleContextAsync(int frameDelay = 0)
        {
            WaitForEndOfFrame(frameDelay).Forget();
        }

        async UniTaskVoid WaitForEndOfFrame(int numFramesDelay = 0)
        {
            // With a delay of 0 the loop is skipped, so styling runs synchronously inside
            // OnEnable.
            for (int i = 0; i < numFramesDelay; i++)
            {
                await UniTask.WaitForEndOfFrame(this);
            }

            if (_isDestroyed)
            {
                return;
            }

            if (_style == null)
            {
                _style = new Styler();
            }

            if (!_style.CanStyle)
            {
                return;
            }

            _style.UpdateStyleContext(gameObject);
            _style.UpdateObjectStyles(gameObject);

            SetupStylesListeners(_style);
            ActivateRuntimeStyles(_style);
        }

        protected override void Start()
        {
            base.Start();

            ApplyToStyle();
        }

        void Update()
        {
            if (!Application.isPlaying)
            {
                // In the editor, monitor changes to the style and recalculate if there were any.
                if (_prevStyle != _style)
                {
                    // Releases the replaced Styler's related objects before the new one is styled.
                    _prevStyle?.ClearRelatedObjects();

                    UpdateStyleContextAsync(1);
                }

                _prevStyle = _style;
            }
        }

        public void ApplyToStyle()
        {
            ThemeManager.Instance.CalculateRuntimeStylesFor(_style);

            ThemeManager.Instance.UpdateAllStylesFor(_style);
            _style.UpdateObjectStyles(gameObject);
        }

    }

}
