// Stand-in for the Windows shortcut (.lnk) creation, which needs the Windows shell (COM
// IShellLink) that is not on this machine. Compiled into Dorvotro.dll beside
// 003_Dorvotro/src/Dorvotro/Win32_utilities.cs. It writes a plain text file at the link path that
// names the link's target, so that the job server finds a file where the shortcut would be.
using System;
using System.IO;

namespace Dorvotro
{
    public static partial class Win32_utilities
    {
        public static void create_winlink(string p_target, string p_link_file, out string p_error_msg)
        {
            p_error_msg = null;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(p_link_file));
                File.WriteAllText(p_link_file, p_target + Environment.NewLine);
            }
            catch (Exception ex)
            {
                p_error_msg = ex.Message;
            }
        }
    }
}
