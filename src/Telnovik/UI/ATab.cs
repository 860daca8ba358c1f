/*
 * Base tab whose public TurnOn and TurnOff forward to virtual hooks, which do nothing unless a
 * subclass overrides them.
 */
using Telnovik.Binding;
using UnityEngine;

namespace Telnovik.UI
{
    public abstract class ATab : APropertyBindableBehaviour
    {
        public void TurnOn(object data) => TurnOnCore(data);

        public void TurnOff() => TurnOffCore();

        protected virtual void TurnOnCore(object data)
        {
        }

        protected virtual void TurnOffCore()
        {
        }
    }
}
