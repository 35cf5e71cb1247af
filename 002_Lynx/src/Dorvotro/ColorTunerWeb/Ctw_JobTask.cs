using System;
using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb
{
   /// <summary>
   /// structure to describe an individual rip job
   /// </summary>
   [Table ("TJobTask")]
   public class Ctw_JobTask
   {
      //
      //  Members
      //

      private Int32 _jobID;
      private Int32 _workflowNodeID;
      /// <summary>
      /// Part of the unique "JobID" index with job, node and history, so one job may hold several
      /// tasks at a node only under different idents or cycles.
      /// </summary>
      private String _taskIdent;
      /// <summary>
      /// Fourth column of the unique "JobID" index; a new processing cycle of the same task needs a
      /// different value here to avoid a duplicate.
      /// </summary>
      private UInt32 _history;
      /// <summary>
      /// New rows default to the idle priority class.
      /// </summary>
      private Db_job_prio_class _prioClass;
      /// <summary>
      /// The only column marked Key without an order; it is unsigned, so the range runs from 0 to
      /// 4294967295 and never goes negative.
      /// </summary>
      private UInt32 _priority;
      private DateTime _modifyTime;
      /// <summary>
      /// This and the status change time carry a Timestamp attribute placed above their doc
      /// comments; it still applies to the property.
      /// </summary>
      private DateTime _createTime;
      private Int32? _createUserID;
      /// <summary>
      /// New tasks default to the waiting status; the status is indexed for lookups by state.
      /// </summary>
      private Db_job_task_status _status;
      private DateTime _statusModifyTime;
      private Int32? _statusModifyUserID;
      private Db_job_task_flags _flags;
      /// <summary>
      /// New tasks default to being issued by file.
      /// </summary>
      private Db_job_task_issued_by _issuedBy;
      private DateTime? _prioBoostAt;
      /// <summary>
      /// Null means no wait; otherwise the file should not be read before this time because its
      /// size may still be changing.
      /// </summary>
      private DateTime? _fileUnstableBefore;
      private DateTime? _timerTimestamp;
      private Int32? _applicationID;
      /// <summary>
      /// Server name, process ID and thread ID together identify the executing worker; all are
      /// nullable for tasks that no worker has claimed.
      /// </summary>
      private String _executingServerName;
      private Int32? _executingServerPID;
      private Int32? _executingServerTID;
      /// <summary>
      /// Signed byte, so it holds minus 128 to 127; the 0 to 100 range is a convention and is not
      /// enforced by the type, and null means no progress is reported.
      /// </summary>
      private sbyte? _percentDone;
      /// <summary>
      /// Limited to 255 characters, so longer messages must be cut before saving.
      /// </summary>
      private String _lastMessage;
      private Db_job_task_severity _severity;

      //
      //  Properties
      //

      /// <summary>
      /// the ID for the job
      /// </summary>
      [DB_interface.Index ("JobIDIndex", 1)]
      [ForeignKey (table="TJob", column="ID")]
      [DB_interface.Index ("JobID", 1, is_unique = true)]
      public Int32 m_JobID
      {
         get { return _jobID; }
         set { _jobID = value; }
      }

      /// <summary>
      /// the ID for the workflow node
      /// </summary>
      [DB_interface.Index]
      [DB_interface.Index ("JobID", 2)]
      [ForeignKey (table="TWorkflowNode", column="ID")]
      public Int32 m_WorkflowNodeID
      {
         get { return _workflowNodeID; }
         set { _workflowNodeID = value; }
      }

      /// <summary>
      /// Name of the attached data item
      /// </summary>
      [DB_interface.Index ("JobID", 3)]
      [StringLength (255)]
      [Required]
      public String m_TaskIdent
      {
         get { return _taskIdent; }
         set { _taskIdent = value; }
      }

      /// <summary>
      /// Processing Cycle
      /// </summary>
      [DB_interface.Index ("JobID", 4)]
      public UInt32 m_History
      {
         get { return _history; }
         set { _history = value; }
      }

      /// <summary>
      /// Priority Class
      /// </summary>
      [DB_interface.Index]
      [DefaultValue (Db_job_prio_class.k_idle)]
      public Db_job_prio_class m_PrioClass
      {
         get { return _prioClass; }
         set { _prioClass = value; }
      }

      /// <summary>
      /// Priority within priority Kind in range from 0-4294967295
      /// </summary>
      [Key]
      public UInt32 m_Priority
      {
         get { return _priority; }
         set { _priority = value; }
      }

      /// <summary>
      /// Time of last modification
      /// </summary>
      [DefaultValue ("CURRENT_TIMESTAMP")]
      public DateTime m_ModifyTime
      {
         get { return _modifyTime; }
         set { _modifyTime = value; }
      }

      [Timestamp]
      /// <summary>
      /// Task creation timestamp
      /// </summary>
      public DateTime m_CreateTime
      {
         get { return _createTime; }
         set { _createTime = value; }
      }

      /// <summary>
      /// Task creator
      /// </summary>
      [ForeignKey (table="TUser", column="ID")]
      public Int32? m_CreateUserID
      {
         get { return _createUserID; }
         set { _createUserID = value; }
      }

      /// <summary>
      /// current job status
      /// </summary>
      [DB_interface.Index]
      [DefaultValue (Db_job_task_status.k_waiting)]
      public Db_job_task_status m_Status
      {
         get { return _status; }
         set { _status = value; }
      }

      [Timestamp]
      /// <summary>
      /// Status change timestamp
      /// </summary>
      public DateTime m_StatusModifyTime
      {
         get { return _statusModifyTime; }
         set { _statusModifyTime = value; }
      }

      /// <summary>
      /// Status modifyer
      /// </summary>
      [ForeignKey (table="TUser", column="ID")]
      public Int32? m_StatusModifyUserID
      {
         get { return _statusModifyUserID; }
         set { _statusModifyUserID = value; }
      }

      /// <summary>
      /// various flags for special behavior
      /// </summary>
      public Db_job_task_flags m_Flags
      {
         get { return _flags; }
         set { _flags = value; }
      }

      /// <summary>
      /// Spool issue channels
      /// </summary>
      [DefaultValue (Db_job_task_issued_by.k_file)]
      public Db_job_task_issued_by m_IssuedBy
      {
         get { return _issuedBy; }
         set { _issuedBy = value; }
      }

      /// <summary>
      /// next priority boost
      /// </summary>
      public DateTime? m_PrioBoostAt
      {
         get { return _prioBoostAt; }
         set { _prioBoostAt = value; }
      }

      /// <summary>
      /// don't use the file before this time, because sizing is unstable
      /// </summary>
      public DateTime? m_FileUnstableBefore
      {
         get { return _fileUnstableBefore; }
         set { _fileUnstableBefore = value; }
      }

      /// <summary>
      /// when object is usefull for timer engine
      /// </summary>
      public DateTime? m_TimerTimestamp
      {
         get { return _timerTimestamp; }
         set { _timerTimestamp = value; }
      }

      /// <summary>
      /// Application ID who claims this data item
      /// </summary>
      [ForeignKey (table="TApplication", column="ID")]
      public Int32? m_ApplicationID
      {
         get { return _applicationID; }
         set { _applicationID = value; }
      }

      /// <summary>
      /// Name of the server
      /// </summary>
      [StringLength (255)]
      public String m_ExecutingServerName
      {
         get { return _executingServerName; }
         set { _executingServerName = value; }
      }

      /// <summary>
      /// PID or other process number on that computer
      /// </summary>
      public Int32? m_ExecutingServerPID
      {
         get { return _executingServerPID; }
         set { _executingServerPID = value; }
      }

      /// <summary>
      /// TID or other process/thread number on that computer
      /// </summary>
      public Int32? m_ExecutingServerTID
      {
         get { return _executingServerTID; }
         set { _executingServerTID = value; }
      }

      /// <summary>
      /// percentage whern executing 0-100%
      /// </summary>
      public sbyte? m_PercentDone
      {
         get { return _percentDone; }
         set { _percentDone = value; }
      }

      /// <summary>
      /// more detailled description of what the app did
      /// </summary>
      [StringLength (255)]
      public String m_LastMessage
      {
         get { return _lastMessage; }
         set { _lastMessage = value; }
      }

      /// <summary>
      /// Severity level of the last reported message
      /// </summary>
      public Db_job_task_severity m_Severity
      {
         get { return _severity; }
         set { _severity = value; }
      }
   }
}
