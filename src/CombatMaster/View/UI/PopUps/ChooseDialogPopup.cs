/*
 * Shows a yes/no dialog that holds one callback. Choosing clears the callback before hiding and
 * invoking it, so a repeat choice does nothing and the callback may reopen the dialog.
 */
using System;
using Telnovik.Binding;

namespace CombatMaster.View.UI.PopUps
{
    public class ChooseDialogPopup : APropertyBindableBehaviour
    {
        private Action<bool> _onChoose;

        public void Show(Action<bool> onChoose)
        {
            _onChoose = onChoose;
            gameObject.SetActive(true);
        }

        [Callable]
        private void Choose(bool yes)
        {
            var onChoose = _onChoose;
            _onChoose = null;
            gameObject.SetActive(false);
            onChoose?.Invoke(yes);
        }
    }
}
