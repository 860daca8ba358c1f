/*
 * Extends the UI Selectable so hovering and navigation selection switch a set of linked objects on
 * or off, play a sound on selection and draw navigation gizmos in the scene view. Each frame,
 * Update compares the hover state with the cached _isPointer flag and re-applies the linked
 * objects when it differs. OnSelect does its own activation only when not hovered. Size and
 * extents come from the RectTransform cached in Awake, so Awake must run before they are read.
 */
using Telnovik.Audio;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CombatMaster.View {
    [ExecuteInEditMode]
    public class NavigationSelectable : Selectable, INavigationElement { 

        /// <summary>
        /// Read in Update beside the hover comparison; when true the linked objects are re-applied
        /// every frame, not only when hover changes.
        /// </summary>
        public static readonly bool ForceUpdateHover = false;
         
        [SerializeField]
        GameObject[] _selectedObjects;
        [SerializeField]
        Vector2 _raycastPivot;
        [SerializeField]
        AudioItem _selectSound;

        RectTransform _rect;
        Navigation _navigation;
        bool _isPointer;


        public new Vector2 position => new Vector2(transform.position.x, transform.position.y);
        /// <summary>
        /// World-space size is the rect size times the lossy scale, so a 200 by 80 rect at scale
        /// 0.5 gives 100 by 40, and extends is half that, 50 by 20.
        /// </summary>
        public new Vector2 size => new Vector2(_rect.rect.width * transform.lossyScale.x, _rect.rect.height * transform.lossyScale.y);
        public new Vector2 extends => new Vector2(_rect.rect.width * transform.lossyScale.x, _rect.rect.height * transform.lossyScale.y) * 0.5f;
        public new Vector2 pivot => _raycastPivot;

        /// <summary>
        /// Activates each non-null linked object only if it is the given element and deactivates
        /// the rest; null or destroyed slots are skipped.
        /// </summary>
        void SetSelected(GameObject element) {
            for (int i = 0; i < _selectedObjects.Length; i++) {
                if (_selectedObjects[i])
                    _selectedObjects[i].SetActive(_selectedObjects[i] == element);
            }
        }

        protected override void Awake() {
            base.Awake();
            _rect = GetComponent<RectTransform>();
            // Navigation is a struct, so the gizmo drawing reads a snapshot taken here and does
            // not see later changes to navigation.
            _navigation = navigation;
        }

        protected override void OnDestroy() => base.OnDestroy();

        public static void SetSelectedGameObject(GameObject element) {
            if (EventSystem.current != null) {
                EventSystem.current.SetSelectedGameObject(element);
            }
        }

        void OnDrawGizmos() {

            Vector2 extends = this.extends;

            Gizmos.color = Color.blue;
            // Vertical and horizontal modes draw 50-unit stubs out from both edges. Explicit mode
            // draws a line from each edge to the matching neighbour's position, offset by this
            // element's own extents.
            switch (_navigation.mode) {
                case Navigation.Mode.Vertical:
                    _navigation.wrapAround = true;
                    Gizmos.DrawLine(position - Vector2.up * extends.y, position - Vector2.up * (extends.y + 50.0f));
                    Gizmos.DrawLine(position + Vector2.up * extends.y, position + Vector2.up * (extends.y + 50.0f));
                    break;
                case Navigation.Mode.Horizontal:
                    _navigation.wrapAround = true;
                    Gizmos.DrawLine(position - Vector2.right * extends.x, position - Vector2.right * (extends.x + 50.0f));
                    Gizmos.DrawLine(position + Vector2.right * extends.x, position + Vector2.right * (extends.x + 50.0f));
                    break;
                case Navigation.Mode.Explicit:
                    if (_navigation.selectOnUp) {
                        Gizmos.DrawLine(position + Vector2.up * extends.y, (Vector2)_navigation.selectOnUp.transform.position + Vector2.up * extends.y);
                    }
                    if (_navigation.selectOnDown) {
                        Gizmos.DrawLine(position - Vector2.up * extends.y, (Vector2)_navigation.selectOnDown.transform.position - Vector2.up * extends.y);
                    }
                    if (_navigation.selectOnLeft) {
                        Gizmos.DrawLine(position - Vector2.right * extends.x, (Vector2)_navigation.selectOnLeft.transform.position - Vector2.right * extends.x);
                    }
                    if (_navigation.selectOnRight) {
                        Gizmos.DrawLine(position + Vector2.right * extends.x, (Vector2)_navigation.selectOnRight.transform.position + Vector2.right * extends.x);
                    }
                    break;
            }
        }

        public override void OnSelect(UnityEngine.EventSystems.BaseEventData eventData) {
            base.OnSelect(eventData);

            // While hovered, Update drives the linked objects, so a selection then activates
            // nothing and plays no sound.
            if (_isPointer)
                return;
              
            if (_selectedObjects != null) {
                for (int i = 0; i < _selectedObjects.Length; i++) {
                    if (_selectedObjects[i])
                        _selectedObjects[i].SetActive(true);
                }
            }

            if (_selectSound)
                _selectSound.PlayAudioWithReference();
        }

      
        void Update() {
            if (Application.isPlaying && EventSystem.current == null)
                return;
            if (_isPointer != IsHighlighted() || ForceUpdateHover) {
                _isPointer = IsHighlighted();
                // Hovered passes this object, so only a linked entry that is this object stays
                // active; otherwise the event system's first selected object is the one kept.
                SetSelected(_isPointer ? gameObject : EventSystem.current.firstSelectedGameObject);
            }
            // Forces an instant switch to Disabled whenever interactable is off and the current
            // state is anything else.
            if (interactable == false && currentSelectionState != SelectionState.Disabled) {
                DoStateTransition(SelectionState.Disabled, true);
            }
        }

        protected override void DoStateTransition(SelectionState state, bool instant) {
            // Outside play mode a hovered element is shown in its Normal state.
            if (_isPointer && !Application.isPlaying)
                state = SelectionState.Normal;
            base.DoStateTransition(state, instant);
        }
    }
}
