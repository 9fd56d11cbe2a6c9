// A stand-in for UnityScript's and Boo's runtime libraries that Unity ships, not those libraries:
// only the members that src/ calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items;
        public Array(IEnumerable<object> items) { this.items = new List<object>(items); }
        public static implicit operator Array(string[] items) { return new Array(items); }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
    }
}
