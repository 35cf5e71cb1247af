// Stand-in for the native certification engine (Zentetec_cpp.Certification, a C++/CLI class that
// Certification_info looks up by name in Dorvotro.dll). It computes the lab comparison of a
// measurement from its rows: per patch the target (TCPMeasurePatchField TargetChan0..2, CMYK in
// RefChan0..3) against the measured Lab (TCPMeasureValue Chan0..2), CIE76 deltas, and a summary
// of average and maximum delta E against the patches' tolerances (DeltaEToleranceOK/Warn):
// "good" within OK, "yellow" within Warn, else "failure". Compiled into Dorvotro.dll.
using System;
using System.Collections.Generic;
using System.Globalization;
using ColorMatchWebService;
using Dorvotro;
using Dorvotro.Certification;
using Dorvotro.Measurements;
using MelnoRel.net;

namespace Zentetec_cpp
{
    public static class Certification
    {
        public static Evaluate_lab_compare_results get_lab_results(int p_measurement_id, int p_job_id, bool p_with_patches, ref string p_column_header)
        {
            string error;
            List<NDLG_CPMeasureValue> values = DB.g_db_context.MeasuredValues.find_list("WHERE CPMeasurement_ID = " + p_measurement_id, out error);
            if (values == null)
                return null;
            int n = values.Count;
            Evaluate_lab_compare_results result = new Evaluate_lab_compare_results();
            Evaluate_lab_compare_patchlist patches = result.m_patchlist;
            Func<string[]> column = () => new string[n];
            patches.m_num_patches = n;
            patches.m_field_names = column(); patches.m_cyan_values = column(); patches.m_magenta_values = column();
            patches.m_yellow_values = column(); patches.m_key_values = column(); patches.m_target_values_L = column();
            patches.m_target_values_a = column(); patches.m_target_values_b = column(); patches.m_target_values_display = column();
            patches.m_actual_values_L = column(); patches.m_actual_values_a = column(); patches.m_actual_values_b = column();
            patches.m_result_values_dL = column(); patches.m_result_values_da = column(); patches.m_result_values_db = column();
            patches.m_result_values_dH = column(); patches.m_result_values_dCh = column(); patches.m_result_values_de = column();
            patches.m_tolerance_values_strict = column(); patches.m_tolerance_values_stand = column(); patches.m_result_status_patch = column();
            patches.m_is_spot = new bool[n];
            patches.m_failed_code = new int[n];
            float sum_de = 0, max_de = 0, sum_ok = 0, sum_warn = 0, min_ok = float.MaxValue, min_warn = float.MaxValue;
            string max_field = null;
            for (int i = 0; i < n; i++)
            {
                NDLG_CPMeasureValue value = values[i];
                NDLG_CPMeasurePatchField field = DB.g_db_context.PrintObjectPatches.find_id(value.m_CPMeasurePatchField_ID) ?? new NDLG_CPMeasurePatchField();
                float dl = value.m_Chan0 - field.m_TargetChan0, da = value.m_Chan1 - field.m_TargetChan1, db = value.m_Chan2 - field.m_TargetChan2;
                float de = (float)Math.Sqrt(dl * dl + da * da + db * db);
                float dc = (float)(Math.Sqrt(value.m_Chan1 * value.m_Chan1 + value.m_Chan2 * value.m_Chan2)
                    - Math.Sqrt(field.m_TargetChan1 * field.m_TargetChan1 + field.m_TargetChan2 * field.m_TargetChan2));
                float dh = (float)Math.Sqrt(Math.Max(0, da * da + db * db - dc * dc));
                float ok = value.m_DeltaEToleranceOK ?? 0;
                float warn = value.m_DeltaEToleranceWarn ?? ok;
                patches.m_field_names[i] = field.m_Name;
                patches.m_cyan_values[i] = text(field.m_RefChan0); patches.m_magenta_values[i] = text(field.m_RefChan1);
                patches.m_yellow_values[i] = text(field.m_RefChan2); patches.m_key_values[i] = text(field.m_RefChan3);
                patches.m_target_values_L[i] = text(field.m_TargetChan0); patches.m_target_values_a[i] = text(field.m_TargetChan1);
                patches.m_target_values_b[i] = text(field.m_TargetChan2);
                patches.m_actual_values_L[i] = text(value.m_Chan0); patches.m_actual_values_a[i] = text(value.m_Chan1);
                patches.m_actual_values_b[i] = text(value.m_Chan2);
                patches.m_result_values_dL[i] = text(dl); patches.m_result_values_da[i] = text(da); patches.m_result_values_db[i] = text(db);
                patches.m_result_values_dH[i] = text(dh); patches.m_result_values_dCh[i] = text(dc); patches.m_result_values_de[i] = text(de);
                patches.m_tolerance_values_strict[i] = text(ok); patches.m_tolerance_values_stand[i] = text(warn);
                patches.m_result_status_patch[i] = status(de, ok, warn);
                patches.m_is_spot[i] = field.m_IsSpot;
                sum_de += de; sum_ok += ok; sum_warn += warn;
                min_ok = Math.Min(min_ok, ok); min_warn = Math.Min(min_warn, warn);
                if (de >= max_de)
                {
                    max_de = de;
                    max_field = field.m_Name;
                }
            }
            Evaluate_lab_compare_summary summary = result.m_summary;
            int criteria = n == 0 ? 0 : 2;
            summary.m_num_criterias = criteria;
            summary.m_criteria_names = new[] { "AVERAGE_DELTA_E", "MAXIMUM_DELTA_E" };
            summary.m_result_values = new[] { n == 0 ? 0 : sum_de / n, max_de };
            summary.m_tol_strict_values = new[] { n == 0 ? 0 : sum_ok / n, min_ok };
            summary.m_tol_stand_values = new[] { n == 0 ? 0 : sum_warn / n, min_warn };
            summary.m_field_names = new[] { "", max_field };
            summary.m_color_names = new[] { "", "" };
            summary.m_result_status = new string[2];
            summary.m_result_is_valid = new[] { criteria > 0 ? 1 : 0, criteria > 0 ? 1 : 0 };
            for (int i = 0; i < 2; i++)
                summary.m_result_status[i] = status(summary.m_result_values[i], summary.m_tol_strict_values[i], summary.m_tol_stand_values[i]);
            result.m_de_formula = "DE76";
            result.m_cert_result = n == 0 ? "missing" : summary.m_result_status[1];
            p_column_header = Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_CRITERIA_NAME) + "\f"
                + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_NAME) + "\f"
                + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_DEVIATIONS_GENERAL_NAME);
            return result;
        }

        private static string status(float p_value, float p_ok, float p_warn)
        {
            return p_value <= p_ok ? "good" : p_value <= p_warn ? "yellow" : "failure";
        }

        private static string text(float p_value)
        {
            return p_value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>The criteria names of this engine are shown as they are; an empty one as p_default.</summary>
        public static string standard_name_to_display_name(string p_name, string p_default)
        {
            return string.IsNullOrEmpty(p_name) ? p_default : p_name;
        }

        /// <summary>The delta E formulas are stored as their display names ("DE76", "DE2000").</summary>
        public static string de_formula_db_string_to_sys_string(string p_db_string)
        {
            return p_db_string;
        }
    }
}
