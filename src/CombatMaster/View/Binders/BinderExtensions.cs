/*
 * Runs the handler immediately, then returns the same binder so further binder calls can chain.
 */
using System;
using Telnovik.Binding;

namespace CombatMaster.View.Binders
{
    public static class BinderExtensions
    {
        public static T BindMethod<T>(this T binder, Action handler) where T : ABinder
        {
            handler();
            return binder;
        }
    }
}
