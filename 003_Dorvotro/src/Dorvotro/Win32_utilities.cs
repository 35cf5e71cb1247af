using System;
using System.Reflection;

namespace Dorvotro
{
    /// <summary>
    /// Platform helpers. create_winlink (Windows shortcuts) is the stand-in in stubs/.
    /// </summary>
    public static partial class Win32_utilities
    {
        /// <summary>
        /// Finds the public static method p_method of type p_type_name in the assemblies loaded
        /// into this application (the native helpers' managed wrappers); null when there is none.
        /// </summary>
        public static MethodInfo find_cpp_cli_func(string p_type_name, string p_method)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(p_type_name, false);
                if (type != null)
                    return type.GetMethod(p_method, BindingFlags.Public | BindingFlags.Static);
            }
            return null;
        }
    }
}
