/*
 * Tags fields with a Unity property attribute carrying a property name; several may be stacked on
 * one field.
 */
using UnityEngine;

namespace Telnovik.Utils
{
    [System.AttributeUsage( System.AttributeTargets.Field, AllowMultiple = true, Inherited = true )]
    public class InlinePropertyAttribute : PropertyAttribute
    {
        public string PropertyName;
    }
}
