/*
 * Puts the bound path's value into this object's Text. Cast turns non-string values into their
 * ToString.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Telnovik.Binding
{
    [BindTo(typeof(string)), RequireComponent(typeof(Text))]
    public class TextBinder : ABinder
    {
        protected override void Bind(bool unbind)
        {
            SetupGetters(My.Getter<string>(transform));
            SetupSetter<string>(value => GetComponent<Text>().text = value);
        }
    }
}
