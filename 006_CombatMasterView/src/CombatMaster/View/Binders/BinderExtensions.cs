using System;
using Telnovik.Binding;

namespace CombatMaster.View.Binders
{
    public static class BinderExtensions
    {
        /// <summary>Runs a binder's handler as it binds, and hands the binder on for the next one.</summary>
        public static T BindMethod<T>(this T binder, Action handler) where T : ABinder
        {
            handler();
            return binder;
        }
    }
}
