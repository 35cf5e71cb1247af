/*
 * Keeps per-language message catalogs in memory and answers id lookups for the calling thread.
 * initialize_multi_lang builds a complete new set of catalogs from the .msg files and swaps it in
 * at the end. set_language stores a language name per thread. get_message reads both, falling back
 * to the default language and finally to a bracketed id. The shared dictionary is only ever
 * replaced, never changed in place, so a reload can run while other threads look up texts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Dorvotro
{
    /// <summary>
    /// Message catalog. initialize_multi_lang loads every "&lt;language&gt;.msg" file of the messages
    /// folder (lines "&lt;id&gt;=&lt;text&gt;", '#' starts a comment); set_language picks the catalog for
    /// the current thread (request). A message without a text comes back as a placeholder that
    /// shows its id.
    /// </summary>
    public static class Messages
    {
        public const int MSG_DATABASE_IS_NOT_CONNECTED = 134853610;

        // Report captions of the measurement report (Certification_info); facility 2060.
        private const int k_hr_base = 2060 << 16;
        /// <summary>
        /// Each caption id is (2060 &lt;&lt; 16) + (index &lt;&lt; 3) + 3, so the first is
        /// 135004160 + 8 + 3 = 135004171. Indices run from 1 to 26, below the 101 and up that
        /// Txt_id uses for the chart labels under the same facility.
        /// </summary>
        public const int MSG_HR_MEASUREMENTREPORT_CERTIFICATION_CAPTION = k_hr_base + (1 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_COLUMN_ADDITIONAL_TOLERANCE_NAME = k_hr_base + (2 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_COLUMN_CRITERIA_NAME = k_hr_base + (3 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_COLUMN_DEVIATIONS_GENERAL_NAME = k_hr_base + (4 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_GENERAL_NAME = k_hr_base + (5 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_NAME = k_hr_base + (6 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_STRICT_NAME = k_hr_base + (7 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_CAPTION = k_hr_base + (8 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_ACTUAL_NAME = k_hr_base + (9 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_A_NAME = k_hr_base + (10 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_B_NAME = k_hr_base + (11 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_COLOR_NAME = k_hr_base + (12 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_CRITERIA_NAME = k_hr_base + (13 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_DEVIATIONS_NAME = k_hr_base + (14 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_DE_NAME = k_hr_base + (15 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_L_NAME = k_hr_base + (16 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_A_NAME = k_hr_base + (17 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_B_NAME = k_hr_base + (18 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_C_NAME = k_hr_base + (19 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_H_NAME = k_hr_base + (20 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_L_NAME = k_hr_base + (21 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_TARGET_NAME = k_hr_base + (22 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_INSIDE = k_hr_base + (23 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_MISSING = k_hr_base + (24 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_OUTSIDE = k_hr_base + (25 << 3) + 3;
        public const int MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_WARNING = k_hr_base + (26 << 3) + 3;

        private static Dictionary<string, Dictionary<int, string>> s_catalogs =
            new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
        private static string s_default_language;
        /// <summary>
        /// ThreadStatic gives every thread its own copy, which is null until set_language runs on
        /// that thread. A pooled thread keeps whatever its last caller stored.
        /// </summary>
        [ThreadStatic]
        private static string t_language;

        /// <summary>
        /// Loads the catalogs; p_init_msg tells what was loaded or why nothing was.
        /// </summary>
        public static void initialize_multi_lang(string p_messages_dir, ref string p_init_msg)
        {
            // The new catalogs are built in locals and published only at the end, so a reader
            // never sees a half-filled set. A missing folder still publishes an empty set, which
            // clears any earlier catalogs.
            Dictionary<string, Dictionary<int, string>> catalogs =
                new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
            string default_language = null;
            if (String.IsNullOrEmpty(p_messages_dir) || !Directory.Exists(p_messages_dir))
            {
                p_init_msg = "No messages folder " + p_messages_dir;
            }
            else
            {
                string[] files = Directory.GetFiles(p_messages_dir, "*.msg");
                // Sorting makes the default language the first file in ordinal name order, with
                // uppercase names ahead of lowercase. For example, de.msg before en.msg gives
                // "de".
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    Dictionary<int, string> texts = new Dictionary<int, string>();
                    foreach (string line in File.ReadAllLines(file))
                    {
                        // A line is skipped when it starts with '#', has no '=' or nothing before
                        // it, or its id is not an integer. The id is trimmed but the text is not.
                        // A later line with the same id overwrites the earlier one, and a literal
                        // backslash-n in the text becomes a newline.
                        int eq = line.IndexOf('=');
                        int id;
                        if (line.StartsWith("#") || eq <= 0
                            || !Int32.TryParse(line.Substring(0, eq).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                            continue;
                        texts[id] = line.Substring(eq + 1).Replace("\\n", "\n");
                    }
                    string language = Path.GetFileNameWithoutExtension(file);
                    // Languages are keyed case-insensitively, so files whose names differ only in
                    // case replace one another, and the later one in sort order wins.
                    catalogs[language] = texts;
                    if (default_language == null)
                        default_language = language;
                }
                p_init_msg = catalogs.Count + " message catalog(s) in " + p_messages_dir;
            }
            s_catalogs = catalogs;
            s_default_language = default_language;
        }

        public static void set_language(string p_language)
        {
            t_language = p_language;
        }

        /// <summary>
        /// s_catalogs is read once into a local, so a concurrent reload cannot mix two sets. If the
        /// thread's language has a catalog that lacks the id, the lookup does not fall back to the
        /// default catalog; the fallback applies only when that language has no catalog at all.
        /// Example: id 42 with no text gives "[42]".
        /// </summary>
        public static string get_message(int p_message_id)
        {
            Dictionary<string, Dictionary<int, string>> catalogs = s_catalogs;
            Dictionary<int, string> texts;
            string text;
            if (((t_language != null && catalogs.TryGetValue(t_language, out texts))
                 || (s_default_language != null && catalogs.TryGetValue(s_default_language, out texts)))
                && texts.TryGetValue(p_message_id, out text))
                return text;
            return "[" + p_message_id.ToString(CultureInfo.InvariantCulture) + "]";
        }
    }
}
