// A stand-in for UnityScript's runtime library that Unity ships, not that library:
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
