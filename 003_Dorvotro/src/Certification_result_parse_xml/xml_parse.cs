/*
 * Reads a certification result given as an XML string and copies its attributes into
 * caller-supplied lists and ref variables. Each of the three static methods makes its own forward
 * pass over the string with an XmlReader and looks only at elements that carry attributes. The
 * first reads the overall result and one row per criterion, the second picks named average
 * deviations and color labels, and the third fills fixed-slot density, dot gain and print contrast
 * tables. Numbers are parsed with the invariant culture. An exception while reading is caught and
 * dropped, so whatever was stored before it remains.
 */
using Dorvotro;
using System;
using System.Collections.Generic;
using MelnoRel.net;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using Lynx;
using System.Xml;
using System.Globalization;
using System.Xml.Serialization.Advanced;

namespace Certification_result_parse_xml
{
    /// <summary>
    /// Holds only static methods. They share no state, so they can be called in any order on the
    /// same string.
    /// </summary>
    class xml_parse
    {
        /// <summary>
        /// Fills the summary outputs from Certification_result and adds one entry per
        /// Certification_criteria to each of eight lists, so index i in every list describes the
        /// same criterion. The lists are appended to and never cleared, so entries from earlier
        /// calls stay in front. A null or empty string leaves every output unchanged.
        /// </summary>
        public static int get_certification_results_from_xml(string certification_xml_result, 
            ref List<string> p_criteria_names, ref List<float> p_tol_strict_values, ref List<float> p_tol_stand_values, ref List<float> p_values,
            ref List<string> p_field_names, ref List<string> p_color_names, ref List<string> p_stati, ref List<bool> p_valid, 
            ref string p_standard_code, ref string p_de_formula_db, ref string p_result_status, ref float p_score_value, ref string p_error_message)
        {
            int error = 0;

            if (!string.IsNullOrEmpty(certification_xml_result))
            {
                try
                {
                    using (XmlReader textReader = XmlReader.Create(new StringReader(certification_xml_result)))
                    {
                        while (textReader.Read())
                        {
                            // Only elements with at least one attribute are examined, so a
                            // matching element with no attributes is skipped. If several
                            // Certification_result elements appear, the last one's values win.
                            if (textReader.NodeType == XmlNodeType.Element && textReader.HasAttributes && textReader.Name == "Certification_result")
                            {
                                // The reader's indexer yields null for an absent attribute, so
                                // these strings are null rather than empty when missing.
                                p_error_message = textReader["ErrorMsg"];
                                p_standard_code = textReader["StandardCode"];
                                p_result_status = textReader["ResultStatus"];
                                p_de_formula_db = textReader["DeFormula"];

                                string score_value = textReader["CertificationScore"];
                                // If CertificationScore is absent or not a number, TryParse writes
                                // 0 into p_score_value. AllowThousands accepts a comma group
                                // separator, so "1,234.5" parses as 1234.5.
                                float.TryParse(score_value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_score_value);
                            }
                            else if (textReader.NodeType == XmlNodeType.Element && textReader.HasAttributes && textReader.Name == "Certification_criteria")
                            {
                                // A criterion without a Name still adds a null entry, which keeps
                                // the lists aligned.
                                string criteria_name = textReader["Name"];
                                p_criteria_names.Add(criteria_name);

                                /* optional */
                                string tol_strict_value = textReader["Tol_strict"];
                                string tol_stand_value = textReader["Tol_stand"];

                                // -1 marks a tolerance that was not given.
                                float tol_strict = -1.0f;
                                float tol_stand = -1.0f;
                                // Tol_strict is parsed without a presence check, so a missing or
                                // non-numeric value makes TryParse write 0 over the -1 default.
                                // Tol_stand below is guarded and stays -1 when it is absent or
                                // empty.
                                float.TryParse(tol_strict_value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out tol_strict);
                                if ((tol_stand_value != null) && (tol_stand_value.Length > 0))
                                {
                                    // A non-numeric Tol_stand still overwrites tol_stand with 0.
                                    float.TryParse(tol_stand_value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out tol_stand);
                                }
                                p_tol_strict_values.Add(tol_strict);
                                p_tol_stand_values.Add(tol_stand);
                                /* optional */

                                string value = textReader["Value"];
                                /* optional */
                                string valid = textReader["Valid"];

                                float fvalue = -1.0f;
                                int ivalid = 1;
                                // A missing Valid keeps the default 1; a non-numeric Valid makes
                                // TryParse write 0, so the criterion is stored as invalid; only the
                                // exact value 1 counts as valid.
                                if (valid != null)
                                    int.TryParse(valid, NumberStyles.Integer | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out ivalid);
                                p_valid.Add(ivalid == 1);

                                if (value != "---") // value not set - added always because count of values must be the same as the count of criteria
                                {
                                    // Only the literal "---" keeps -1. A missing Value (null) or
                                    // unparsable text reaches TryParse and becomes 0. For example,
                                    // Value="2.35" stores 2.35, Value="---" stores -1, and no
                                    // Value stores 0.
                                    float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out fvalue);
                                }
                                p_values.Add(fvalue); // << store empty values to be able to relate values to criteria by index

                                /* optional */
                                string field_name = textReader["Fieldname"];
                                // An absent Fieldname is stored as an empty string, so the list
                                // length still equals the criteria count. Color below follows the
                                // same rule.
                                if (field_name != null)
                                {
                                    p_field_names.Add(field_name);
                                }
                                else
                                {
                                    p_field_names.Add("");
                                }

                                /* optional */
                                string color_name = textReader["Color"];
                                if (color_name != null)
                                {
                                    p_color_names.Add(color_name);
                                }
                                else
                                {
                                    p_color_names.Add("");
                                }

                                /* optional */
                                string status = textReader["Status"];
                                // Status is added as read, so a missing Status appears as null in
                                // p_stati rather than as an empty string.
                                p_stati.Add(status);
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return error;
        }

        /// <summary>
        /// Scans Certification_additional_value elements and routes each one by its Name to one
        /// output: paper, the four process colors, standard deviation, or extra channels 5 to 8.
        /// Outputs whose Name never appears keep the values the caller passed in. For colored
        /// entries, Color and Fieldname are also copied to a fixed array slot: cyan at 0 up to
        /// channel 8 at 7.
        /// </summary>
        public static int get_certification_single_dev_from_xml(string certification_xml_result,
            ref float p_de_paper, ref float p_de_cyan, ref float p_de_magenta, ref float p_de_yellow, ref float p_de_key, ref float p_de_std_dev,
            ref float p_de_ch5, ref float p_de_ch6, ref float p_de_ch7, ref float p_de_ch8,
            string[] p_color_names, string[] p_patch_field_names, ref string p_error_message)
        {
            int error = 0;
            if (!string.IsNullOrEmpty(certification_xml_result))
            {
                try
                {
                    using (XmlReader textReader = XmlReader.Create(new StringReader(certification_xml_result)))
                    {
                        while (textReader.Read())
                        {
                            // Certification_result elements are recognized, but nothing is read
                            // from them in this method.
                            if (textReader.NodeType == XmlNodeType.Element && textReader.HasAttributes && textReader.Name == "Certification_result")
                            {
                            }
                            else if (textReader.NodeType == XmlNodeType.Element && textReader.HasAttributes && textReader.Name == "Certification_additional_value")
                            {
                                string name = textReader["Name"];
                                string value = textReader["Value"];
                                string color = textReader["Color"];
                                string valid = textReader["Valid"];
                                // A missing Fieldname becomes an empty string, while Color may be
                                // copied as null.
                                string fieldname = textReader["Fieldname"] != null? textReader["Fieldname"] : "";

                                int ivalid = 1;
                                // Unlike the criteria parser, Valid is parsed without a null
                                // check. A missing or non-numeric Valid sets ivalid to 0 and marks
                                // the value invalid; only "1" keeps it valid.
                                int.TryParse(valid, NumberStyles.Integer | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out ivalid);

                                switch (name)
                                {
                                    case "DE_PAPER_AVG":
                                        // A failed parse writes 0, and an invalid flag then
                                        // replaces the result with -1. For example, Value="1.8"
                                        // with Valid="0" gives p_de_paper = -1. Paper has no color
                                        // slot.
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_paper);
                                        if (ivalid != 1)
                                            p_de_paper = -1f;
                                        break;
                                    case "DE_CYAN_AVG":
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_cyan);
                                        if (ivalid != 1)
                                            p_de_cyan = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 1)
                                            p_color_names[0] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 1)
                                            p_patch_field_names[0] = fieldname;
                                        break;
                                    case "DE_MAGENTA_AVG":
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_magenta);
                                        if (ivalid != 1)
                                            p_de_magenta = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 2)
                                            p_color_names[1] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 2)
                                            p_patch_field_names[1] = fieldname;
                                        break;
                                    case "DE_YELLOW_AVG":
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_yellow);
                                        if (ivalid != 1)
                                            p_de_yellow = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 3)
                                            p_color_names[2] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 3)
                                            p_patch_field_names[2] = fieldname;
                                        break;
                                    case "DE_KEY_AVG":
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_key);
                                        if (ivalid != 1)
                                            p_de_key = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 4)
                                            p_color_names[3] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 4)
                                            p_patch_field_names[3] = fieldname;
                                        break;
                                    case "STD_DEV":
                                        // STD_DEV ignores Valid and has no color slot, so it keeps
                                        // the parsed number, or 0 on failure, even when marked
                                        // invalid.
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_std_dev);
                                        break;
                                    case "DE_REFCH5_AVG":
                                        // Channels 5 to 8 follow the same pattern as the process
                                        // colors and land in slots 4 to 7.
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_ch5);
                                        if (ivalid != 1)
                                            p_de_ch5 = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 5)
                                            p_color_names[4] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 5)
                                            p_patch_field_names[4] = fieldname;
                                        break;
                                    case "DE_REFCH6_AVG":
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_ch6);
                                        if (ivalid != 1)
                                            p_de_ch6 = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 6)
                                            p_color_names[5] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 6)
                                            p_patch_field_names[5] = fieldname;
                                        break;
                                    case "DE_REFCH7_AVG":
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_ch7);
                                        if (ivalid != 1)
                                            p_de_ch7 = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 7)
                                            p_color_names[6] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 7)
                                            p_patch_field_names[6] = fieldname;
                                        break;
                                    case "DE_REFCH8_AVG":
                                        float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out p_de_ch8);
                                        if (ivalid != 1)
                                            p_de_ch8 = -1f;
                                        // print colors
                                        if (p_color_names != null && p_color_names.Length >= 8)
                                            p_color_names[7] = color;
                                        if (p_patch_field_names != null && p_patch_field_names.Length >= 8)
                                            p_patch_field_names[7] = fieldname;
                                        break;
                                    // Names not listed here are ignored.
                                    default:;
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return error;
        }

        /// <summary>
        /// Fills three fixed-layout lists from Certification_additional_value elements named
        /// DENSITY, DOT_GAIN and PRINT_CONTRAST. Each list is padded with -1 on its first matching
        /// element, so a slot stays -1 when its color or percent is never reported. Passing null
        /// for a list skips that kind of measurement.
        /// </summary>
        public static int get_certification_density_dotgain_printcontrast_from_xml(string certification_xml_result,
            ref List<float> p_density_values, ref List<float> p_dot_gain_values, ref List<float> p_print_contrast_values,
            ref string p_error_message)
        {
            int error = 0;
            if (!string.IsNullOrEmpty(certification_xml_result))
            {
                try
                {
                    using (XmlReader textReader = XmlReader.Create(new StringReader(certification_xml_result)))
                    {
                        while (textReader.Read())
                        {
                            // Certification_result elements are recognized, but nothing is read
                            // from them here.
                            if (textReader.NodeType == XmlNodeType.Element && textReader.HasAttributes && textReader.Name == "Certification_result")
                            {
                            }
                            else if (textReader.NodeType == XmlNodeType.Element && textReader.HasAttributes && textReader.Name == "Certification_additional_value")
                            {
                                string name = textReader["Name"];
                                string color = textReader["Color"];
                                string percent = textReader["Percent"];
                                string value = textReader["Value"];
                                float fvalue = -1.0f;

                                if (p_density_values != null)
                                    p_density_values.Capacity = 5;
                                if (p_dot_gain_values != null)
                                    p_dot_gain_values.Capacity = 12;
                                if (p_print_contrast_values != null)
                                    p_print_contrast_values.Capacity = 12;

                                // TryParse overwrites fvalue, so a missing or non-numeric Value
                                // stores 0, not -1.
                                float.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out fvalue);

                            // DENSITY
                                if ((name == "DENSITY") && (p_density_values != null))
                                {
                                    // Padding happens only when the list is empty. A list that
                                    // already holds entries is written in place at the same
                                    // indices.
                                    if (p_density_values.Count == 0)
                                    {
                                        for (int i = 0; i < 5; i++)
                                            p_density_values.Add(-1);
                                    }
                                    // Density layout: 0 paper (P), 1 C, 2 M, 3 Y, 4 K. Other Color
                                    // codes are ignored.
                                    if (color == "P")
                                        p_density_values[0] = fvalue;
                                    else if (color == "C")
                                        p_density_values[1] = fvalue;
                                    else if (color == "M")
                                        p_density_values[2] = fvalue;
                                    else if (color == "Y")
                                        p_density_values[3] = fvalue;
                                    else if (color == "K")
                                        p_density_values[4] = fvalue;
                                }
                            // DOT GAIN
                                else if ((name == "DOT_GAIN") && (p_dot_gain_values != null))
                                {
                                    if (p_dot_gain_values.Count == 0)
                                    {
                                        for (int i = 0; i < 12; i++)
                                            p_dot_gain_values.Add(-1);
                                    }
                                    // Dot gain uses three slots per color in C, M, Y, K order: 25
                                    // percent first, 50 percent second, and any other Percent
                                    // third. For example, Color="M" with Percent="75" goes to
                                    // 3*1+2 = 5.
                                    if (color == "C")
                                    {
                                        if (percent == "25")
                                            p_dot_gain_values[0] = fvalue;
                                        else if (percent == "50")
                                            p_dot_gain_values[1] = fvalue;
                                        else
                                            p_dot_gain_values[2] = fvalue;
                                    }
                                    else if (color == "M")
                                    {
                                        if (percent == "25")
                                            p_dot_gain_values[3] = fvalue;
                                        else if (percent == "50")
                                            p_dot_gain_values[4] = fvalue;
                                        else
                                            p_dot_gain_values[5] = fvalue;
                                    }
                                    else if (color == "Y")
                                    {
                                        if (percent == "25")
                                            p_dot_gain_values[6] = fvalue;
                                        else if (percent == "50")
                                            p_dot_gain_values[7] = fvalue;
                                        else
                                            p_dot_gain_values[8] = fvalue;
                                    }
                                    else if (color == "K")
                                    {
                                        if (percent == "25")
                                            p_dot_gain_values[9] = fvalue;
                                        else if (percent == "50")
                                            p_dot_gain_values[10] = fvalue;
                                        else
                                            p_dot_gain_values[11] = fvalue;
                                    }

                                }
                            // PRINT CONTRAST
                                else if ((name == "PRINT_CONTRAST") && (p_print_contrast_values != null))
                                {
                                    if (p_print_contrast_values.Count == 0)
                                    {
                                        for (int i = 0; i < 4; i++)
                                            p_print_contrast_values.Add(-1);
                                    }
                                    // Print contrast layout: 0 C, 1 M, 2 Y, 3 K.
                                    if (color == "C")
                                        p_print_contrast_values[0] = fvalue;
                                    else if (color == "M")
                                        p_print_contrast_values[1] = fvalue;
                                    else if (color == "Y")
                                        p_print_contrast_values[2] = fvalue;
                                    else if (color == "K")
                                        p_print_contrast_values[3] = fvalue;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return error;
        }
    }
}
