/*
 * Holds one TApplication row as a plain object: each column is a get/set property over a private
 * field. Dorvotro.DB_interface attributes on the properties declare the key, defaults, Timestamp
 * and Text marks, and 255-character limits. Parameter rows point at its m_ID through the
 * TApplication1 foreign key, and workflow nodes through TApplication2 to TApplication4. No method
 * here reads or checks any value; the class only carries them.
 */
using System;
using System.ComponentModel;

namespace Dorvotro.ColorTunerWeb
{
    [Dorvotro.DB_interface.Table("TApplication")]

    public class Ctw_Application
    {
        private int m_ID_Value;
        /// <summary>
        /// Unlike Ctw_ApplParameter, the key is a single column with no AutoIncrement argument, so
        /// these attributes do not mark the ID as generated.
        /// </summary>
        [Dorvotro.DB_interface.Key]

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

        /// <summary>
        /// Both user IDs are nullable, and unlike the ones on Ctw_WorkflowNode they carry no
        /// ForeignKey to TUser.
        /// </summary>
        private Nullable<int> m_ModifyUserID_Value;

        public Nullable<int> m_ModifyUserID
        {
            get { return this.m_ModifyUserID_Value; }
            set { this.m_ModifyUserID_Value = value; }
        }

        private DateTime m_CreateTime_Value;
        /// <summary>
        /// Create time is marked Timestamp, while modify time carries a CURRENT_TIMESTAMP default.
        /// This class fills in neither, so both stay at DateTime.MinValue until set.
        /// </summary>
        [Dorvotro.DB_interface.Timestamp]

        public DateTime m_CreateTime
        {
            get { return this.m_CreateTime_Value; }
            set { this.m_CreateTime_Value = value; }
        }

        private Nullable<int> m_CreateUserID_Value;

        public Nullable<int> m_CreateUserID
        {
            get { return this.m_CreateUserID_Value; }
            set { this.m_CreateUserID_Value = value; }
        }

        private string m_Description_Value;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.Text]

        public string m_Description
        {
            get { return this.m_Description_Value; }
            set { this.m_Description_Value = value; }
        }

        private string m_BusyMessage_Value;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_BusyMessage
        {
            get { return this.m_BusyMessage_Value; }
            set { this.m_BusyMessage_Value = value; }
        }

        private Db_appl_action_type m_ActionType_Value;
        [Dorvotro.DB_interface.DefaultValue(Db_appl_action_type.k_action_none)]

        public Db_appl_action_type m_ActionType
        {
            get { return this.m_ActionType_Value; }
            set { this.m_ActionType_Value = value; }
        }

        private Db_appl_options m_Options_Value;

        public Db_appl_options m_Options
        {
            get { return this.m_Options_Value; }
            set { this.m_Options_Value = value; }
        }

        private Db_appl_load_balance_type m_LoadBalanceType_Value;

        public Db_appl_load_balance_type m_LoadBalanceType
        {
            get { return this.m_LoadBalanceType_Value; }
            set { this.m_LoadBalanceType_Value = value; }
        }

        /// <summary>
        /// Unsigned 64-bit, so the limit ranges from 0 to 18446744073709551615 and can never be
        /// negative.
        /// </summary>
        private UInt64 m_LoadBalanceLimit_Value;

        public UInt64 m_LoadBalanceLimit
        {
            get { return this.m_LoadBalanceLimit_Value; }
            set { this.m_LoadBalanceLimit_Value = value; }
        }

        private Db_appl_load_limit_option m_LoadLimitOption_Value;

        public Db_appl_load_limit_option m_LoadLimitOption
        {
            get { return this.m_LoadLimitOption_Value; }
            set { this.m_LoadLimitOption_Value = value; }
        }

        private Db_appl_priority m_Priority_Value;
        [Dorvotro.DB_interface.DefaultValue(Db_appl_priority.k_normal)]

        public Db_appl_priority m_Priority
        {
            get { return this.m_Priority_Value; }
            set { this.m_Priority_Value = value; }
        }

        private string m_ProgFilename_Value;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_ProgFilename
        {
            get { return this.m_ProgFilename_Value; }
            set { this.m_ProgFilename_Value = value; }
        }

        private string m_SuccessCodes_Value;
        /// <summary>
        /// The success and warning rules are strings with defaults "code==0" and "0".
        /// m_FailureCodes below is also Required but names no default, so it stays null on a new
        /// object until a caller sets it.
        /// </summary>
        [Dorvotro.DB_interface.DefaultValue("code==0")]
        [Dorvotro.DB_interface.StringLength(255)]
        [Dorvotro.DB_interface.Required]

        public string m_SuccessCodes
        {
            get { return this.m_SuccessCodes_Value; }
            set { this.m_SuccessCodes_Value = value; }
        }

        private string m_FailureCodes_Value;
        [Dorvotro.DB_interface.StringLength(255)]
        [Dorvotro.DB_interface.Required]

        public string m_FailureCodes
        {
            get { return this.m_FailureCodes_Value; }
            set { this.m_FailureCodes_Value = value; }
        }

        private string m_WarningCodes_Value;
        [Dorvotro.DB_interface.DefaultValue("0")]
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_WarningCodes
        {
            get { return this.m_WarningCodes_Value; }
            set { this.m_WarningCodes_Value = value; }
        }

        private string m_FilenameExcludeCharSet_Value;
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_FilenameExcludeCharSet
        {
            get { return this.m_FilenameExcludeCharSet_Value; }
            set { this.m_FilenameExcludeCharSet_Value = value; }
        }

        /// <summary>
        /// Nullable with no default, unlike the workflow node's property of the same name, whose
        /// attribute names "2". Null here is a separate state from 0.
        /// </summary>
        private Nullable<UInt32> m_MaxTasksTotalCount_Value;

        public Nullable<UInt32> m_MaxTasksTotalCount
        {
            get { return this.m_MaxTasksTotalCount_Value; }
            set { this.m_MaxTasksTotalCount_Value = value; }
        }

        /// <summary>
        /// Assigns nothing, so the enum fields start at their zero values rather than the
        /// k_action_none or k_normal named by the DefaultValue attributes, unless those members are
        /// zero.
        /// </summary>
        public Ctw_Application(
            )
        {
        }
    }
}
