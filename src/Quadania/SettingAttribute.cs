/*
 * An attribute that carries one TriState, which stays NotSet unless it is assigned where the
 * attribute is applied.
 */
using System;

namespace Quadania
{
    public class SettingAttribute : Attribute
    {
        public TriState Value;
    }
}
