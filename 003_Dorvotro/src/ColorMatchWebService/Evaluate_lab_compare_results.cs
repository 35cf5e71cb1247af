/*
 * Groups a Lab comparison result into a criteria summary, a list of patches and a block for dot
 * gain and density. The only logic is the constructor of the results class, which creates the
 * three nested objects, sets their error strings to empty and sets both counts to zero. Every
 * array stays null until a caller fills it.
 */
namespace ColorMatchWebService
{
    public class Evaluate_lab_compare_summary
    {
        /// <summary>
        /// Set to zero by the results constructor; nothing here checks it against the lengths of
        /// the arrays below.
        /// </summary>
        public int m_num_criterias;
        public string[] m_criteria_names;
        public float[] m_tol_strict_values;
        public float[] m_tol_stand_values;
        public float[] m_result_values;
        public string[] m_field_names;
        public string[] m_color_names;
        public string[] m_result_status;
        public int[] m_result_is_valid;
        public string m_error_string;
    }

    public class Evaluate_lab_compare_patchlist
    {
        /// <summary>
        /// Starts at zero through the results constructor; no code here ties it to the sizes of the
        /// patch arrays.
        /// </summary>
        public int m_num_patches;
        public string[] m_field_names;
        public string[] m_cyan_values;
        public string[] m_magenta_values;
        public string[] m_yellow_values;
        public string[] m_key_values;
        public string[] m_orange_values;
        public string[] m_green_values;
        public string[] m_violet_values;
        public string[] m_ch8_values;
        public string[] m_target_values_L;
        public string[] m_target_values_a;
        public string[] m_target_values_b;
        public string[] m_target_values_display;
        public string[] m_actual_values_L;
        public string[] m_actual_values_a;
        public string[] m_actual_values_b;
        public string[] m_result_values_dL;
        public string[] m_result_values_da;
        public string[] m_result_values_db;
        public string[] m_result_values_dH;
        public string[] m_result_values_dCh;
        public string[] m_tolerance_values_strict;
        public string[] m_tolerance_values_stand;
        public bool[] m_is_spot;
        public string[] m_result_values_de;
        public string[] m_result_status_patch;
        public int[] m_failed_code;
        public string m_error_string;
    }

    public class Evaluate_lab_compare_results
    {
        public Evaluate_lab_compare_summary m_summary;
        public Evaluate_lab_compare_patchlist m_patchlist;
        /// <summary>
        /// The constructor does not set these strings, so they stay null, and
        /// m_additional_tolerances stays zero, until filled.
        /// </summary>
        public string m_g7_curves;
        public string m_cert_result;
        public string m_score_value;
        public string m_de_formula;
        public string m_standard_type;
        public int m_additional_tolerances;
        public Evaluate_dotgain_all_and_dens m_dotgain_all_and_dens;
        /// <summary>
        /// Creates the nested objects up front, so a caller can reach m_summary, m_patchlist and
        /// m_dotgain_all_and_dens without a null check.
        /// </summary>
        public Evaluate_lab_compare_results()
        {
            m_summary = new Evaluate_lab_compare_summary();
            // Starts empty rather than null, so an unset error string can be read as text straight
            // away.
            m_summary.m_error_string = "";
            m_summary.m_num_criterias = 0;

            m_patchlist = new Evaluate_lab_compare_patchlist();
            m_patchlist.m_error_string = "";
            m_patchlist.m_num_patches = 0;

            // The dot-gain arrays are left null here; only the error message is set to empty.
            m_dotgain_all_and_dens = new Evaluate_dotgain_all_and_dens();
            m_dotgain_all_and_dens.m_ErrorMsg = "";
        }
    }
}
