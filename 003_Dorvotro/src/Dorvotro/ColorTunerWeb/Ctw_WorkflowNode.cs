/*
 * Represents one TWorkflowNode row as a plain object whose columns are get/set properties over
 * private fields, with table rules in Dorvotro.DB_interface attributes. Those attributes declare
 * three named composite unique indexes. They also declare foreign keys to TWorkflowType, TPrinter
 * and TUser, plus three to TApplication. Further attributes give defaults for filename filters,
 * timing and task limits. The class has no behavior of its own.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace Dorvotro.ColorTunerWeb
{
    [Dorvotro.DB_interface.Table("TWorkflowNode")]

    public class Ctw_WorkflowNode
    {
        private int m_ID_Value;
        [Dorvotro.DB_interface.Key]

        public int m_ID
        {
            get { return this.m_ID_Value; }
            set { this.m_ID_Value = value; }
        }

        private string m_InternalName_Value;
        /// <summary>
        /// m_InternalName is position 2 of the InternalName index, and m_WorkflowTypeID is position
        /// 1 and carries is_unique, so the pair is declared unique. For example, two nodes of
        /// workflow type 5 cannot both have the internal name "scan", but a type 5 node and a type
        /// 6 node may.
        /// </summary>
        [Dorvotro.DB_interface.StringLength(255)]
        [Dorvotro.DB_interface.Index("InternalName", 2)]
        [Dorvotro.DB_interface.Required]

        public string m_InternalName
        {
            get { return this.m_InternalName_Value; }
            set { this.m_InternalName_Value = value; }
        }

        private string m_Name_Value;
        /// <summary>
        /// m_Name is second in two indexes: Name, led by m_WorkflowTypeID, and QName, led by
        /// m_PrinterID. Both leading columns carry is_unique, so a name is declared unique per
        /// workflow type and again per printer.
        /// </summary>
        [Dorvotro.DB_interface.Index("QName", 2)]
        [Dorvotro.DB_interface.StringLength(255)]
        [Dorvotro.DB_interface.Index("Name", 2)]

        public string m_Name
        {
            get { return this.m_Name_Value; }
            set { this.m_Name_Value = value; }
        }

        private int m_WorkflowTypeID_Value;
        /// <summary>
        /// Leads both the Name and InternalName indexes with is_unique set. Its TWorkflowType1
        /// foreign key passes k_cascade for both constraint arguments.
        /// </summary>
        [Dorvotro.DB_interface.ForeignKey("TWorkflowType1", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_cascade, table = "TWorkflowType", column = "ID")]
        [Dorvotro.DB_interface.Index("Name", 1, is_unique = true)]
        [Dorvotro.DB_interface.Index("InternalName", 1, is_unique = true)]

        public int m_WorkflowTypeID
        {
            get { return this.m_WorkflowTypeID_Value; }
            set { this.m_WorkflowTypeID_Value = value; }
        }

        private Nullable<int> m_PrinterID_Value;
        /// <summary>
        /// Nullable, and leads the QName unique index. Its ForeignKey gives only table and column,
        /// with no name or constraint arguments, as do the two TUser keys below.
        /// </summary>
        [Dorvotro.DB_interface.Index("QName", 1, is_unique = true)]
        [Dorvotro.DB_interface.ForeignKey(table = "TPrinter", column = "ID")]

        public Nullable<int> m_PrinterID
        {
            get { return this.m_PrinterID_Value; }
            set { this.m_PrinterID_Value = value; }
        }

        private DateTime m_ModifyTime_Value;
        [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]

        public DateTime m_ModifyTime
        {
            get { return this.m_ModifyTime_Value; }
            set { this.m_ModifyTime_Value = value; }
        }

        private Nullable<int> m_ModifyUserID_Value;
        [Dorvotro.DB_interface.ForeignKey(table = "TUser", column = "ID")]

        public Nullable<int> m_ModifyUserID
        {
            get { return this.m_ModifyUserID_Value; }
            set { this.m_ModifyUserID_Value = value; }
        }

        private DateTime m_CreateTime_Value;
        [Dorvotro.DB_interface.Timestamp]

        public DateTime m_CreateTime
        {
            get { return this.m_CreateTime_Value; }
            set { this.m_CreateTime_Value = value; }
        }

        private Nullable<int> m_CreateUserID_Value;
        [Dorvotro.DB_interface.ForeignKey(table = "TUser", column = "ID")]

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

        private Db_workflow_node_options m_Options_Value;

        public Db_workflow_node_options m_Options
        {
            get { return this.m_Options_Value; }
            set { this.m_Options_Value = value; }
        }

        private int m_ReqFileDownloadPriv_Value;
        /// <summary>
        /// The default is the string "1" although the property is an int; m_FileStabilitySeconds
        /// below does the same with a UInt32.
        /// </summary>
        [Dorvotro.DB_interface.DefaultValue("1")]

        public int m_ReqFileDownloadPriv
        {
            get { return this.m_ReqFileDownloadPriv_Value; }
            set { this.m_ReqFileDownloadPriv_Value = value; }
        }

        private string m_HotfolderSpec_Value;
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_HotfolderSpec
        {
            get { return this.m_HotfolderSpec_Value; }
            set { this.m_HotfolderSpec_Value = value; }
        }

        private string m_InputFolder_Value;
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_InputFolder
        {
            get { return this.m_InputFolder_Value; }
            set { this.m_InputFolder_Value = value; }
        }

        private string m_TempFolder_Value;
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_TempFolder
        {
            get { return this.m_TempFolder_Value; }
            set { this.m_TempFolder_Value = value; }
        }

        private UInt32 m_FileStabilitySeconds_Value;
        [Dorvotro.DB_interface.DefaultValue("1")]

        public UInt32 m_FileStabilitySeconds
        {
            get { return this.m_FileStabilitySeconds_Value; }
            set { this.m_FileStabilitySeconds_Value = value; }
        }

        private string m_FilenameIgnoreRegex_Value;
        /// <summary>
        /// Unlike the include and exclude filters, this one is neither Required nor defaulted, so
        /// null is allowed.
        /// </summary>
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_FilenameIgnoreRegex
        {
            get { return this.m_FilenameIgnoreRegex_Value; }
            set { this.m_FilenameIgnoreRegex_Value = value; }
        }

        private string m_FilenameIncludeRegex_Value;
        /// <summary>
        /// Read as regular expressions, "." matches any name with at least one character, and the
        /// exclude default "^$" matches only the empty string. By default, then, every non-empty
        /// name matches the include pattern and none matches the exclude pattern.
        /// </summary>
        [Dorvotro.DB_interface.DefaultValue(".")]
        [Dorvotro.DB_interface.StringLength(255)]
        [Dorvotro.DB_interface.Required]

        public string m_FilenameIncludeRegex
        {
            get { return this.m_FilenameIncludeRegex_Value; }
            set { this.m_FilenameIncludeRegex_Value = value; }
        }

        private string m_FilenameExcludeRegex_Value;
        [Dorvotro.DB_interface.DefaultValue("^$")]
        [Dorvotro.DB_interface.StringLength(255)]
        [Dorvotro.DB_interface.Required]

        public string m_FilenameExcludeRegex
        {
            get { return this.m_FilenameExcludeRegex_Value; }
            set { this.m_FilenameExcludeRegex_Value = value; }
        }

        /// <summary>
        /// Declares no DefaultValue, unlike m_FileStabilitySeconds, so it starts at 0 on a new
        /// object.
        /// </summary>
        private UInt32 m_LinkValidateMilliSeconds_Value;

        public UInt32 m_LinkValidateMilliSeconds
        {
            get { return this.m_LinkValidateMilliSeconds_Value; }
            set { this.m_LinkValidateMilliSeconds_Value = value; }
        }

        private string m_JobTrackingDSN_Value;
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_JobTrackingDSN
        {
            get { return this.m_JobTrackingDSN_Value; }
            set { this.m_JobTrackingDSN_Value = value; }
        }

        /// <summary>
        /// Both job options name enum members as defaults, k_jobcond_none and k_jobvers_use_recent,
        /// but the constructor assigns neither.
        /// </summary>
        private Db_workflow_node_job_plan_condition m_JobPlanCondition_Value;
        [Dorvotro.DB_interface.DefaultValue(Db_workflow_node_job_plan_condition.k_jobcond_none)]

        public Db_workflow_node_job_plan_condition m_JobPlanCondition
        {
            get { return this.m_JobPlanCondition_Value; }
            set { this.m_JobPlanCondition_Value = value; }
        }

        private Db_workflow_node_job_version_option m_JobVersionOption_Value;
        [Dorvotro.DB_interface.DefaultValue(Db_workflow_node_job_version_option.k_jobvers_use_recent)]

        public Db_workflow_node_job_version_option m_JobVersionOption
        {
            get { return this.m_JobVersionOption_Value; }
            set { this.m_JobVersionOption_Value = value; }
        }

        private Nullable<int> m_ApplicationID_Value;
        /// <summary>
        /// The three application links share one shape, and only this first one is also indexed.
        /// Each TApplication2 to TApplication4 foreign key passes k_cascade then k_restrict, unlike
        /// TApplication1 on the parameter table, which passes k_cascade twice.
        /// </summary>
        [Dorvotro.DB_interface.Index]
        [Dorvotro.DB_interface.ForeignKey("TApplication2", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_restrict, table = "TApplication", column = "ID")]

        public Nullable<int> m_ApplicationID
        {
            get { return this.m_ApplicationID_Value; }
            set { this.m_ApplicationID_Value = value; }
        }

        private Nullable<int> m_TimeIssuedApplicationID_Value;
        [Dorvotro.DB_interface.ForeignKey("TApplication3", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_restrict, table = "TApplication", column = "ID")]

        public Nullable<int> m_TimeIssuedApplicationID
        {
            get { return this.m_TimeIssuedApplicationID_Value; }
            set { this.m_TimeIssuedApplicationID_Value = value; }
        }

        private Nullable<int> m_UserIssuedApplicationID_Value;
        [Dorvotro.DB_interface.ForeignKey("TApplication4", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_restrict, table = "TApplication", column = "ID")]

        public Nullable<int> m_UserIssuedApplicationID
        {
            get { return this.m_UserIssuedApplicationID_Value; }
            set { this.m_UserIssuedApplicationID_Value = value; }
        }

        /// <summary>
        /// Nullable, so null is distinct from 0 seconds; m_TimerTimestamp below is also nullable
        /// and has no default.
        /// </summary>
        private Nullable<UInt32> m_TimerIntervalSeconds_Value;

        public Nullable<UInt32> m_TimerIntervalSeconds
        {
            get { return this.m_TimerIntervalSeconds_Value; }
            set { this.m_TimerIntervalSeconds_Value = value; }
        }

        private string m_UserTriggerMenuText_Value;
        /// <summary>
        /// Required, even though the user-issued application link above may be null.
        /// </summary>
        [Dorvotro.DB_interface.Required]
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_UserTriggerMenuText
        {
            get { return this.m_UserTriggerMenuText_Value; }
            set { this.m_UserTriggerMenuText_Value = value; }
        }

        private string m_TaskRequireHost_Value;
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_TaskRequireHost
        {
            get { return this.m_TaskRequireHost_Value; }
            set { this.m_TaskRequireHost_Value = value; }
        }

        private Nullable<UInt32> m_MaxTasksTotalCount_Value;
        /// <summary>
        /// The attribute names "2", but a new object holds null here, since the constructor does
        /// not set it.
        /// </summary>
        [Dorvotro.DB_interface.DefaultValue("2")]

        public Nullable<UInt32> m_MaxTasksTotalCount
        {
            get { return this.m_MaxTasksTotalCount_Value; }
            set { this.m_MaxTasksTotalCount_Value = value; }
        }

        /// <summary>
        /// A byte rather than a bool, so it can hold 0 to 255. No default is declared, so a new
        /// object starts at 0.
        /// </summary>
        private byte m_QueueIsHeld_Value;

        public byte m_QueueIsHeld
        {
            get { return this.m_QueueIsHeld_Value; }
            set { this.m_QueueIsHeld_Value = value; }
        }

        /// <summary>
        /// Signed and nullable, unlike the unsigned counts above, so negative values can be stored
        /// here.
        /// </summary>
        private Nullable<int> m_HoldQueueAfterTasks_Value;

        public Nullable<int> m_HoldQueueAfterTasks
        {
            get { return this.m_HoldQueueAfterTasks_Value; }
            set { this.m_HoldQueueAfterTasks_Value = value; }
        }

        private Nullable<DateTime> m_TimerTimestamp_Value;

        public Nullable<DateTime> m_TimerTimestamp
        {
            get { return this.m_TimerTimestamp_Value; }
            set { this.m_TimerTimestamp_Value = value; }
        }

        private string m_ExecutionLockCode_Value;
        /// <summary>
        /// Limited to 255 characters like the other short strings, and neither Required nor
        /// defaulted, so it may be null.
        /// </summary>
        [Dorvotro.DB_interface.StringLength(255)]

        public string m_ExecutionLockCode
        {
            get { return this.m_ExecutionLockCode_Value; }
            set { this.m_ExecutionLockCode_Value = value; }
        }

        /// <summary>
        /// Leaves all fields at their language defaults, so Required strings such as
        /// m_InternalName, m_Description and m_UserTriggerMenuText are null until a caller sets
        /// them.
        /// </summary>
        public Ctw_WorkflowNode(
            )
        {
        }
    }
}
