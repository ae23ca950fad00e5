// Stand-in for the Unity engine (not Unity itself): the UnityScript and Boo runtime helpers that
// converted scripts call, and the namespaces they import.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    // A list that grows when an index past its end is set.
    public class Array : IEnumerable
    {
        private readonly List<object> items = new List<object>();
        public object this[int index]
        {
            get { return items[index]; }
            set { while (items.Count <= index) items.Add(null); items[index] = value; }
        }
        public int length { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static int UnboxInt32(object o) { return Convert.ToInt32(o); }

        // Numbers compare by value whatever their boxed type.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return Equals(lhs, rhs);
        }
    }
}

namespace Boo.Lang
{
    internal static class Namespace { }
}

namespace UnityEngine.Events
{
    internal static class Namespace { }
}

namespace UnityEngine.UI
{
    internal static class Namespace { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
        public string oldName { get; private set; }
    }
}
