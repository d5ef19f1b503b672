// Stand-in for Unity's UnityScript runtime (Boo.Lang and UnityScript.Lang), which no registry serves:
// only the members the compiled scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>UnityScript's '+' with text on a side: both joined as text, null as empty.</summary>
        public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
    }

    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value);
    }
}
