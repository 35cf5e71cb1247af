using System;
using System.IO;
using System.Threading;

namespace MelnoRel.net
{
    /// <summary>
    /// The upload folders: each upload gets its own "seq&lt;N&gt;" folder under Global.g_upload_folder,
    /// N counting on from the largest one found at the application's start.
    /// </summary>
    public static class uploadHandler
    {
        public class Upload_file
        {
            /// <summary>The file name the browser sent, without any client path.</summary>
            public string m_filename;
            /// <summary>Where the upload is saved on the server.</summary>
            public string m_saved_filename;
        }

        public static string get_next_upload_folder()
        {
            int sequence = Interlocked.Increment(ref Global.g_upload_sequence);
            string folder = Path.Combine(Global.g_upload_folder, Global.g_upload_prefix + sequence);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static Upload_file get_upload_folder(string p_folder, string p_original_name)
        {
            Upload_file file = new Upload_file();
            string name = p_original_name ?? "";
            file.m_filename = name.Substring(Math.Max(name.LastIndexOf('\\'), name.LastIndexOf('/')) + 1);
            file.m_saved_filename = Path.Combine(p_folder, file.m_filename);
            return file;
        }

        public static void copy_file(Stream p_source, string p_destination)
        {
            using (FileStream target = File.Create(p_destination))
                p_source.CopyTo(target);
        }
    }
}
