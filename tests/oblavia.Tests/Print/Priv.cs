/*
 * Reads, writes and calls members of an object by name through reflection, including private ones,
 * for tests that act on a form's internals.
 */
using System.Reflection;

namespace oblavia.Tests.Print
{
    /// <summary>Reaches the private controls and handlers of a form, as a user's click would.</summary>
    internal static class Priv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            // Walks up the base types, since a private field declared in a base class is not found
            // on the derived type.
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(field);
        }

        public static void Set(object target, string field, object value)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingFieldException(field);
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(All))
                    if (m.Name == method && m.GetParameters().Length == args.Length)
                        return m.Invoke(target, args);
            }
            throw new MissingMethodException(method);
        }

        /// <summary>
        /// Private exceptions named after the System ones, thrown when no type in the chain has the
        /// member.
        /// </summary>
        class MissingFieldException : System.Exception { public MissingFieldException(string n) : base(n) { } }
        class MissingMethodException : System.Exception { public MissingMethodException(string n) : base(n) { } }
    }
}
