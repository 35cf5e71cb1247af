namespace MelnoRel.net
{
    /// <summary>
    /// One entry of the job-ticket catalogue in Jobticket_params: the setting's name, its default
    /// (null means none), the name of its value type, its multilingual description and the three
    /// numbers the catalogue passes with it (the last one is the sort order of system settings).
    /// </summary>
    public class Jobticket_param
    {
        public string m_name;
        public string m_default_value;
        public string m_type;
        public string m_description;
        public int m_kind;
        public int m_level;
        public float m_order;

        public Jobticket_param(string p_name, string p_default_value, string p_type, string p_description, int p_kind, int p_level, float p_order)
        {
            m_name = p_name;
            m_default_value = p_default_value;
            m_type = p_type;
            m_description = p_description;
            m_kind = p_kind;
            m_level = p_level;
            m_order = p_order;
        }
    }
}
