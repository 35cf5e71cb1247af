// Stand-in for the native file-type finder (a C++/CLI assembly that System_info looks up by name
// as "Dorvotro.File_type_finder.query_one_file"). It identifies the print file types the console
// takes from their first bytes: PDF, PostScript/EPS, TIFF, JPEG, PNG; anything else is "unknown".
// The file's own name is its job search pattern; no separation or colour space is reported.
// Compiled into MelnoRel.net.dll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Dorvotro
{
    public static class File_type_finder
    {
        public static void query_one_file(string p_file, bool p_use_multi1bit_option, out string p_file_name, out string p_type,
            out string p_subtype, out string p_colorspace, out string p_effective_color, out string p_search_pattern, List<string> p_related_files)
        {
            byte[] head = new byte[64];
            int length = 0;
            using (FileStream stream = File.OpenRead(p_file))
                length = stream.Read(head, 0, head.Length);
            string text = Encoding.ASCII.GetString(head, 0, length);
            p_file_name = Path.GetFileName(p_file);
            p_search_pattern = Path.GetFileNameWithoutExtension(p_file);
            p_subtype = null;
            p_colorspace = null;
            p_effective_color = null;
            if (text.StartsWith("%PDF-"))
            {
                p_type = "PDF";
                p_subtype = text.Substring(5, Math.Min(3, text.Length - 5));
            }
            else if (text.StartsWith("%!PS"))
                p_type = text.Contains("EPSF") ? "EPS" : "PS";
            else if (text.StartsWith("II*\0") || text.StartsWith("MM\0*"))
                p_type = "TIFF";
            else if (length > 3 && head[0] == 0xFF && head[1] == 0xD8 && head[2] == 0xFF)
                p_type = "JPEG";
            else if (length > 8 && head[0] == 0x89 && text.Substring(1, 3) == "PNG")
                p_type = "PNG";
            else
                p_type = "unknown";
        }
    }
}
