// Stand-in for the native certification engine (Zentetec_cpp.Certification, a C++/CLI class that
// Certification_info looks up by name in Dorvotro.dll). Its inputs come from the library's own
// loader, Zentetec.Certification.get_meas_ref_target_and_tol_values: the measured Lab values, the
// print object's target values and CMYK references (paired by index, as the loader pairs them),
// and the print object's tolerances and delta E formula. It keeps only the comparison: per patch
// the delta E by that formula against the maximum tolerance (spot patches: the spot tolerance),
// and a summary of average and maximum delta E against the print object's mean and maximum
// tolerances: "good" within OK, "yellow" within Warn, else "failure". Compiled into Dorvotro.dll.
using System;
using System.Collections.Generic;
using System.Globalization;
using ColorMatchWebService;
using Dorvotro;
using Dorvotro.Colors;

namespace Zentetec_cpp
{
    public static class Certification
    {
        public static Evaluate_lab_compare_results get_lab_results(int p_measurement_id, int p_job_id, bool p_with_patches, ref string p_column_header)
        {
            S_cval_cs measured = new S_cval_cs(), target = new S_cval_cs();
            S_cref_cs reference = new S_cref_cs();
            Evaluate_tolerances tolerances = null;
            List<Evaluate_cert_results> rows;
            int substrate_relative = 0;
            string target_wp = null, measured_wp = null, error = null;
            Zentetec.Certification.get_meas_ref_target_and_tol_values(p_measurement_id, p_job_id, measured, ref tolerances, target, reference,
                new List<float>(), ref substrate_relative, out rows, ref target_wp, ref measured_wp, ref error);
            if (!string.IsNullOrEmpty(error) || measured.s_cieval == null || target.s_cieval == null)
                return null;

            int n = Math.Min(measured.s_cieval.Length, target.s_cieval.Length);
            string formula = tolerances.m_po_DeltaEType;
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
            float sum_de = 0, max_de = 0;
            int compared = 0;
            string max_field = null;
            for (int i = 0; i < n; i++)
            {
                S_cieval_cs value = target.s_cieval[i];
                S_cieref_cs cmyk = reference.s_cieref[i];
                Lab_f_cs lab = measured.s_cieval[i].r_lab, goal = value.r_lab;
                patches.m_field_names[i] = value.c_fieldname;
                patches.m_is_spot[i] = cmyk.is_spot();
                patches.m_cyan_values[i] = text(cmyk.r_ref[0]); patches.m_magenta_values[i] = text(cmyk.r_ref[1]);
                patches.m_yellow_values[i] = text(cmyk.r_ref[2]); patches.m_key_values[i] = text(cmyk.r_ref[3]);
                patches.m_target_values_L[i] = text(goal.l); patches.m_target_values_a[i] = text(goal.a); patches.m_target_values_b[i] = text(goal.b);
                patches.m_actual_values_L[i] = text(lab.l); patches.m_actual_values_a[i] = text(lab.a); patches.m_actual_values_b[i] = text(lab.b);
                float ok = tolerance(patches.m_is_spot[i] ? tolerances.m_po_TolSpot : tolerances.m_po_TolAbsMax);
                float warn = tolerance(patches.m_is_spot[i] ? tolerances.m_po_TolSpotWarn : tolerances.m_po_TolAbsMaxWarn, ok);
                patches.m_tolerance_values_strict[i] = text(ok); patches.m_tolerance_values_stand[i] = text(warn);
                if (goal.l == -1)
                {
                    // A display RGB target (the loader marks it with L = -1) has no Lab to compare with.
                    patches.m_target_values_display[i] = string.Format(CultureInfo.InvariantCulture, "rgb({0:0},{1:0},{2:0})",
                        value.target_display_rgb.r, value.target_display_rgb.g, value.target_display_rgb.b);
                    patches.m_result_status_patch[i] = "missing";
                    continue;
                }
                float dl = lab.l - goal.l, da = lab.a - goal.a, db = lab.b - goal.b;
                float dc = (float)(Math.Sqrt(lab.a * lab.a + lab.b * lab.b) - Math.Sqrt(goal.a * goal.a + goal.b * goal.b));
                float dh = (float)Math.Sqrt(Math.Max(0, da * da + db * db - dc * dc));
                float de = delta_e(formula, goal, lab);
                patches.m_result_values_dL[i] = text(dl); patches.m_result_values_da[i] = text(da); patches.m_result_values_db[i] = text(db);
                patches.m_result_values_dH[i] = text(dh); patches.m_result_values_dCh[i] = text(dc); patches.m_result_values_de[i] = text(de);
                patches.m_result_status_patch[i] = status(de, ok, warn);
                sum_de += de;
                compared++;
                if (de >= max_de)
                {
                    max_de = de;
                    max_field = value.c_fieldname;
                }
            }
            Evaluate_lab_compare_summary summary = result.m_summary;
            summary.m_num_criterias = compared == 0 ? 0 : 2;
            summary.m_criteria_names = new[] { "AVERAGE_DELTA_E", "MAXIMUM_DELTA_E" };
            summary.m_result_values = new[] { compared == 0 ? 0 : sum_de / compared, max_de };
            summary.m_tol_strict_values = new[] { tolerance(tolerances.m_po_TolAverage), tolerance(tolerances.m_po_TolAbsMax) };
            summary.m_tol_stand_values = new[] { tolerance(tolerances.m_po_TolAverageWarn, summary.m_tol_strict_values[0]),
                                                 tolerance(tolerances.m_po_TolAbsMaxWarn, summary.m_tol_strict_values[1]) };
            summary.m_field_names = new[] { "", max_field };
            summary.m_color_names = new[] { "", "" };
            summary.m_result_status = new string[2];
            summary.m_result_is_valid = new int[2];
            result.m_cert_result = compared == 0 ? "missing" : "good";
            for (int i = 0; i < 2; i++)
            {
                summary.m_result_status[i] = status(summary.m_result_values[i], summary.m_tol_strict_values[i], summary.m_tol_stand_values[i]);
                summary.m_result_is_valid[i] = compared > 0 && summary.m_tol_strict_values[i] >= 0 ? 1 : 0;
                if (summary.m_result_is_valid[i] > 0 && summary.m_result_status[i] != "good" && result.m_cert_result != "failure")
                    result.m_cert_result = summary.m_result_status[i];
            }
            result.m_de_formula = formula;
            p_column_header = Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_CRITERIA_NAME) + "\f"
                + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_TOLERANCE_NAME) + "\f"
                + Messages.get_message(Messages.MSG_HR_MEASUREMENTREPORT_COLUMN_DEVIATIONS_GENERAL_NAME);
            return result;
        }

        /// <summary>A tolerance as the loader gives it; "-1" (not set) and none give p_default.</summary>
        private static float tolerance(string p_value, float p_default = -1)
        {
            float value = string.IsNullOrEmpty(p_value) ? -1 : Basics.dds_parse_float(p_value);
            return value < 0 ? p_default : value;
        }

        /// <summary>Without a tolerance (negative) there is no verdict.</summary>
        private static string status(float p_value, float p_ok, float p_warn)
        {
            if (p_ok < 0)
                return "missing";
            return p_value <= p_ok ? "good" : p_value <= p_warn ? "yellow" : "failure";
        }

        private static string text(float p_value)
        {
            return p_value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The difference of p_lab from the reference p_ref by the formula as the database names it
        /// (Db_certification_delta_e_type): dE (CIE76), de94 (graphic arts), de2000, decmc_1_1, decmc_2_1.
        /// </summary>
        private static float delta_e(string p_formula, Lab_f_cs p_ref, Lab_f_cs p_lab)
        {
            double dl = p_lab.l - p_ref.l, da = p_lab.a - p_ref.a, db = p_lab.b - p_ref.b;
            double c1 = Math.Sqrt(p_ref.a * p_ref.a + p_ref.b * p_ref.b), c2 = Math.Sqrt(p_lab.a * p_lab.a + p_lab.b * p_lab.b);
            double dc = c2 - c1, dh2 = Math.Max(0, da * da + db * db - dc * dc);
            switch (p_formula)
            {
                case "de94":
                    return (float)Math.Sqrt(dl * dl + Math.Pow(dc / (1 + 0.045 * c1), 2) + dh2 / Math.Pow(1 + 0.015 * c1, 2));
                case "decmc_1_1":
                case "decmc_2_1":
                    {
                        double l = p_formula == "decmc_2_1" ? 2 : 1;
                        double h = degrees(Math.Atan2(p_ref.b, p_ref.a));
                        double sl = p_ref.l < 16 ? 0.511 : 0.040975 * p_ref.l / (1 + 0.01765 * p_ref.l);
                        double sc = 0.0638 * c1 / (1 + 0.0131 * c1) + 0.638;
                        double f = Math.Sqrt(Math.Pow(c1, 4) / (Math.Pow(c1, 4) + 1900));
                        double t = h >= 164 && h <= 345 ? 0.56 + Math.Abs(0.2 * cos(h + 168)) : 0.36 + Math.Abs(0.4 * cos(h + 35));
                        double sh = sc * (f * t + 1 - f);
                        return (float)Math.Sqrt(Math.Pow(dl / (l * sl), 2) + Math.Pow(dc / sc, 2) + dh2 / (sh * sh));
                    }
                case "de2000":
                    {
                        double c_mean7 = Math.Pow((c1 + c2) / 2, 7);
                        double g = 0.5 * (1 - Math.Sqrt(c_mean7 / (c_mean7 + Math.Pow(25, 7))));
                        double a1 = (1 + g) * p_ref.a, a2 = (1 + g) * p_lab.a;
                        double c1p = Math.Sqrt(a1 * a1 + p_ref.b * p_ref.b), c2p = Math.Sqrt(a2 * a2 + p_lab.b * p_lab.b);
                        double h1 = c1p == 0 ? 0 : degrees(Math.Atan2(p_ref.b, a1)), h2 = c2p == 0 ? 0 : degrees(Math.Atan2(p_lab.b, a2));
                        double dhp = c1p * c2p == 0 ? 0 : h2 - h1 > 180 ? h2 - h1 - 360 : h2 - h1 < -180 ? h2 - h1 + 360 : h2 - h1;
                        double dhh = 2 * Math.Sqrt(c1p * c2p) * Math.Sin(dhp * Math.PI / 360);
                        double lm = (p_ref.l + p_lab.l) / 2, cm = (c1p + c2p) / 2;
                        double hm = c1p * c2p == 0 ? h1 + h2 : Math.Abs(h1 - h2) <= 180 ? (h1 + h2) / 2 : h1 + h2 < 360 ? (h1 + h2 + 360) / 2 : (h1 + h2 - 360) / 2;
                        double t = 1 - 0.17 * cos(hm - 30) + 0.24 * cos(2 * hm) + 0.32 * cos(3 * hm + 6) - 0.20 * cos(4 * hm - 63);
                        double rc = 2 * Math.Sqrt(Math.Pow(cm, 7) / (Math.Pow(cm, 7) + Math.Pow(25, 7)));
                        double rt = -Math.Sin(2 * 30 * Math.Exp(-Math.Pow((hm - 275) / 25, 2)) * Math.PI / 180) * rc;
                        double sl = 1 + 0.015 * (lm - 50) * (lm - 50) / Math.Sqrt(20 + (lm - 50) * (lm - 50));
                        double sc = 1 + 0.045 * cm, sh = 1 + 0.015 * cm * t;
                        double x = dl / sl, y = (c2p - c1p) / sc, z = dhh / sh;
                        return (float)Math.Sqrt(x * x + y * y + z * z + rt * y * z);
                    }
                default:
                    return (float)Math.Sqrt(dl * dl + da * da + db * db);
            }
        }

        private static double degrees(double p_radians)
        {
            double value = p_radians * 180 / Math.PI;
            return value < 0 ? value + 360 : value;
        }

        private static double cos(double p_degrees)
        {
            return Math.Cos(p_degrees * Math.PI / 180);
        }

        /// <summary>The criteria names of this engine are shown as they are; an empty one as p_default.</summary>
        public static string standard_name_to_display_name(string p_name, string p_default)
        {
            return string.IsNullOrEmpty(p_name) ? p_default : p_name;
        }

        /// <summary>The formulas' names as the database stores them, shown by their usual names.</summary>
        public static string de_formula_db_string_to_sys_string(string p_db_string)
        {
            switch (p_db_string)
            {
                case "dE": return "DE76";
                case "de94": return "DE94";
                case "de2000": return "DE2000";
                case "decmc_1_1": return "DECMC(1:1)";
                case "decmc_2_1": return "DECMC(2:1)";
                default: return p_db_string;
            }
        }
    }
}
