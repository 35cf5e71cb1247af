using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Dorvotro.Colors;

namespace Dorvotro
{
    /// <summary>
    /// Colour-management helpers of the console: the name of an ICC profile, palette files in
    /// CxF (XML) form, and a simple LAB to CMYK estimate for preview tiles.
    /// </summary>
    public static class ColorMgmt
    {
        private static uint read_u32(byte[] p_data, int p_offset)
        {
            return (uint)(p_data[p_offset] << 24 | p_data[p_offset + 1] << 16 | p_data[p_offset + 2] << 8 | p_data[p_offset + 3]);
        }

        /// <summary>
        /// The profile description ('desc' tag: textDescriptionType of ICC v2 or the first record
        /// of a multiLocalizedUnicodeType of v4); null when the file is no ICC profile.
        /// </summary>
        public static string get_icc_profile_name(string p_profile_file)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(p_profile_file);
            }
            catch (Exception)
            {
                return null;
            }
            if (data.Length < 132 || Encoding.ASCII.GetString(data, 36, 4) != "acsp")
                return null;
            uint count = read_u32(data, 128);
            for (int i = 0; i < count && 132 + i * 12 + 12 <= data.Length; i++)
            {
                int entry = 132 + i * 12;
                if (Encoding.ASCII.GetString(data, entry, 4) != "desc")
                    continue;
                int offset = (int)read_u32(data, entry + 4);
                int size = (int)read_u32(data, entry + 8);
                if (offset + size > data.Length || size < 12)
                    return null;
                string type = Encoding.ASCII.GetString(data, offset, 4);
                if (type == "desc")
                {
                    int length = (int)read_u32(data, offset + 8);
                    return Encoding.ASCII.GetString(data, offset + 12, Math.Min(length, size - 12)).TrimEnd('\0');
                }
                if (type == "mluc" && size >= 28)
                {
                    int length = (int)read_u32(data, offset + 20);
                    int start = offset + (int)read_u32(data, offset + 24);
                    return Encoding.BigEndianUnicode.GetString(data, start, Math.Min(length, data.Length - start)).TrimEnd('\0');
                }
                return null;
            }
            return null;
        }

        private static float child_value(XmlNode p_node, string p_name)
        {
            foreach (XmlNode child in p_node.ChildNodes)
            {
                if (child.LocalName == p_name)
                    return Basics.dds_parse_float(child.InnerText);
            }
            return 0f;
        }

        /// <summary>
        /// Reads a palette in CxF form: every Object element with a Name and a ColorCIELab value
        /// (children L, A, B) is a spot colour, or a colorant when its ObjectType is "Colorant".
        /// A file that cannot be read gives an empty palette.
        /// </summary>
        public static Spot_color_data_file read_spotcolor_data_file(string p_palette_file)
        {
            Spot_color_data_file result = new Spot_color_data_file();
            result.m_spot_color_file = p_palette_file;
            XmlDocument doc = new XmlDocument();
            try
            {
                result.m_file_last_write_time = File.GetLastWriteTime(p_palette_file);
                using (FileStream stream = File.OpenRead(p_palette_file))
                    doc.Load(stream);
            }
            catch (Exception)
            {
                return result;
            }
            foreach (XmlNode node in doc.GetElementsByTagName("*"))
            {
                if (node.LocalName != "Object" || node.Attributes["Name"] == null)
                    continue;
                foreach (XmlNode lab_node in ((XmlElement)node).GetElementsByTagName("*"))
                {
                    if (lab_node.LocalName != "ColorCIELab")
                        continue;
                    Lab_f_cs lab;
                    lab.l = child_value(lab_node, "L");
                    lab.a = child_value(lab_node, "A");
                    lab.b = child_value(lab_node, "B");
                    string name = node.Attributes["Name"].Value;
                    XmlAttribute kind = node.Attributes["ObjectType"];
                    if (kind != null && kind.Value == "Colorant")
                    {
                        result.m_colorant_names.Add(name);
                        result.m_colorant_lab_values.Add(lab);
                    }
                    else
                    {
                        string html, visual;
                        Color_block_cs.get_html_color_and_visual_for_lab(lab, out html, out visual);
                        Color_block_cs block = new Color_block_cs(name, visual);
                        block.m_lab_value = lab;
                        result.m_spot_colors.Add(block);
                        result.m_spot_lab_values.Add(lab);
                        result.m_has_cxf_data.Add(true);
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Estimates CMYK (0..100) for a LAB colour through its sRGB value, with the grey part
        /// taken as black.
        /// </summary>
        public static void simple_lab_to_cmyk(Lab_f_cs p_lab, ref Ymck_f_cs p_cmyk)
        {
            float[] rgb = Color_convert.ct_guess_rgb_from_lab(p_lab.l, p_lab.a, p_lab.b);
            float r = rgb[0] / 255f, g = rgb[1] / 255f, b = rgb[2] / 255f;
            float k = 1f - Math.Max(r, Math.Max(g, b));
            p_cmyk.k = k * 100f;
            if (k >= 1f)
            {
                p_cmyk.c = p_cmyk.m = p_cmyk.y = 0f;
                return;
            }
            p_cmyk.c = (1f - r - k) / (1f - k) * 100f;
            p_cmyk.m = (1f - g - k) / (1f - k) * 100f;
            p_cmyk.y = (1f - b - k) / (1f - k) * 100f;
        }
    }
}
