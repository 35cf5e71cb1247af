/*
 * Lists print targets as parallel arrays plus an error message; nothing here keeps their lengths
 * equal.
 */
namespace ColorMatchWebService
{
    public class Print_target_list
    {
        public string m_error_msg;
        public string[] m_print_target_name;
        public int[] m_target_ids;
        public string[] m_target_proof_suppl;
        public string[] m_target_object_owner;
        public string[] m_meas_condition;
    }
}
