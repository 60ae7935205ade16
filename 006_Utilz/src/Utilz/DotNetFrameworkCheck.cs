using System;

namespace Utilz
{
    /// <summary>
    /// Checks the .NET Framework the program runs on.
    /// </summary>
    public static class DotNetFrameworkCheck
    {
        /// <summary>
        /// True when the running framework is 4.5 or later: System.Reflection.ReflectionContext
        /// exists from 4.5 on (also in Mono's 4.5+ profiles).
        /// </summary>
        public static bool HasFramewor45OrLater()
        {
            return Environment.Version.Major >= 4
                && Type.GetType("System.Reflection.ReflectionContext, mscorlib", false) != null;
        }
    }
}
