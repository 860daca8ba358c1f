/*
 * Resolves a binding path against an object by reflection and hands back delegates. Getters and
 * calls work over members marked [Bindable] or [Callable], and setters over writable [Bindable]
 * properties. Find walks up from the object's runtime type and takes the first marked member with
 * the right name and parameter count. Resolve parses an optional '(argument)' once, when the
 * delegate is made. Failed lookups give null, and callers must check for it.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace Telnovik.Binding
{
    public static class PropertyContext
    {
        /// <summary>
        /// DeclaredOnly together with the BaseType walk in Find reaches private members of base
        /// classes, which GetMember on the derived type alone would not return.
        /// </summary>
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static Func<T> GetGetFunc<T>(object context, string path)
        {
            var get = Resolve(context, path, typeof(BindableAttribute));
            // The member is read anew on every call of the getter, and the result goes through
            // Cast.
            return get == null ? null : () => Cast<T>(get());
        }

        public static Action<T> GetSetFunc<T>(object context, string path)
        {
            // Only a writable property qualifies, and the path is used whole, so 'Name(1)' finds
            // nothing here.
            if (Find(context, path, typeof(BindableAttribute), 0) is PropertyInfo { CanWrite: true } property)
                return value => property.SetValue(context, value);
            Debug.LogWarning($"Binding: no settable [Bindable] '{path}' on {context}");
            return null;
        }

        public static Action GetCallAction(object context, string path)
        {
            var call = Resolve(context, path, typeof(CallableAttribute));
            // The call may destroy the view model's object. Unity's bool test then turns false and
            // no change is raised.
            return call == null ? null : () =>
            {
                call();
                // what the call changed shows in the bindings of the view model's object (a tab's pages, say)
                if (context is APropertyBindableBehaviour viewModel && viewModel && viewModel.gameObject)
                    viewModel.OnPropertyChanged();
            };
        }

        /// <summary>
        /// Needs a [Callable] method with exactly one parameter of exactly type T, with no
        /// conversion. A property never matches. A miss gives null with no warning, unlike the
        /// other lookups.
        /// </summary>
        public static Action<T> GetCallAction<T>(object context, string path) =>
            Find(context, path, typeof(CallableAttribute), 1) is MethodInfo method && method.GetParameters()[0].ParameterType == typeof(T)
                ? value => method.Invoke(context, new object[] { value })
                : null;

        /// <summary>
        /// Splits the path at its first '('. Example: 'Select(Red)' seeks a one-parameter method
        /// Select and passes 'Red' parsed to its parameter type. 'Title' seeks a property or a
        /// parameterless method.
        /// </summary>
        private static Func<object> Resolve(object context, string path, Type attribute)
        {
            var open = path?.IndexOf('(') ?? -1;
            // TrimEnd strips every trailing ')', so 'F(3))' gives the argument '3'.
            var argument = open < 0 ? null : path.Substring(open + 1).TrimEnd(')').Trim();
            switch (Find(context, open < 0 ? path : path.Substring(0, open), attribute, argument == null ? 0 : 1))
            {
                case PropertyInfo property:
                    return () => property.GetValue(context);
                case MethodInfo method:
                    // The argument is parsed here, once, so text that doesn't fit the parameter
                    // type throws when the delegate is made, not when it runs.
                    var arguments = argument == null ? null : new[] { Parse(argument, method.GetParameters()[0].ParameterType) };
                    return () => method.Invoke(context, arguments);
                default:
                    // Example: a missing getter 'Title' logs "no Bindable 'Title' on" followed by
                    // the context.
                    Debug.LogWarning($"Binding: no {attribute.Name.Replace("Attribute", "")} '{path}' on {context}");
                    return null;
            }
        }

        private static MemberInfo Find(object context, string name, Type attribute, int arguments)
        {
            // A null context or name finds nothing. The name is trimmed. A method must have
            // exactly the asked parameter count; other members count only when no argument is
            // asked.
            for (var type = context?.GetType(); type != null && name != null; type = type.BaseType)
                foreach (var member in type.GetMember(name.Trim(), Declared))
                    if (member.IsDefined(attribute, false) &&
                        (member is MethodInfo method ? method.GetParameters().Length == arguments : arguments == 0))
                        return member;
            return null;
        }

        /// <summary>
        /// Enums parse by name or number, case-sensitive. Other types go through Convert with the
        /// invariant culture, so '1.5' reads the same in every locale.
        /// </summary>
        private static object Parse(string text, Type type) =>
            type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

        /// <summary>
        /// Cases in order: a value already of type T is kept; null gives default; a string target
        /// gets ToString; anything else goes through Convert, which throws when no conversion
        /// exists. Example: int 3 asked as float gives 3f.
        /// </summary>
        private static T Cast<T>(object value) =>
            value is T typed ? typed
            : value == null ? default
            : typeof(T) == typeof(string) ? (T)(object)value.ToString()
            : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }
}
