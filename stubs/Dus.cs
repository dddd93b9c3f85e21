// Stand-in for the maker's diagnostics library Ixvera.Proglibs.Dus, which can't be had here:
// only the two calls the bindings make, written to System.Diagnostics.Trace.
namespace Ixvera.Proglibs.Dus
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public static class Dus
    {
        public static void
        Trace3(string message, string category, [CallerFilePath] string file = null, [CallerLineNumber] int line = 0, [CallerMemberName] string method = null)
        {
            Trace.WriteLine(Format(message, file, line, method), category);
        }

        /// <summary>
        /// Never throws: the proxies call it from their finalizers.
        /// </summary>
        public static void
        Assert(bool condition, string message, string category, [CallerFilePath] string file = null, [CallerLineNumber] int line = 0, [CallerMemberName] string method = null)
        {
            if (!condition)
            {
                Trace.TraceError(category + ": " + Format(message, file, line, method));
            }
        }

        private static string
        Format(string message, string file, int line, string method)
        {
            return message + " (" + file + ":" + line + ", " + method + ")";
        }
    }
}
