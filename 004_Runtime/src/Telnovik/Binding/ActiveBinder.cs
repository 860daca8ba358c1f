using UnityEngine;

namespace Telnovik.Binding
{
    /// <summary>Shows its object while the bound bool (a property, or a predicate such as "IsTabActive(2)") holds.</summary>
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
