/*
 * Builds the parts of a certification report for the most recently finished measurement of a print
 * job. These parts are a status word with its score, a criteria summary table in HTML, a per-patch
 * measurement data table in HTML, a gamut image stream and a score image stream. The Lab
 * comparison results come lazily from static methods of a "Zentetec_cpp.Certification" type, which
 * are looked up by reflection in the executing assembly. Criteria parsed from the measurement's
 * stored certificate XML can then replace those results. The outcome is cached in the instance, so
 * each report method after the first reuses it. Small static helpers format CMYK and Lab values
 * and build the HTML cells, including the layered txtBG markup.
 */
using Certification_result_parse_xml;
using ColorMatchWebService;
using Dorvotro;
using Dorvotro.Certification;
using Dorvotro.Colors;
using Dorvotro.Measurements;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

namespace MelnoRel.net
{
    /// <summary>
    /// Wraps one measurement row. The constructor is private, so create_with_job_id is the only way
    /// to get an instance. A null measurement is accepted, and every public method checks for it
    /// before touching the data.
    /// </summary>
    public class Certification_info
    {
        /// <summary>
        /// Patch result codes 0 to 3. get_measurement_data stores them per patch, and the status
        /// cell of the data table is chosen from them. The summary table also compares its column
        /// index against these same values to pick what each column holds.
        /// </summary>
        private const int k_cert_miss = 0;
        private const int k_cert_good = 1;
        private const int k_cert_warn = 2;
        private const int k_cert_fail = 3;

        /// <summary>
        /// The measurement this report describes. It may be null when the lookup found none.
        /// </summary>
        private NDLG_CPMeasurement m_measurement;

        /// <summary>
        /// Lab comparison results, with a criteria summary and a patch list. It starts null, is
        /// filled once by get_lab_results, and is then shared by the summary, gamut and patch-data
        /// methods.
        /// </summary>
        private Evaluate_lab_compare_results m_lab_compare_result;
        /// <summary>
        /// Summary table header as a '\f'-separated string with a leading separator. It is written
        /// back by the reflected get_lab_results call or rebuilt by get_xml_results. It must be set
        /// before get_measurement_summary_html splits it.
        /// </summary>
        private string m_column_header;

        /// <summary>
        /// Reflected MethodInfo objects shared by all instances. Each is looked up on first use. If
        /// the lookup fails, the field stays null and the lookup is repeated on the next call.
        /// </summary>
        private static MethodInfo g_standard_criteria_to_display_name = null;
        private static MethodInfo g_get_lab_results_routine_info = null;
        private static MethodInfo g_de_string_conv_routine_info = null;

        /// <summary>
        /// Loads the newest measurement for the job and wraps it. A non-empty error message from
        /// the database layer yields null. Otherwise the caller always gets an instance, even when
        /// it holds no measurement.
        /// </summary>
        public static Certification_info create_with_job_id(int p_job_id, out string p_error_msg)
        {
            // Sorting by MeasureFinishedTime descending with LIMIT 1 picks the latest finished
            // measurement of the job.
            NDLG_CPMeasurement l_measurement = DB.g_db_context.Measurements.find_single("WHERE Job_ID = " + p_job_id.ToString() + " ORDER BY MeasureFinishedTime DESC LIMIT 1",
            out    p_error_msg);
            // Both null and "" count as success, so only a real message aborts.
            if (p_error_msg != null && p_error_msg != "")
                return null;
            return new Certification_info(l_measurement);
        }

        /// <summary>
        /// Private so that creation goes through create_with_job_id.
        /// </summary>
        private Certification_info(NDLG_CPMeasurement p_measurement)
        {
            m_measurement = p_measurement;
        }

        /// <summary>
        /// Formats CMYK as letter-prefixed values with the invariant culture, so decimals always
        /// use a dot. For example, (12.5, 0, 100, 3) gives "C12.5 M0 Y100 K3". get_measurement_data
        /// uses it as the color tooltip.
        /// </summary>
        public static string MSG_COLOR_FORMAT_CMYK(float p_cyan, float p_magenta, float p_yellow, float p_key)
        {
            string l_value_as_string = "C" + p_cyan.ToString(CultureInfo.InvariantCulture) +
                            " M" + p_magenta.ToString(CultureInfo.InvariantCulture) +
                            " Y" + p_yellow.ToString(CultureInfo.InvariantCulture) +
                            " K" + p_key.ToString(CultureInfo.InvariantCulture);
            return l_value_as_string;
        }

        /// <summary>
        /// Lab counterpart of the CMYK formatter. For example, (50, -3.5, 20) gives "L50 a-3.5
        /// b20".
        /// </summary>
        public static string MSG_COLOR_FORMAT_LAB(float p_l, float p_a, float p_b)
        {
            string l_value_as_string = "L" + p_l.ToString(CultureInfo.InvariantCulture) +
                            " a" + p_a.ToString(CultureInfo.InvariantCulture) +
                            " b" + p_b.ToString(CultureInfo.InvariantCulture);
            return l_value_as_string;
        }

        /// <summary>
        /// Maps an exact CMYK combination to a one-letter primary name by comparing it with the
        /// named Ymck_f colors. Any other combination returns null. get_measurement_data uses the
        /// result to make rows bold.
        /// </summary>
        public static string get_primary_color_name(float p_cyan, float p_magenta, float p_yellow, float p_key)
        {
            // Ymck_f takes yellow, magenta, cyan, key in that order, so the CMYK arguments are
            // reordered here.
            Ymck_f l_ymck_color = new Ymck_f(p_yellow, p_magenta, p_cyan, p_key);
            if (l_ymck_color == Ymck_f.white_color)
                return "W";
            if (l_ymck_color == Ymck_f.cyan_color)
                return "C";
            if (l_ymck_color == Ymck_f.magenta_color)
                return "M";
            if (l_ymck_color == Ymck_f.yellow_color)
                return "Y";
            if (l_ymck_color == Ymck_f.black_color)
                return "K";
            if (l_ymck_color == Ymck_f.red_color)
                return "R";
            if (l_ymck_color == Ymck_f.green_color)
                return "G";
            if (l_ymck_color == Ymck_f.blue_color)
                return "B";
            // null means the color is not one of the eight named colors.
            return null;
        }

        /// <summary>
        /// Translates the stored certificate result into "inside", "warning", "outside" or
        /// "missing". The score is returned separately and can be non-null even when the status is
        /// "missing". p_error_msg is always null here.
        /// </summary>
        public string get_certificate_status(out string p_error_msg, out float? p_score_value)
        {
            p_error_msg = null;
            p_score_value = null;
            if (m_measurement == null)
                return "missing";
            // The score is read before the status switch, so get_measurement_score_visual gets it
            // whatever the result enum holds.
            p_score_value = m_measurement.m_ScoreCertificateResult;
            if (m_measurement.m_CertificateResult != null)
            {
                switch (m_measurement.m_CertificateResult.Value)
                {
                    case Db_certification_result.k_inside:
                        return "inside";
                    case Db_certification_result.k_warning:
                        return "warning";
                    case Db_certification_result.k_outside:
                        return "outside";
                }
            }
            // Covers a null result and any enum value not handled above.
            return "missing";
        }

        /// <summary>
        /// Builds two '\f'-separated header strings from localized messages. The real header starts
        /// with the separator, so splitting it gives an empty first column name above the criteria
        /// column. The dummy header has no leading separator and includes the criteria and
        /// additional-tolerance names. The only shown caller discards the dummy header.
        /// </summary>
        private void get_column_header(bool p_two_levels, out string p_real_column_header, out string p_dummy_column_header)
        {
            if (p_two_levels)
            {
                // Gives "\fTolerance\fGeneral\fDeviations". Split on '\f', that is four columns:
                // empty, tolerance, general tolerance and deviation.
                p_real_column_header = string.Format("{3}{0}{3}{1}{3}{2}",
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_GENERAL_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_DEVIATIONS_GENERAL_NAME),
                    '\f');
                p_dummy_column_header = string.Format("{0}{5}{1}{5}{2}{5}{3}{4}",
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_CRITERIA_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_STRICT_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_GENERAL_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_DEVIATIONS_GENERAL_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_ADDITIONAL_TOLERANCE_NAME),
                    '\f');
            }
            else
            {
                // Gives "\fTolerance\fDeviations". Split on '\f', that is three columns: an empty
                // criteria heading, tolerance and deviation.
                p_real_column_header = string.Format("{2}{0}{2}{1}",
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_DEVIATIONS_GENERAL_NAME),
                    '\f');
                p_dummy_column_header = string.Format("{0}{4}{1}{4}{2}{3}",
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_CRITERIA_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_DEVIATIONS_GENERAL_NAME),
                    Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_ADDITIONAL_TOLERANCE_NAME),
                    '\f');
            }
        }

        /// <summary>
        /// Converts a standard criteria name to its display form by invoking the reflected static
        /// method with the value and a default. It returns null if the method cannot be found or
        /// does not return a string.
        /// </summary>
        private string standard_name_to_display_name(string p_value, string p_default)
        {
            if (g_standard_criteria_to_display_name == null)
            {
                Assembly l_assambly = Assembly.GetExecutingAssembly();
                Type l_type = l_assambly.GetType("Zentetec_cpp.Certification");
                g_standard_criteria_to_display_name = l_type.GetMethod("standard_name_to_display_name");
                // GetMethod returns null when no public method of that name exists. In that case
                // the criteria name becomes null.
                if (g_standard_criteria_to_display_name == null)
                    return null;
            }
            object[] l_parameters = new object[2] { p_value, p_default };
            // A null target means a static method is being invoked.
            object l_returnValue = g_standard_criteria_to_display_name.Invoke(null, l_parameters);
            return l_returnValue as string;
        }

        /// <summary>
        /// Replaces the criteria summary with what is parsed from the stored certificate XML. It
        /// returns early, keeping earlier results, when there is no XML or the parser reports error
        /// text. The parser fills parallel lists, and each list is indexed with the criteria count,
        /// so they must be at least that long. The patch list of m_lab_compare_result is left
        /// untouched.
        /// </summary>
        private void get_xml_results()
        {
            if (m_measurement.m_XmlCertificateResult == null)
                return;
            List<string> l_criteria_name_list = new List<string>();
            List<float> l_tol_string_value_list = new List<float>();
            List<float> l_tol_stand_value_list = new List<float>();
            List<float> l_result_value_list = new List<float>();
            List<string> l_field_name_list = new List<string>();
            List<string> l_color_name_list = new List<string>();
            List<string> l_criteria_status_list = new List<string>();
            List<bool> l_result_is_valid_list = new List<bool>();
            string l_standard_type = "";
            string l_de_formula = "";
            string l_additional_tolerances = "";
            string l_error_text = "";
            float l_additional_tolerances_value = 0.0f;
            // All outputs are passed by ref, so the parser fills the lists created above and sets
            // the strings and the additional-tolerance value.
            xml_parse.get_certification_results_from_xml(m_measurement.m_XmlCertificateResult, ref l_criteria_name_list, ref l_tol_string_value_list,
                                                ref l_tol_stand_value_list, ref l_result_value_list, ref l_field_name_list,
                                                ref l_color_name_list, ref l_criteria_status_list, ref l_result_is_valid_list,
                                                ref l_standard_type, ref l_de_formula, ref l_additional_tolerances, ref l_additional_tolerances_value, ref l_error_text);
            // An empty error text means the lists are usable. Otherwise the previous results stay
            // in place.
            if (string.IsNullOrEmpty(l_error_text) == false)
                return;
            // Creates a result object when the reflected call produced none, so XML criteria can
            // still be shown.
            if (m_lab_compare_result == null)
                m_lab_compare_result = new Evaluate_lab_compare_results();
            int l_count = l_criteria_name_list.Count;
            m_lab_compare_result.m_de_formula = l_de_formula;
            m_lab_compare_result.m_standard_type = l_standard_type;
            // Set to zero here whatever the XML said. As a result, get_measurement_summary_html
            // lays out its columns without the extra tolerance column.
            m_lab_compare_result.m_additional_tolerances = 0;
            m_lab_compare_result.m_summary.m_num_criterias = l_count;
            m_lab_compare_result.m_summary.m_criteria_names = new string[l_count];
            m_lab_compare_result.m_summary.m_tol_strict_values = new float[l_count];
            m_lab_compare_result.m_summary.m_tol_stand_values = new float[l_count];
            m_lab_compare_result.m_summary.m_result_values = new float[l_count];
            m_lab_compare_result.m_summary.m_field_names = new string[l_count];
            m_lab_compare_result.m_summary.m_color_names = new string[l_count];
            m_lab_compare_result.m_summary.m_result_status = new string[l_count];
            m_lab_compare_result.m_summary.m_result_is_valid = new int[l_count];
            m_lab_compare_result.m_summary.m_error_string = "";
            // Copies each parsed criterion into the summary arrays at the same index, keeping the
            // arrays aligned row by row.
            for (int l_i = 0; l_i < l_count; l_i++)
            {
                // The display name is resolved through the reflected method, with
                // "STANDARD_CRITERIA" as the default argument.
                m_lab_compare_result.m_summary.m_criteria_names[l_i] = standard_name_to_display_name(l_criteria_name_list[l_i], "STANDARD_CRITERIA");
                m_lab_compare_result.m_summary.m_tol_strict_values[l_i] = l_tol_string_value_list[l_i];
                m_lab_compare_result.m_summary.m_tol_stand_values[l_i] = l_tol_stand_value_list[l_i];
                m_lab_compare_result.m_summary.m_result_values[l_i] = l_result_value_list[l_i];
                m_lab_compare_result.m_summary.m_field_names[l_i] = l_field_name_list[l_i];
                m_lab_compare_result.m_summary.m_color_names[l_i] = l_color_name_list[l_i];
                m_lab_compare_result.m_summary.m_result_status[l_i] = l_criteria_status_list[l_i];
                // The summary stores validity as an int, with 1 for valid and 0 for invalid.
                m_lab_compare_result.m_summary.m_result_is_valid[l_i] = l_result_is_valid_list[l_i] == true ? 1 : 0;
            }
            string l_display_de_formula;
            // Rebuilds the single-level header "\fTolerance\fDeviations" to match the XML-based
            // summary. The dummy header is not used.
            get_column_header(false, out m_column_header, out l_display_de_formula);
        }

        /// <summary>
        /// Fetches the comparison results once per instance. It invokes the reflected
        /// get_lab_results with the measurement ID, the job ID, true and the current column header,
        /// and keeps the returned object. It then lets get_xml_results override the criteria. If
        /// the method cannot be found, it returns with no results, and callers then return null.
        /// </summary>
        private void get_lab_results()
        {
            if (m_lab_compare_result == null)
            {
                int l_job_id = 0;
                // A missing job ID is passed as 0.
                if (m_measurement.m_Job_ID != null)
                    l_job_id = m_measurement.m_Job_ID.Value;
                if (g_get_lab_results_routine_info == null)
                {
                    Assembly l_assambly = Assembly.GetExecutingAssembly();
                    Type l_type = l_assambly.GetType("Zentetec_cpp.Certification");
                    g_get_lab_results_routine_info = l_type.GetMethod("get_lab_results");
                    if (g_get_lab_results_routine_info == null)
                        return;
                }
                // The fourth argument is the column header. The reflected method can replace it,
                // and reflection writes changed ref/out values back into this array.
                object[] l_parameters = new object[] { m_measurement.m_ID, l_job_id, true, m_column_header };
                object l_returnValue = g_get_lab_results_routine_info.Invoke(null, l_parameters);
                // Reads the column header back from the argument array, because Invoke stores
                // updated ref/out values there.
                m_column_header = (string)l_parameters[3];
                m_lab_compare_result = l_returnValue as Evaluate_lab_compare_results;
                // Runs after the reflected call, so XML-based criteria and the rebuilt column
                // header take precedence over what that call returned.
                get_xml_results();
            }
        }

        /// <summary>
        /// Converts the stored delta-E formula name into the text shown in the summary caption,
        /// using the same lazy reflection pattern. It returns null if the method is missing.
        /// </summary>
        private string de_formula_db_string_to_sys_string(string p_db_string)
        {
            if (g_de_string_conv_routine_info == null)
            {
                Assembly l_assambly = Assembly.GetExecutingAssembly();
                Type l_type = l_assambly.GetType("Zentetec_cpp.Certification");
                g_de_string_conv_routine_info = l_type.GetMethod("de_formula_db_string_to_sys_string");
                if (g_de_string_conv_routine_info == null)
                    return null;
            }
            object[] l_parameters = new object[] { p_db_string };
            object l_returnValue = g_de_string_conv_routine_info.Invoke(null, l_parameters);
            return l_returnValue as string;
        }

        /// <summary>
        /// Renders the criteria summary as an HTML table. It returns null when there is no
        /// measurement, no comparison result or zero criteria. Columns come from splitting
        /// m_column_header, and each row fills a column according to its index and whether
        /// additional tolerances are present. p_error_msg is always null here.
        /// </summary>
        public string get_measurement_summary_html(out string p_error_msg)
        {
            p_error_msg = null;
            if (m_measurement == null)
                return null;
            get_lab_results();
            if (m_lab_compare_result == null)
                return null;
            // With zero criteria, no table is produced at all.
            if (m_lab_compare_result.m_summary.m_num_criterias == 0)
                return null;
            // Any positive additional-tolerance value inserts an extra tolerance column before the
            // deviation column.
            bool l_additional_tolerances_present = false;
            if (m_lab_compare_result.m_additional_tolerances > 0)
                l_additional_tolerances_present = true;
            // The header starts with '\f', so the first name is empty. For example, "\fTol\fDev"
            // gives ["", "Tol", "Dev"], so there are three columns.
            string[] l_column_names = m_column_header.Split('\f');
            int l_column_count = l_column_names.Length;
            string l_table_caption = Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_CERTIFICATION_CAPTION);
            // The caption gets the formula appended in parentheses, for example "Certification
            // (dE2000)". If the conversion returns null, the parentheses are empty.
            l_table_caption = l_table_caption + " (" + de_formula_db_string_to_sys_string(m_lab_compare_result.m_de_formula) + ")";
            string l_result;
            l_result = "<table class=\"ct_cert_data\">";
            l_result = l_result + "<caption class='caption borderRadius'>" + WebUtility.HtmlEncode(l_table_caption) + "</caption>";
            l_result = l_result + "<tr>";
            for (int l_col_i = 0; l_col_i < l_column_count; l_col_i++)
            {
                l_result = l_result + "<th>" + WebUtility.HtmlEncode(l_column_names[l_col_i]) + "</th>";
            }
            l_result = l_result + "</tr>";

            Evaluate_lab_compare_summary l_summary = m_lab_compare_result.m_summary;
            // One table row per criterion, in summary order.
            for (int l_row_i = 0; l_row_i < l_summary.m_num_criterias; ++l_row_i)
            {
                string l_criteria_name = l_summary.m_criteria_names[l_row_i];
                bool l_is_valid = l_summary.m_result_is_valid[l_row_i] > 0;
                string l_field = l_summary.m_field_names[l_row_i];
                string l_color_name = l_summary.m_color_names[l_row_i];
                float l_result_value = l_summary.m_result_values[l_row_i];
                string l_value_string = "---";
                string l_tolerance_string_value = "---";
                string l_tolerance_stand_value = "---";
                // Invalid results show "---" for the value and both tolerances, but their criteria
                // name and status color are still rendered.
                if (l_is_valid == true)
                {
                    if (string.IsNullOrEmpty(l_field) == true && string.IsNullOrEmpty(l_color_name) == true)
                    {
                        // F2 here uses the current culture. For example, 1.234 with field "P12"
                        // and color "Cyan" becomes "1.23 (P12) Cyan". With only a field, it
                        // becomes "1.23 (P12)".
                        l_value_string = l_result_value.ToString("F2");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(l_color_name) == true)
                        {
                            l_value_string = string.Format("{0:F2} ({1})", l_result_value, l_field);
                        }
                        else
                        {
                            l_value_string = string.Format("{0:F2} ({1}) {2}", l_result_value, l_field, l_color_name);
                        }
                    }
                    // The strict tolerance is shown in the column after the criteria name.
                    l_tolerance_string_value = l_summary.m_tol_strict_values[l_row_i].ToString("F2");
                    l_tolerance_stand_value = l_summary.m_tol_stand_values[l_row_i].ToString("F2");
                }
                string l_status_as_string = l_summary.m_result_status[l_row_i];
                l_result = l_result + "<tr>";
                // The column index selects the content. Index 0 holds the criteria name and index
                // 1 holds the strict tolerance. With additional tolerances, index 2 holds the
                // standard tolerance and index 3 the colored deviation. Without them, index 2
                // holds the deviation. Any other index gets an empty cell.
                for (int l_col_i = 0; l_col_i < l_column_count; l_col_i++)
                {
                    if (l_col_i == k_cert_miss)
                    {
                        l_result = l_result + "<td class=\"ct_cert_category\">" + WebUtility.HtmlEncode(l_summary.m_criteria_names[l_row_i]) + "</td>";
                    }
                    else if (l_col_i == k_cert_good)
                    {
                        l_result = l_result + "<td class=\"ct_cert_tolerance\">" + WebUtility.HtmlEncode(l_tolerance_string_value) + "</td>";
                    }
                    else if (l_col_i == k_cert_warn && l_additional_tolerances_present == true)
                    {
                        l_result = l_result + "<td class=\"ct_cert_tolerance_warn\">" + WebUtility.HtmlEncode(l_tolerance_stand_value) + "</td>";
                    }
                    else if ((l_col_i == k_cert_warn && l_additional_tolerances_present == false) ||
                             (l_col_i == k_cert_fail && l_additional_tolerances_present == true))
                    {
                        // A status of "good", "yellow" or "failure" picks a text color for the
                        // deviation cell. Any other status leaves out the style attribute
                        // entirely.
                        string l_style = null;
                        if (l_status_as_string == "good")
                        {
                            l_style = "black";
                        }
                        else if (l_status_as_string == "yellow")
                        {
                            l_style = "rgb(255, 113, 0)";
                        }
                        else if (l_status_as_string == "failure")
                        {
                            l_style = "rgb(255,   0, 0)";
                        }
                        // The style attribute is only emitted when a color was chosen.
                        if (l_style != null)
                            l_style = " style=\" color: " + l_style + ";\"";
                        l_result = l_result + "<td class=\"ct_cert_deviation\"" + l_style + ">" + WebUtility.HtmlEncode(l_value_string) + "</td>";
                    }
                    else
                    {
                        l_result = l_result + "<td></td>";
                    }
                }
                l_result = l_result + "</tr>";
            }

            l_result = l_result + "</table>";

            return l_result;
        }

        /// <summary>
        /// Builds the layered markup used in cells: the text once as a spacer, an empty "bg" div
        /// with an optional border color, and a "tx" div with the text and an optional text color.
        /// p_text is not encoded here, so callers pass already-encoded text or markup such as
        /// "&amp;nbsp;".
        /// </summary>
        public static string txtBG(string p_text, string p_bg_color, string p_fg_color = null)
        {
            return "<div class=\"txtBG\">" + p_text +
                    "<div class=\"bg\""+( p_bg_color==null ? "" : " style=\"border-color:"+p_bg_color+"\"" )+">"+
                    "</div>"+
                    "<div class=\"tx\""+( p_fg_color==null ? "" : " style=\"color:"+p_fg_color+"\"" )+">"+
                    p_text+
                    "</div>"+
                    "</div>";
        }

        /// <summary>
        /// Renders a 400×400 gamut image from the patch list and returns it as a stream. It returns
        /// null when there is no measurement or no comparison result. p_image_folder goes to the
        /// drawing context, and p_error_msg is always null here.
        /// </summary>
        public Stream get_measurement_gamut_visual(string p_image_folder, out string p_error_msg)
        {
            int l_data_index;
            p_error_msg = null;
            if (m_measurement == null)
            {
                return null;
            }
            get_lab_results();
            if (m_lab_compare_result == null)
                return null;
            Evaluate_lab_compare_patchlist l_patchlist = m_lab_compare_result.m_patchlist;
            int l_patch_count = l_patchlist.m_num_patches;
            Lab_f_cs[] l_patchlist_list = new Lab_f_cs[l_patch_count];
            Lab_f_cs[] l_tolerance_list = new Lab_f_cs[l_patch_count];
            Special_color_indices l_corner_colors = new Special_color_indices();
            // Every patch contributes its target Lab and its actual Lab, which is stored in
            // l_tolerance_list, from strings parsed by Basics.dds_parse_float.
            for (l_data_index = 0; l_data_index < l_patch_count; ++l_data_index)
            {
                l_patchlist_list[l_data_index].l = Basics.dds_parse_float(l_patchlist.m_target_values_L[l_data_index]);
                l_patchlist_list[l_data_index].a = Basics.dds_parse_float(l_patchlist.m_target_values_a[l_data_index]);
                l_patchlist_list[l_data_index].b = Basics.dds_parse_float(l_patchlist.m_target_values_b[l_data_index]);
                l_tolerance_list[l_data_index].l = Basics.dds_parse_float(l_patchlist.m_actual_values_L[l_data_index]);
                l_tolerance_list[l_data_index].a = Basics.dds_parse_float(l_patchlist.m_actual_values_a[l_data_index]);
                l_tolerance_list[l_data_index].b = Basics.dds_parse_float(l_patchlist.m_actual_values_b[l_data_index]);
                // The patch's CMYK values are parsed in yellow, magenta, cyan, key order, matching
                // the Ymck_f constructor.
                Ymck_f l_ymck_values = new Ymck_f(Basics.dds_parse_float(l_patchlist.m_yellow_values[l_data_index]),
                                                  Basics.dds_parse_float(l_patchlist.m_magenta_values[l_data_index]),
                                                  Basics.dds_parse_float(l_patchlist.m_cyan_values[l_data_index]),
                                                  Basics.dds_parse_float(l_patchlist.m_key_values[l_data_index]));
                // Only process patches are offered to find_corner_color, which records indices of
                // corner colors for the gamut drawing.
                if (l_patchlist.m_is_spot[l_data_index] == false)
                {
                    l_corner_colors.find_corner_color(l_ymck_values, l_data_index);
                }
            }
            // The image size is fixed. The corner count of 2 is passed through to gen_gamut_image
            // unchanged.
            int l_image_width = 400;
            int l_image_height = 400;
            int l_corners = 2;
            Drwc_block_int_gdi l_drawing_block;
            l_drawing_block = Drwc_block_int_gdi.get_drawing_context(l_image_width, l_image_height, p_image_folder);
            Draw_report_bridge l_bridge = new Draw_report_bridge();
            l_bridge.gen_gamut_image(l_drawing_block, l_image_width, l_image_height, l_corners, l_patchlist_list, l_tolerance_list, l_corner_colors);
            // The finished drawing is returned as a stream for the caller to send or save.
            return l_drawing_block.get_drawing_into_stream();
        }

        /// <summary>
        /// Draws the certificate score as a 120×120 image. It returns null when there is no
        /// measurement or the stored score is null. The status string from get_certificate_status
        /// is not used here.
        /// </summary>
        public Stream get_measurement_score_visual(out string p_error_msg)
        {
            float? l_score_value;
            string l_process_status = get_certificate_status(out p_error_msg, out l_score_value);
            if (l_score_value == null)
                return null;
            int l_height = 120;
            int l_width = 120;
            return Draw_score_bridge.score_image_to_stream(l_width, l_height, l_score_value.Value);
        }

        /// <summary>
        /// One row of the measurement data table. The numbers are parsed from the patch list
        /// strings, and the string fields hold CSS fragments and HTML colors computed in
        /// get_measurement_data. Only the nullable deltas can render as empty cells.
        /// </summary>
        private struct Patch_data
        {
            public string m_patch_name;
            public bool m_is_spot;
            public float m_target_l;
            public float m_target_a;
            public float m_target_b;
            public float m_actual_l;
            public float m_actual_a;
            public float m_actual_b;
            public float? m_delta_e;
            public float m_delta_l;
            public float m_delta_a;
            public float m_delta_b;
            public float? m_delta_h;
            public float? m_delta_c;
            public int m_result_max;
            public string m_primary_color_name;
            public string m_color;
            public string m_refcolor;
            public string m_patchname_style;
            public string m_delta_l_background;
            public string m_delta_a_background;
            public string m_delta_b_background;
            public string m_row_style;
        }

        /// <summary>
        /// Converts the patch list into Patch_data rows with display colors, tooltips, row styles
        /// and per-sign delta backgrounds. It returns null when there is no measurement, no
        /// comparison result or no patches. Every patch list array is indexed up to m_num_patches,
        /// so all of them must be at least that long.
        /// </summary>
        private Patch_data[] get_measurement_data(out string p_error_msg)
        {
            p_error_msg = null;
            if (m_measurement == null)
                return null;
            get_lab_results();
            if (m_lab_compare_result == null)
                return null;
            Evaluate_lab_compare_patchlist l_patchlist = m_lab_compare_result.m_patchlist;
            int l_patch_count = l_patchlist.m_num_patches;
            // An empty patch list yields null, which makes get_measurement_data_html return null
            // as well.
            if (l_patch_count == 0)
                return null;
            Patch_data[] l_data = new Patch_data[l_patch_count];
            for (int l_i = 0; l_i < l_patch_count; l_i++)
            {
                l_data[l_i].m_patch_name = l_patchlist.m_field_names[l_i];
                l_data[l_i].m_is_spot = false;
                l_data[l_i].m_target_l = Basics.dds_parse_float(l_patchlist.m_target_values_L[l_i]);
                l_data[l_i].m_target_a = Basics.dds_parse_float(l_patchlist.m_target_values_a[l_i]);
                l_data[l_i].m_target_b = Basics.dds_parse_float(l_patchlist.m_target_values_b[l_i]);
                l_data[l_i].m_actual_l = Basics.dds_parse_float(l_patchlist.m_actual_values_L[l_i]);
                l_data[l_i].m_actual_a = Basics.dds_parse_float(l_patchlist.m_actual_values_a[l_i]);
                l_data[l_i].m_actual_b = Basics.dds_parse_float(l_patchlist.m_actual_values_b[l_i]);
                // A target L of exactly -1 marks a patch without a Lab target. If a display value
                // is stored, it is used directly as the swatch color. Otherwise the target Lab is
                // converted to an HTML color.
                if (l_data[l_i].m_target_l == -1.0f && !string.IsNullOrEmpty(l_patchlist.m_target_values_display[l_i]))
                {
                    l_data[l_i].m_color = l_patchlist.m_target_values_display[l_i];
                }
                else
                {
                    l_data[l_i].m_color = Color_convert.cvt_lab_to_html_color(l_data[l_i].m_target_l, l_data[l_i].m_target_a, l_data[l_i].m_target_b);
                }
                float[] l_cmyk_colors = new float[4] { Basics.dds_parse_float(l_patchlist.m_cyan_values[l_i]),
                                                        Basics.dds_parse_float(l_patchlist.m_magenta_values[l_i]),
                                                        Basics.dds_parse_float(l_patchlist.m_yellow_values[l_i]),
                                                        Basics.dds_parse_float(l_patchlist.m_key_values[l_i])
                                                        };
                // When neither source produced a color, the swatch color is derived from the
                // patch's CMYK values.
                if (string.IsNullOrEmpty(l_data[l_i].m_color))
                    l_data[l_i].m_color = Color_convert.cvt_cmyk100_to_html_color(l_cmyk_colors);
                if (l_data[l_i].m_is_spot)
                {
                    l_data[l_i].m_refcolor = l_patchlist.m_field_names[l_i];
                    if (l_cmyk_colors[0] != 0 || l_cmyk_colors[1] != 0 || l_cmyk_colors[2] != 0 || l_cmyk_colors[3] != 0)
                        l_data[l_i].m_refcolor += " & " + MSG_COLOR_FORMAT_CMYK(l_cmyk_colors[0], l_cmyk_colors[1], l_cmyk_colors[2], l_cmyk_colors[3]);
                }
                else
                {
                    // The tooltip shows the CMYK values, for example "C100 M0 Y0 K0". A match with
                    // a named primary makes the row bold and colors its text with the swatch
                    // color, except for white, which keeps the default text color.
                    l_data[l_i].m_refcolor = MSG_COLOR_FORMAT_CMYK(l_cmyk_colors[0], l_cmyk_colors[1], l_cmyk_colors[2], l_cmyk_colors[3]);
                    l_data[l_i].m_primary_color_name = get_primary_color_name(l_cmyk_colors[0], l_cmyk_colors[1], l_cmyk_colors[2], l_cmyk_colors[3]);
                    if (!String.IsNullOrEmpty(l_data[l_i].m_primary_color_name))
                    {
                        // m_row_style starts as null. String concatenation treats null as empty,
                        // so += builds the style from scratch.
                        l_data[l_i].m_row_style += "font-weight:bolder;";
                        if (l_data[l_i].m_primary_color_name != "W") {
                            l_data[l_i].m_row_style += "color:" + l_data[l_i].m_color + ";";
                        }
                    }
                }
                l_data[l_i].m_delta_e = Basics.dds_parse_float(l_patchlist.m_result_values_de[l_i]);
                l_data[l_i].m_delta_l = Basics.dds_parse_float(l_patchlist.m_result_values_dL[l_i]);
                l_data[l_i].m_delta_a = Basics.dds_parse_float(l_patchlist.m_result_values_da[l_i]);
                l_data[l_i].m_delta_b = Basics.dds_parse_float(l_patchlist.m_result_values_db[l_i]);
                l_data[l_i].m_delta_h = Basics.dds_parse_float(l_patchlist.m_result_values_dH[l_i]);
                l_data[l_i].m_delta_c = Basics.dds_parse_float(l_patchlist.m_result_values_dCh[l_i]);
                // Only the exact strings "good" and "yellow" map to good and warning. Any other
                // value, including null, counts as a failure.
                if (l_patchlist.m_result_status_patch[l_i] == "good")
                {
                    l_data[l_i].m_result_max = k_cert_good;
                }
                else if (l_patchlist.m_result_status_patch[l_i] == "yellow")
                {
                    l_data[l_i].m_result_max = k_cert_warn;
                }
                else
                {
                    l_data[l_i].m_result_max = k_cert_fail;
                }
                // Failed patches get a pink background on both the name cell and the whole row.
                if (l_data[l_i].m_result_max == k_cert_fail)
                {
                    l_data[l_i].m_patchname_style = "background-color: rgb(255, 224, 226); ";
                    l_data[l_i].m_row_style += l_data[l_i].m_patchname_style;
                }
                // Each delta picks its cell background by sign: one fixed color for negative,
                // another for positive, and white for exactly 0. For example, dL = -0.3 gives
                // rgb(180, 180, 180).
                if (l_data[l_i].m_delta_l < 0.0f)
                {
                    l_data[l_i].m_delta_l_background = "rgb(180, 180, 180)";
                }
                else if (l_data[l_i].m_delta_l > 0.0f)
                {
                    l_data[l_i].m_delta_l_background = "rgb(240, 240, 240)";
                }
                else
                {
                    l_data[l_i].m_delta_l_background = "rgb(255, 255, 255)";
                }
                if (l_data[l_i].m_delta_a < 0.0f)
                {
                    l_data[l_i].m_delta_a_background = "rgb(151, 198, 155)";
                }
                else if (l_data[l_i].m_delta_a > 0.0f)
                {
                    l_data[l_i].m_delta_a_background = "rgb(232, 159, 123)";
                }
                else
                {
                    l_data[l_i].m_delta_a_background = "rgb(255, 255, 255)";
                }
                if (l_data[l_i].m_delta_b < 0.0f)
                {
                    l_data[l_i].m_delta_b_background = "rgb(151, 198, 233)";
                }
                else if (l_data[l_i].m_delta_b > 0.0f)
                {
                    l_data[l_i].m_delta_b_background = "rgb(234, 237, 155)";
                }
                else
                {
                    l_data[l_i].m_delta_b_background = "rgb(255, 255, 255)";
                }
            }
            return l_data;
        }

        /// <summary>
        /// Renders the patch data table as HTML with an embedded style sheet and sortable headers
        /// that call a page-side sortTableRows function. p_is_new_ui switches to plain cells: a
        /// simple swatch, and "-" instead of empty cells for missing values. It returns null
        /// whenever get_measurement_data does.
        /// </summary>
        public string get_measurement_data_html(out string p_error_msg, bool p_is_new_ui=false)
        {
            Patch_data[] l_data = get_measurement_data(out p_error_msg);
            if (l_data == null)
                return null;

            // build table with patch specimens, target, actual, dE and result colors

            string l_custom_css = "";
            // with more than 54 patches the font size is scaled down for printing
            if (l_data.Length > 54)
            {
                // Only applies under print media. The size shrinks in inverse proportion to the
                // row count, for example 88 patches give 4400/88 = 50.00%. The "F" format with the
                // invariant culture gives two decimals with a dot.
                float font_scale = 4400f / l_data.Length;
                l_custom_css = "TABLE.ct_meas_data { font-size: " + font_scale.ToString("F", CultureInfo.InvariantCulture) + "%; }";
            }
            // This width is written into the .number CSS rule, so number cells get it from the
            // style sheet.
            string l_number_width = "3em";
            string l_table_sorting_btns_strOpts = "tableAttrSortedCol: \"sortedIdx\", headerAttrSortDir: \"sortDir\", headerClassSortedUp: \"sortedup\", headerClassSortedDn: \"sorteddn\", cssExclude: \".txtBG>*\"";
            // The sort options are HTML-encoded because they are placed inside a double-quoted
            // onclick attribute.
            string l_table_sorting_btns = "onclick=\"" + WebUtility.HtmlEncode("sortTableRows(this, {" + l_table_sorting_btns_strOpts + "});") + "\"";
            string l_table_sorting_tags = "<div class=\"sort_feedback\"></div>";
            StringBuilder l_result = new StringBuilder();
            // The status classes keep the text black and centered. The bg border colors then give
            // each status its color, through the txtBG markup.
            l_result.Append(
                "<style type=\"text/css\">\n" +
                "    TABLE.ct_meas_data {\tborder: 1px solid black; border-collapse:collapse;\n" +
                "\t\t\t\t\t\t                table-layout: fixed; cursor: default; }\n" +
                "    TABLE.ct_meas_data TH,\n" +
                "    TABLE.ct_meas_data TD {\tvertical-align: top;\n" +
                "\t\t\t\t\t\t                border-left: 1px dotted silver;\n" +
                "\t\t\t\t\t\t                border-top: 1px dotted silver;\n" +
                "\t\t\t\t\t\t                white-space: nowrap;  }\n" +
                "    TABLE.ct_meas_data TD:first-child { vertical-align: middle; overflow: hidden; }\n" +
                "    TABLE.ct_meas_data .delim {\tborder-left: 1px dotted red; }\n" +
                "    TABLE.ct_meas_data .number { text-align: right; width: " + l_number_width + "; }\n" +
                "    TABLE.ct_meas_data .patchname { overflow:hidden; }\n" +
                "    TABLE.ct_meas_data .spotpatch { font-size:smaller; }\n" +
                "    TABLE.ct_meas_data TR.highlightable:hover TD { background-color:white; color:black; }\n" +
                "\n" +
                "    TABLE.ct_meas_data TD.result_missing\t{ color: black; text-align: center; font-weight: normal; }\n" +
                "    TABLE.ct_meas_data TD.result_inside\t\t{ color: black; text-align: center; font-weight: normal; }\n" +
                "    TABLE.ct_meas_data TD.result_warning\t{ color: black; text-align: center; font-weight: normal; }\n" +
                "    TABLE.ct_meas_data TD.result_outside\t{ color: black; text-align: center; font-weight: normal; }\n" +
                "\n" +
                "    TABLE.ct_meas_data TD.result_missing\t.txtBG>.bg\t{ border-color: #73E3FF; }\n" +  // 'color cyan'
                "    TABLE.ct_meas_data TD.result_inside\t.txtBG>.bg\t{ border-color: #9BFDA9; }\n" +  // 'color green'
                "    TABLE.ct_meas_data TD.result_warning\t.txtBG>.bg\t{ border-color: #FFBA00; }\n" +  // 'color yellow'
                "    TABLE.ct_meas_data TD.result_outside\t.txtBG>.bg\t{ border-color: #FF6A01; }\n" +  // 'color orange'
                    "    @media print { " + l_custom_css + " }\n" +
                "</style>\n"
                );
            // The "sortable" class and the header onclick handlers together make the table
            // sortable on the page.
            l_result.Append("<table class=\"ct_meas_data sortable\" >");
            string l_number_width_col = "3em";
            string l_number_width_str = "width:" + l_number_width_col + ";";
            string l_number_width_styleattr_str = l_number_width_str;
            string l_patchname_width_str = "width:6em;";
            // Both widths are "3em", so the per-cell width style is dropped and the CSS rule
            // applies. l_number_width_styleattr_str keeps the explicit width for the swatch cell.
            if (l_number_width_col == l_number_width)
            {
                l_number_width_str = "";
            }
            string l_table_caption = Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_CAPTION);

            l_result.Append("<caption class='caption borderRadius'>" + l_table_caption + "</caption>");

            // The first header row groups the columns. Target and actual span three Lab columns
            // each, the deviations span six (dE, dL, da, db, dH, dC), and a last header sits above
            // the status column.
            l_result.Append("<tr>" +
                            "<th></th>" +
                            "<th style=\"" + l_patchname_width_str + "\"></th>" +  // 6em fit
                            "<th class=\"delim\" colspan=\"3\">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_TARGET_NAME) + "</th>" +
                            "<th class=\"delim\" colspan=\"3\">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_ACTUAL_NAME) + "</th>" +
                            "<th class=\"delim\" colspan=\"6\">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_DEVIATIONS_NAME) + "</th>" +
                            "<th class=\"delim\">&nbsp;</th>" +
                            "</tr>\n");
            // The first sortable header orders rows by the target Lab in cells 2 to 4. It sorts by
            // hue angle atan2(b, a), then by chroma √(a²+b²), then by L, and caches the parsed
            // values on each row. The second header sorts by the patchindex row attribute, which
            // keeps the original order and starts marked as sorted up. The status header sorts by
            // text.
            l_result.Append(
                "<tr style=\"cursor:pointer\"><th onclick=\""+
                WebUtility.HtmlEncode("sortTableRows(this, {"+l_table_sorting_btns_strOpts+", rowLAB: function(TR) {"+
                                    "var TD = TR.select(\"td\");"+
                                    "return [TD[2], TD[3], TD[4]].invoke(\"effectiveText\", this);\n"+
                                    "}, sortFxn: function(a,b,c,d,z){ \n"+
                                        "var cLAB=c.LAB || (c.LAB=z.rowLAB(c)),\n"+
                                            "dLAB=d.LAB || (d.LAB=z.rowLAB(d)),\n"+
                                            " r=Math.sign(Math.atan2(cLAB[2], cLAB[1]) -"+
                                                        "Math.atan2(dLAB[2], dLAB[1]));\n"+
                                        " if (r) return r; r=Math.sign(Math.sqrt(cLAB[2]*cLAB[2] + cLAB[1]*cLAB[1]) -"+
                                                                    "Math.sqrt(dLAB[2]*dLAB[2] + dLAB[1]*dLAB[1]));\n"+
                                        " if (r) return r; r=Math.sign(cLAB[0] -dLAB[0]);\n"+
                                        " return r;\n"+
                                    "} });\n") +
                "\">"+Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_CRITERIA_NAME)+"</th>\n" +

                "<th class=\"sortedup\" style=\"" + l_patchname_width_str + "\" onclick=\"" +  // 6em fit
                WebUtility.HtmlEncode("sortTableRows(this, {"+l_table_sorting_btns_strOpts+", attrTR: \"patchindex\" });")+
                "\">"+Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_COLOR_NAME) + l_table_sorting_tags + "</th>\n" +
                
                "<th class=\"delim\" " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_L_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_A_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_B_NAME) + l_table_sorting_tags + "</th>\n" +

                "<th class=\"delim\" " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_L_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_A_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_B_NAME) + l_table_sorting_tags + "</th>\n" +

                "<th class=\"delim\" " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_DE_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th class=\"delim\" " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_L_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_A_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_B_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th class=\"delim\" " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_H_NAME) + l_table_sorting_tags + "</th>\n" +
                "<th " + l_table_sorting_btns + ">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_COLUMN_PERCENT_C_NAME) + l_table_sorting_tags + "</th>\n" +

                "<th class=\"delim\" onclick=\"" + WebUtility.HtmlEncode("sortTableRows(this, {" + l_table_sorting_btns_strOpts + ", sortFxn: \"text\" });") + "\">Status" +l_table_sorting_tags+ "</th>\n") ;

            l_result.Append("</tr>\n");
            bool l_draw_background = false;
            for (int l_i = 0; l_i < l_data.Length; ++l_i)
            {
                // The patch name is encoded once and reused as the row title and the name cell
                // text.
                String l_patchname = WebUtility.HtmlEncode(l_data[l_i].m_patch_name);
                String l_po_css_class = (l_data[l_i].m_is_spot == true ? "spotpatch" : "");
                // The row style comes from get_measurement_data. A grey background is only added
                // when l_draw_background is set and the style has no background yet.
                string l_trStyle = l_data[l_i].m_row_style;
                if (l_draw_background == true && l_trStyle.IndexOf("background-color") < 0) l_trStyle += "background-color:#ECECEC; ";
                String l_refcolor = l_data[l_i].m_refcolor;
                if (string.IsNullOrEmpty(l_refcolor) == false)  // tooltip for the color cell
                    l_refcolor = "title=\"" + WebUtility.HtmlEncode(l_refcolor) + "\"";
                // patchindex is 1-based, so the name-header sort can restore the original order.
                l_result.Append("<tr patchindex=\""+(l_i+1)+"\"" + (!string.IsNullOrEmpty(l_trStyle) ? " style=\"" + l_trStyle + "\"" : "" ) + " title=\"" + l_patchname + "\" class=\"highlightable\">");
                String l_pnStyle = l_data[l_i].m_patchname_style;
                if (string.IsNullOrEmpty(l_pnStyle))
                {
                    // Failed patches keep their pink name background. Other name cells inherit the
                    // row background, or take the grey shade when l_draw_background is set.
                    l_pnStyle = !l_draw_background ? "background-color:inherit; " : "background-color:#ECECEC; ";
                }
                // In the classic layout, the swatch also carries a txtBG block whose border uses
                // the patch color.
                if (!p_is_new_ui)
                    l_result.Append("<td style=\"background-color:" + l_data[l_i].m_color + "; " + l_number_width_styleattr_str + "\" " + l_refcolor + ">"+ txtBG("&nbsp;", l_data[l_i].m_color, null) + "</td>");  // 3em fits
                else
                    l_result.Append("<td style=\"background-color:" + l_data[l_i].m_color + "\"></td>");
                l_result.Append("<td style=\"" + l_pnStyle + " " + l_patchname_width_str + "\"><div class=\"patchname "+l_po_css_class+"\">" + l_patchname + "</div></td>");   // 6em fit
                // The classic layout shows all twelve numeric columns, leaving missing values
                // empty.
                if (!p_is_new_ui)
                {
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_target_l, true));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_target_a, false));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_target_b, false));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_actual_l, true));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_actual_a, false));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_actual_b, false));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_delta_e, true));
                    l_result.Append(gen_meas_data_table_cell(l_data[l_i].m_delta_l_background, l_number_width_str, l_data[l_i].m_delta_l, true));
                    l_result.Append(gen_meas_data_table_cell(l_data[l_i].m_delta_a_background, l_number_width_str, l_data[l_i].m_delta_a, false));
                    l_result.Append(gen_meas_data_table_cell(l_data[l_i].m_delta_b_background, l_number_width_str, l_data[l_i].m_delta_b, false));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_delta_h, true));
                    l_result.Append(gen_meas_data_table_cell(null, l_number_width_str, l_data[l_i].m_delta_c, false));
                }
                else
                {
                    float? L_target, a_target, b_target;
                    float? delta_L, delta_a, delta_b;
                    // With the -1 target marker, the target Lab and dL, da, db are shown as "-".
                    // dE, dH and dC are still shown.
                    if (l_data[l_i].m_target_l == -1.0f)
                    {
                        L_target = a_target = b_target = null;
                        delta_L = delta_a = delta_b = null;
                    }
                    else
                    {
                        L_target = l_data[l_i].m_target_l;
                        a_target = l_data[l_i].m_target_a;
                        b_target = l_data[l_i].m_target_b;
                        delta_L = l_data[l_i].m_delta_l;
                        delta_a = l_data[l_i].m_delta_a;
                        delta_b = l_data[l_i].m_delta_b;
                    }
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, L_target, true));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, a_target, false));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, b_target, false));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, l_data[l_i].m_actual_l, true));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, l_data[l_i].m_actual_a, false));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, l_data[l_i].m_actual_b, false));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, l_data[l_i].m_delta_e, true));
                    l_result.Append(gen_meas_data_table_cell_new_ui(l_data[l_i].m_delta_l_background, l_number_width_str, delta_L, true));
                    l_result.Append(gen_meas_data_table_cell_new_ui(l_data[l_i].m_delta_a_background, l_number_width_str, delta_a, false));
                    l_result.Append(gen_meas_data_table_cell_new_ui(l_data[l_i].m_delta_b_background, l_number_width_str, delta_b, false));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, l_data[l_i].m_delta_h, true));
                    l_result.Append(gen_meas_data_table_cell_new_ui(null, l_number_width_str, l_data[l_i].m_delta_c, false));

                }

                // The status cell uses the result code and a localized label. Its class picks the
                // bg border color from the style sheet above.
                if (l_data[l_i].m_result_max == k_cert_miss)
                {
                    l_result.Append("<td class=\"delim result_missing\">" + txtBG(Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_MISSING), null) + "</td>");
                }
                else if (l_data[l_i].m_result_max == k_cert_good)
                {
                    l_result.Append("<td class=\"delim result_inside\">" + txtBG(Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_INSIDE), null) + "</td>");
                }
                else if (l_data[l_i].m_result_max == k_cert_warn)
                {
                    l_result.Append("<td class=\"delim result_warning\">" + txtBG(Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_WARNING), null) + "</td>");
                }
                else if (l_data[l_i].m_result_max == k_cert_fail)
                {
                    l_result.Append("<td class=\"delim result_outside\">" + txtBG(Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_TOLERANCE_OUTSIDE), null) + "</td>");
                }
                l_result.Append("</tr>\n");
            }
            // A second caption at the bottom shows the patch count after the data caption.
            l_result.Append("<caption align=\"bottom\" style=\"text-align: center;\" class=\"caption\">" + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_MEASUREMENT_DATA_CAPTION) + ": " + l_data.Length + "</caption>");
            l_result.Append("</table>");
            return l_result.ToString();
        }
        /// <summary>
        /// Builds one numeric cell. The value is formatted with two decimals in the invariant
        /// culture, and null gives an empty cell. A non-empty background sets the cell background
        /// and wraps the text in txtBG with that border color. For example, ("rgb(180, 180, 180)",
        /// "", -0.5f, true) gives class "number delim" with content "-0.50" inside the txtBG
        /// layers.
        /// </summary>
        private string gen_meas_data_table_cell(string p_cell_background, string p_number_width_style, float? p_cell_value, bool p_is_delim)
        {
            string l_attr_style = "";
            if (string.IsNullOrEmpty(p_cell_background) == false)
            {
                l_attr_style = "background-color: " + p_cell_background + ";";
            }
            l_attr_style = l_attr_style + p_number_width_style;
            string l_cell_content = "";
            string l_cell_class = (!p_is_delim ? "number" : "number delim");
            if (p_cell_value != null)
            {
                l_cell_content = WebUtility.HtmlEncode(p_cell_value.Value.ToString("F2", CultureInfo.InvariantCulture));
            }
            if (string.IsNullOrEmpty(p_cell_background) == false)
            {
                l_cell_content = txtBG(l_cell_content, p_cell_background);
            }
            return "<td class=\"" + l_cell_class + "\"" + (!string.IsNullOrEmpty(l_attr_style) ? " style=\"" + l_attr_style + "\"" : "") + ">" + l_cell_content + "</td>";
        }

        /// <summary>
        /// The new-UI cell ignores the width and delimiter arguments. It always emits a
        /// background-color style, which is empty when no background is given. A null value is
        /// shown as "-".
        /// </summary>
        private string gen_meas_data_table_cell_new_ui(string p_cell_background, string p_number_width_style, float? p_cell_value, bool p_is_delim)
        {
            string l_cell_val = "";
            if (p_cell_value != null)
            {
                l_cell_val = p_cell_value.Value.ToString("F2", CultureInfo.InvariantCulture);
            } else
            {
                l_cell_val = "-";
            }
            l_cell_val = WebUtility.HtmlEncode(l_cell_val);
            return "<td style='background-color:"+ p_cell_background + "'>" + l_cell_val + "</td>";
        }
    }
}
