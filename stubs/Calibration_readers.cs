// Stand-in for the colour engine's readers of calibration (.pcf) and colour-match (.cmf) files,
// native formats that are not described in this tree. It reads plain "key = value" lines with the
// keys of the data classes (print_profile, gradation, resolution, ink_limit; ink_limit, rgb_icc,
// start_k, cmy_reduction); a missing file gives empty data. Compiled into Dorvotro.dll.
using System;
using System.Collections.Generic;
using System.IO;
using Dorvotro.Colors;

namespace Dorvotro
{
    internal static class Key_value_file
    {
        public static Dictionary<string, string> read(string p_file)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(p_file))
                return values;
            foreach (string line in File.ReadAllLines(p_file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return values;
        }

        public static string get(Dictionary<string, string> p_values, string p_key)
        {
            string value;
            return p_values.TryGetValue(p_key, out value) ? value : null;
        }
    }

    public static class CalibrationInfo
    {
        public static Calibration_data_file read_calibration_data_file(string p_file)
        {
            Dictionary<string, string> values = Key_value_file.read(p_file);
            Calibration_data_file data = new Calibration_data_file();
            data.print_profile = Key_value_file.get(values, "print_profile");
            data.gradation = Key_value_file.get(values, "gradation");
            data.resolution = Key_value_file.get(values, "resolution");
            data.ink_limit = Key_value_file.get(values, "ink_limit");
            return data;
        }
    }

    public static class ColorMatchInfo
    {
        public static ColorMatch_data_file read_colormatch_data_file(string p_file)
        {
            Dictionary<string, string> values = Key_value_file.read(p_file);
            ColorMatch_data_file data = new ColorMatch_data_file();
            data.ink_limit = Key_value_file.get(values, "ink_limit");
            data.rgb_icc = Key_value_file.get(values, "rgb_icc");
            data.start_k = Basics.dds_parse_float(Key_value_file.get(values, "start_k"));
            data.cmy_reduction = Basics.dds_parse_float(Key_value_file.get(values, "cmy_reduction"));
            return data;
        }
    }
}
