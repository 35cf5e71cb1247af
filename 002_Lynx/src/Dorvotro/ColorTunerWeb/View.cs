/*
 * Declares three row classes that a database layer maps onto the tables TWorkflowNode,
 * TApplication and TApplParameter through the attributes imported from Dorvotro.DB_interface. Each
 * column is a private field with a public m_ property, and the property's attributes declare the
 * schema: keys, foreign keys, indexes, lengths, defaults and required flags. The classes hold no
 * logic and link only by integer IDs. A workflow node may point at up to three TApplication rows,
 * and each parameter row names its application as the first part of a composite key.
 */
namespace Dorvotro.ColorTunerWeb
{
  using System;
  using Dorvotro.DB_interface;

  /*----------------------------------------------------------------------------+
  |  Ctw_(C#ColorTunerWeb)_WorkflowNode
  +----------------------------------------------------------------------------*/
  [Table("TWorkflowNode")]
  public class Ctw_WorkflowNode
  {
    int _ID;
    /// <summary>
    /// Single-column primary key. Unlike m_ID in Ctw_ApplParameter, it carries no AutoIncrement
    /// flag.
    /// </summary>
    [Key]
    public int m_ID
    { get { return _ID; } set { _ID = value; } }

    string _InternalName;
    /// <summary>
    /// Second column of the index named InternalName, whose first column is m_WorkflowTypeID, and
    /// that first entry is marked unique. The pair (type, internal name) is therefore declared
    /// unique: two nodes may share the internal name "scan" only if their type IDs differ, such as
    /// 3 and 4.
    /// </summary>
    [Index("InternalName", 2)]
    [Required]
    [StringLength(255u)]
    public string m_InternalName
    { get { return _InternalName; } set { _InternalName = value; } }

    string _Name;
    /// <summary>
    /// Sits second in two composite indexes: Name, led by m_WorkflowTypeID, and QName, led by
    /// m_PrinterID. Both are marked unique on their first entry. It has no Required flag, unlike
    /// m_InternalName.
    /// </summary>
    [Index("Name", 2)]
    [StringLength(255u)]
    [Index("QName", 2)]
    public string m_Name
    { get { return _Name; } set { _Name = value; } }

    int _WorkflowTypeID;
    /// <summary>
    /// A non-nullable int, so every node names a workflow type. The constraint passes k_cascade in
    /// both Fk_constraint slots, whereas the application links below pair k_cascade with
    /// k_restrict.
    /// </summary>
    [ForeignKey("TWorkflowType1", Fk_constraint.k_cascade,
                                  Fk_constraint.k_cascade,
                                  table = "TWorkflowType", column = "ID")]
    [Index("InternalName", 1, is_unique = true)]
    [Index("Name", 1, is_unique = true)]
    public int m_WorkflowTypeID
    { get { return _WorkflowTypeID; } set { _WorkflowTypeID = value; } }

    int? _PrinterID;
    /// <summary>
    /// Optional printer link with no constraint name or Fk_constraint arguments. It leads the
    /// unique QName index, so the pair (printer, m_Name) is declared unique.
    /// </summary>
    [ForeignKey(table = "TPrinter", column = "ID")]
    [Index("QName", 1, is_unique = true)]
    public int? m_PrinterID
    { get { return _PrinterID; } set { _PrinterID = value; } }

    DateTime _ModifyTime;
    /// <summary>
    /// The default is the SQL expression CURRENT_TIMESTAMP given as a string, while m_CreateTime
    /// below is marked [Timestamp] instead.
    /// </summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime
    { get { return _ModifyTime; } set { _ModifyTime = value; } }

    int? _ModifyUserID;
    /// <summary>
    /// Nullable, so a row need not name the modifying user. The same column in Ctw_Application
    /// carries no ForeignKey.
    /// </summary>
    [ForeignKey(table = "TUser", column = "ID")]
    public int? m_ModifyUserID
    { get { return _ModifyUserID; } set { _ModifyUserID = value; } }

    DateTime _CreateTime;
    [Timestamp]
    public DateTime m_CreateTime
    { get { return _CreateTime; } set { _CreateTime = value; } }

    int? _CreateUserID;
    [ForeignKey(table = "TUser", column = "ID")]
    public int? m_CreateUserID
    { get { return _CreateUserID; } set { _CreateUserID = value; } }

    string _Description;
    /// <summary>
    /// Marked [Text] rather than a 255 length, and Required with no default, so a value has to be
    /// supplied on insert.
    /// </summary>
    [Required]
    [Text]
    public string m_Description
    { get { return _Description; } set { _Description = value; } }

    Db_workflow_node_options _Options;
    public Db_workflow_node_options m_Options
    { get { return _Options; } set { _Options = value; } }

    int _ReqFileDownloadPriv;
    /// <summary>
    /// The default "1" is schema metadata only. A Ctw_WorkflowNode built in C# still starts with 0
    /// here, because the attribute does not assign the field.
    /// </summary>
    [DefaultValue("1")]
    public int m_ReqFileDownloadPriv
    { get { return _ReqFileDownloadPriv; } set { _ReqFileDownloadPriv = value; } }

    string _HotfolderSpec;
    [StringLength(255u)]
    public string m_HotfolderSpec
    { get { return _HotfolderSpec; } set { _HotfolderSpec = value; } }

    string _InputFolder;
    [StringLength(255u)]
    public string m_InputFolder
    { get { return _InputFolder; } set { _InputFolder = value; } }

    string _TempFolder;
    [StringLength(255u)]
    public string m_TempFolder
    { get { return _TempFolder; } set { _TempFolder = value; } }

    uint _FileStabilitySeconds;
    /// <summary>
    /// As with m_ReqFileDownloadPriv, the "1" default does not touch the C# field, which starts at
    /// 0 in a new object.
    /// </summary>
    [DefaultValue("1")]
    public uint m_FileStabilitySeconds
    { get { return _FileStabilitySeconds; } set { _FileStabilitySeconds = value; } }

    string _FilenameIgnoreRegex;
    [StringLength(255u)]
    public string m_FilenameIgnoreRegex
    { get { return _FilenameIgnoreRegex; } set { _FilenameIgnoreRegex = value; } }

    string _FilenameIncludeRegex;
    /// <summary>
    /// If used as a regular expression, the default "." matches any name of at least one character.
    /// </summary>
    [DefaultValue(".")]
    [Required]
    [StringLength(255u)]
    public string m_FilenameIncludeRegex
    { get { return _FilenameIncludeRegex; } set { _FilenameIncludeRegex = value; } }

    string _FilenameExcludeRegex;
    /// <summary>
    /// If used as a regular expression, the default "^$" matches only an empty name, so by default
    /// nothing non-empty is excluded.
    /// </summary>
    [DefaultValue("^$")]
    [StringLength(255u)]
    [Required]
    public string m_FilenameExcludeRegex
    { get { return _FilenameExcludeRegex; } set { _FilenameExcludeRegex = value; } }

    uint _LinkValidateMilliSeconds;
    public uint m_LinkValidateMilliSeconds
    { get { return _LinkValidateMilliSeconds; } set { _LinkValidateMilliSeconds = value; } }

    string _JobTrackingDSN;
    [StringLength(255u)]
    public string m_JobTrackingDSN
    { get { return _JobTrackingDSN; } set { _JobTrackingDSN = value; } }

    Db_workflow_node_job_plan_condition _JobPlanCondition;
    /// <summary>
    /// The default is given as an enum member rather than a string, as are the other enum defaults
    /// in this document.
    /// </summary>
    [DefaultValue(Db_workflow_node_job_plan_condition.k_jobcond_none)]
    public Db_workflow_node_job_plan_condition m_JobPlanCondition
    { get { return _JobPlanCondition; } set { _JobPlanCondition = value; } }

    Db_workflow_node_job_version_option _JobVersionOption;
    [DefaultValue(Db_workflow_node_job_version_option.k_jobvers_use_recent)]
    public Db_workflow_node_job_version_option m_JobVersionOption
    { get { return _JobVersionOption; } set { _JobVersionOption = value; } }

    int? _ApplicationID;
    /// <summary>
    /// The only indexed application link. The three links to TApplication need distinct constraint
    /// names (TApplication2, 3 and 4) because they all target the same table and column.
    /// </summary>
    [ForeignKey("TApplication2", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
                                 table="TApplication", column="ID")]
    [Index]
    public int? m_ApplicationID
    { get { return _ApplicationID; } set { _ApplicationID = value; } }

    int? _TimeIssuedApplicationID;
    /// <summary>
    /// Same constraint settings as m_ApplicationID, but with no index.
    /// </summary>
    [ForeignKey("TApplication3", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
                                 table="TApplication", column="ID")]
    public int? m_TimeIssuedApplicationID
    { get { return _TimeIssuedApplicationID; } set { _TimeIssuedApplicationID = value; } }

    int? _UserIssuedApplicationID;
    [ForeignKey("TApplication4", Fk_constraint.k_cascade, Fk_constraint.k_restrict,
                                 table="TApplication", column="ID")]
    public int? m_UserIssuedApplicationID
    { get { return _UserIssuedApplicationID; } set { _UserIssuedApplicationID = value; } }

    uint? _TimerIntervalSeconds;
    public uint? m_TimerIntervalSeconds
    { get { return _TimerIntervalSeconds; } set { _TimerIntervalSeconds = value; } }

    string _UserTriggerMenuText;
    [StringLength(255u)]
    [Required]
    public string m_UserTriggerMenuText
    { get { return _UserTriggerMenuText; } set { _UserTriggerMenuText = value; } }

    string _TaskRequireHost;
    [StringLength(255u)]
    public string m_TaskRequireHost
    { get { return _TaskRequireHost; } set { _TaskRequireHost = value; } }

    uint? _MaxTasksTotalCount;
    /// <summary>
    /// Nullable, with a declared default of "2". Ctw_Application has a column of the same name but
    /// no default.
    /// </summary>
    [DefaultValue("2")]
    public uint? m_MaxTasksTotalCount
    { get { return _MaxTasksTotalCount; } set { _MaxTasksTotalCount = value; } }

    /// <summary>
    /// Stored as a byte with no declared default, so a new object holds 0.
    /// </summary>
    byte _QueueIsHeld;
    public byte m_QueueIsHeld
    { get { return _QueueIsHeld; } set { _QueueIsHeld = value; } }

    int? _HoldQueueAfterTasks;
    public int? m_HoldQueueAfterTasks
    { get { return _HoldQueueAfterTasks; } set { _HoldQueueAfterTasks = value; } }

    DateTime? _TimerTimestamp;
    public DateTime? m_TimerTimestamp
    { get { return _TimerTimestamp; } set { _TimerTimestamp = value; } }

    string _ExecutionLockCode;
    [StringLength(255u)]
    public string m_ExecutionLockCode
    { get { return _ExecutionLockCode; } set { _ExecutionLockCode = value; } }
  }

  /*----------------------------------------------------------------------------+
  |  Ctw_(C#ColorTunerWeb)_Application
  +----------------------------------------------------------------------------*/
  [Table("TApplication")]
  public class Ctw_Application
  {
    /// <summary>
    /// Primary key that Ctw_ApplParameter and Ctw_WorkflowNode refer to through their foreign keys.
    /// </summary>
    int _ID;
    [Key]
    public int m_ID
    { get { return _ID; } set { _ID = value; } }

    DateTime _ModifyTime;
    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime
    { get { return _ModifyTime; } set { _ModifyTime = value; } }

    int? _ModifyUserID;
    /// <summary>
    /// Unlike the node's matching column, it declares no foreign key to TUser. The same holds for
    /// m_CreateUserID below.
    /// </summary>
    public int? m_ModifyUserID
    { get { return _ModifyUserID; } set { _ModifyUserID = value; } }

    DateTime _CreateTime;
    [Timestamp]
    public DateTime m_CreateTime
    { get { return _CreateTime; } set { _CreateTime = value; } }

    int? _CreateUserID;
    public int? m_CreateUserID
    { get { return _CreateUserID; } set { _CreateUserID = value; } }

    string _Description;
    [Required]
    [Text]
    public string m_Description
    { get { return _Description; } set { _Description = value; } }

    string _BusyMessage;
    [StringLength(255u)]
    [Required]
    public string m_BusyMessage
    { get { return _BusyMessage; } set { _BusyMessage = value; } }

    Db_appl_action_type _ActionType;
    [DefaultValue(Db_appl_action_type.k_action_none)]
    public Db_appl_action_type m_ActionType
    { get { return _ActionType; } set { _ActionType = value; } }

    Db_appl_options _Options;
    public Db_appl_options m_Options
    { get { return _Options; } set { _Options = value; } }

    Db_appl_load_balance_type _LoadBalanceType;
    public Db_appl_load_balance_type m_LoadBalanceType
    { get { return _LoadBalanceType; } set { _LoadBalanceType = value; } }

    /// <summary>
    /// Held as a 64-bit unsigned value, wider than any other numeric column in this document.
    /// </summary>
    ulong _LoadBalanceLimit;
    public ulong m_LoadBalanceLimit
    { get { return _LoadBalanceLimit; } set { _LoadBalanceLimit = value; } }

    Db_appl_load_limit_option _LoadLimitOption;
    public Db_appl_load_limit_option m_LoadLimitOption
    { get { return _LoadLimitOption; } set { _LoadLimitOption = value; } }

    Db_appl_priority _Priority;
    [DefaultValue(Db_appl_priority.k_normal)]
    public Db_appl_priority m_Priority
    { get { return _Priority; } set { _Priority = value; } }

    string _ProgFilename;
    [StringLength(255u)]
    [Required]
    public string m_ProgFilename
    { get { return _ProgFilename; } set { _ProgFilename = value; } }

    string _SuccessCodes;
    /// <summary>
    /// The default is the literal text "code==0", kept as a 255-character string. No parsing of it
    /// appears in these classes.
    /// </summary>
    [DefaultValue("code==0")]
    [Required]
    [StringLength(255u)]
    public string m_SuccessCodes
    { get { return _SuccessCodes; } set { _SuccessCodes = value; } }

    string _FailureCodes;
    [Required]
    [StringLength(255u)]
    public string m_FailureCodes
    { get { return _FailureCodes; } set { _FailureCodes = value; } }

    string _WarningCodes;
    /// <summary>
    /// The default "0" is text, like the other code columns.
    /// </summary>
    [StringLength(255u)]
    [Required]
    [DefaultValue("0")]
    public string m_WarningCodes
    { get { return _WarningCodes; } set { _WarningCodes = value; } }

    string _FilenameExcludeCharSet;
    /// <summary>
    /// Required with no default, so every insert has to supply a value.
    /// </summary>
    [StringLength(255u)]
    [Required]
    public string m_FilenameExcludeCharSet
    { get { return _FilenameExcludeCharSet; } set { _FilenameExcludeCharSet = value; } }

    uint? _MaxTasksTotalCount;
    public uint? m_MaxTasksTotalCount
    { get { return _MaxTasksTotalCount; } set { _MaxTasksTotalCount = value; } }
  }

  /*----------------------------------------------------------------------------+
  |  Ctw_(C#ColorTunerWeb)_ApplParameter
  +----------------------------------------------------------------------------*/
  [Table("TApplParameter")]
  public class Ctw_ApplParameter
  {
    int _ApplicationID;
    /// <summary>
    /// First part of the composite primary key, with cascade in both constraint slots. [NoDefault]
    /// keeps the column without a default, so each parameter row has to name its application.
    /// </summary>
    [Key(Order=1)]
    [ForeignKey("TApplication1", Fk_constraint.k_cascade, Fk_constraint.k_cascade,
                                 table="TApplication", column="ID")]
    [NoDefault]
    public int m_ApplicationID
    { get { return _ApplicationID; } set { _ApplicationID = value; } }

    int _ID;
    /// <summary>
    /// Second key part, and the only one marked AutoIncrement. For example, rows (5,1) and (5,2)
    /// belong to application 5. A separate [Index] lets lookups by ID alone avoid starting from
    /// m_ApplicationID.
    /// </summary>
    [Key(Order=2, AutoIncrement=true)]
    [Index]
    public int m_ID
    { get { return _ID; } set { _ID = value; } }

    DateTime _ModifyTime;
    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime
    { get { return _ModifyTime; } set { _ModifyTime = value; } }

    int? _ModifyUserID;
    public int? m_ModifyUserID
    { get { return _ModifyUserID; } set { _ModifyUserID = value; } }

    Db_appl_param_type _Type;
    [DefaultValue(Db_appl_param_type.k_par_hot_none)]
    public Db_appl_param_type m_Type
    { get { return _Type; } set { _Type = value; } }

    Db_appl_param_option _Options;
    public Db_appl_param_option m_Options
    { get { return _Options; } set { _Options = value; } }

    string _Value;
    /// <summary>
    /// Limited to 255 characters, while m_ImportedValue below is an unbounded [Text] column. Both
    /// are Required.
    /// </summary>
    [Required]
    [StringLength(255u)]
    public string m_Value
    { get { return _Value; } set { _Value = value; } }

    string _ImportedValue;
    [Required]
    [Text]
    public string m_ImportedValue
    { get { return _ImportedValue; } set { _ImportedValue = value; } }
  }
}
