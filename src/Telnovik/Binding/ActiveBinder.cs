/*
 * Binds a bool to its GameObject's active state: true activates the object and false deactivates
 * it.
 */
using UnityEngine;

namespace Telnovik.Binding
{
    [BindTo(typeof(bool))]
    public class ActiveBinder : ABinder
    {
        protected override void Bind(bool unbind)
        {
            SetupGetters(My.Getter<bool>(transform));
            SetupSetter<bool>(gameObject.SetActive);
        }
    }
}
