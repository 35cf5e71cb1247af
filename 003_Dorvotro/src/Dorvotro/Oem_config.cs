using System;
using System.Collections.Generic;
using System.IO;

namespace Dorvotro
{
    /// <summary>
    /// Product (OEM) settings, read from the plain settings file "&lt;oem_internal_name&gt;.oem"
    /// (lines "key = value", '#' starts a comment) that ships with the product. find_product looks
    /// for such a file in the install folder, then in the application's base folder.
    /// </summary>
    public class Oem_config
    {
        public string m_product_name;
        public string m_product_topic;
        public string m_manufacturer_name;
        public string m_manufacturer_homepage;
        public string m_melnorel_dir = @"..\Messages\";
        public string m_works_dir = ".";
        public string m_common_files_dir = ".";
        public string m_supported_device_kinds;
        public string m_odbc_dsn;
        public string m_winreg_rootkey;
        public bool m_has_feature_scatterproof;
        public bool m_has_feature_output_pos_mirror;
        public bool m_has_feature_output_pos_center;
        public bool m_has_feature_twosided_print;
        public bool m_has_feature_separation_select;
        public bool m_has_feature_separation_invert;
        public bool m_has_feature_certification;

        private static string s_settings_dir;

        /// <summary>
        /// Returns the internal name of the product whose settings file lies in p_install_dir (or
        /// in the application's base folder), or null when there is none.
        /// </summary>
        public static string find_product(string p_install_dir)
        {
            foreach (string dir in new[] { p_install_dir, AppDomain.CurrentDomain.BaseDirectory })
            {
                if (String.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                    continue;
                string[] files = Directory.GetFiles(dir, "*.oem");
                if (files.Length > 0)
                {
                    Array.Sort(files, StringComparer.Ordinal);
                    s_settings_dir = dir;
                    return Path.GetFileNameWithoutExtension(files[0]);
                }
            }
            return null;
        }

        public Oem_config(string p_oem_internal_name)
        {
            m_product_name = p_oem_internal_name;
            string file = Path.Combine(s_settings_dir ?? AppDomain.CurrentDomain.BaseDirectory, p_oem_internal_name + ".oem");
            if (!File.Exists(file))
                return;
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line[0] == '#' || eq <= 0)
                    continue;
                values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            foreach (System.Reflection.FieldInfo field in typeof(Oem_config).GetFields())
            {
                string value;
                if (!values.TryGetValue(field.Name.Substring(2), out value))
                    continue;
                if (field.FieldType == typeof(bool))
                    field.SetValue(this, value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase));
                else
                    field.SetValue(this, value);
            }
        }
    }
}
