using System;
using UnityEngine;
using UnityEngine.UI;

namespace Telnovik.Binding
{
    /// <summary>Calls the bound [Callable] method ("Name" or "Name(argument)") when the Button beside it is clicked.</summary>
    [RequireComponent(typeof(Button))]
    public class ButtonBinder : ABinder
    {
        private Action _call;

        private void Awake() => GetComponent<Button>().onClick.AddListener(() => _call?.Invoke());

        protected override void Bind(bool unbind) => _call = unbind ? null : My.Caller(transform);
    }
}
