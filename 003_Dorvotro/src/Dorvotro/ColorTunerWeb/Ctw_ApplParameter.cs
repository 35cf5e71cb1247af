/*
 * Maps one TApplParameter row to a plain object: each column is a get/set property over a private
 * field. Column rules sit in Dorvotro.DB_interface attributes on the properties: a two-part key, a
 * foreign key to TApplication's ID, defaults, Text or 255-character marks, and Required flags. No
 * code here reads or checks those rules.
 */
using System;
using System.ComponentModel;

namespace Dorvotro.ColorTunerWeb
{
    [Dorvotro.DB_interface.Table("TApplParameter")]

    public class Ctw_ApplParameter
    {
        private int m_ApplicationID_Value;
        /// <summary>
        /// These attributes attach to the m_ApplicationID property, not to the private field above
        /// it. Key Order 1 puts this column ahead of m_ID, which is Order 2, and the TApplication1
        /// foreign key passes k_cascade for both constraint arguments.
        /// </summary>
        [Dorvotro.DB_interface.ForeignKey("TApplication1", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_cascade, table = "TApplication", column = "ID")]
        [Dorvotro.DB_interface.Key(Order = 1)]
        [Dorvotro.DB_interface.NoDefault]

        public int m_ApplicationID
        {
            get { return this.m_ApplicationID_Value; }
            set { this.m_ApplicationID_Value = value; }
        }

        private int m_ID_Value;
        [Dorvotro.DB_interface.Key(Order = 2, AutoIncrement = true)]
        [Dorvotro.DB_interface.Index]

        public int m_ID
        {
            get { return this.m_ID_Value; }
            set { this.m_ID_Value = value; }
        }

        private DateTime m_ModifyTime_Value;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]

        public DateTime m_ModifyTime
        {
            get { return this.m_ModifyTime_Value; }
            set { this.m_ModifyTime_Value = value; }
        }

        private Nullable<int> m_ModifyUserID_Value;

        public Nullable<int> m_ModifyUserID
        {
            get { return this.m_ModifyUserID_Value; }
            set { this.m_ModifyUserID_Value = value; }
        }

        private Db_appl_param_type m_Type_Value;
        [Dorvotro.DB_interface.DefaultValue(Db_appl_param_type.k_par_hot_none)]

        public Db_appl_param_type m_Type
        {
            get { return this.m_Type_Value; }
            set { this.m_Type_Value = value; }
        }

        private Db_appl_param_option m_Options_Value;

        public Db_appl_param_option m_Options
        {
            get { return this.m_Options_Value; }
            set { this.m_Options_Value = value; }
        }

        private string m_Value_Value;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_Value
        {
            get { return this.m_Value_Value; }
            set { this.m_Value_Value = value; }
        }

        private string m_ImportedValue_Value;
        [Dorvotro.DB_interface.Text]
        [Dorvotro.DB_interface.Required]

        public string m_ImportedValue
        {
            get { return this.m_ImportedValue_Value; }
            set { this.m_ImportedValue_Value = value; }
        }

        /// <summary>
        /// Sets nothing, so IDs start at 0, m_ModifyTime at DateTime.MinValue and m_Type at the
        /// enum's zero value. Both Required strings start null until a caller assigns them.
        /// </summary>
        public Ctw_ApplParameter(
            )
        {
        }
    }
}
