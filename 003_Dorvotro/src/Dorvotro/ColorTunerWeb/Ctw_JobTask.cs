/*
 * Describes one TJobTask row as a settable property bag. It holds a task of a job at a workflow
 * node, with its priority class and value, status, flags, origin and timing fields, the server,
 * process and thread running it, and its progress and last message with a severity. Several
 * columns reference TJob, TWorkflowNode, TUser and TApplication by ID.
 */
#pragma warning disable 1591, 0168

namespace Dorvotro.ColorTunerWeb
{
  using System;
  using System.Dynamic;
  using System.Linq;

  [Dorvotro.DB_interface.Table("TJobTask")]
  public class Ctw_JobTask
  {
    /// <summary>
    /// The unique JobID index spans job, node, task ident and history, so the same task ident may
    /// recur for a job and node only under a different history value. JobIDIndex separately covers
    /// the job ID alone.
    /// </summary>
    [Dorvotro.DB_interface.Index("JobID", 1, is_unique=true)]
    [Dorvotro.DB_interface.Index("JobIDIndex", 1)]
    [Dorvotro.DB_interface.ForeignKey(table="TJob", column="ID")]
    public int m_JobID { get; set; }
    [Dorvotro.DB_interface.Index("JobID", 2)]
    [Dorvotro.DB_interface.Index]
    [Dorvotro.DB_interface.ForeignKey(table="TWorkflowNode", column="ID")]
    public int m_WorkflowNodeID { get; set; }
    [Dorvotro.DB_interface.Index("JobID", 3)]
    [Dorvotro.DB_interface.StringLength(255)]
    [Dorvotro.DB_interface.Required]
    public string m_TaskIdent { get; set; }
    [Dorvotro.DB_interface.Index("JobID", 4)]
    public uint m_History { get; set; }
    /// <summary>
    /// The declared defaults are the idle priority class here, and further below the waiting status
    /// and the file issuer.
    /// </summary>
    [Dorvotro.DB_interface.DefaultValue(Db_job_prio_class.k_idle)]
    [Dorvotro.DB_interface.Index]
    public Db_job_prio_class m_PrioClass { get; set; }
    /// <summary>
    /// This is the only property that carries the Key attribute, and it is given without an order.
    /// </summary>
    [Dorvotro.DB_interface.Key]
    public uint m_Priority { get; set; }
    [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime { get; set; }
    [Dorvotro.DB_interface.Timestamp]
    public System.DateTime m_CreateTime { get; set; }
    [Dorvotro.DB_interface.ForeignKey(table="TUser", column="ID")]
    public System.Nullable<int> m_CreateUserID { get; set; }
    [Dorvotro.DB_interface.DefaultValue(Db_job_task_status.k_waiting)]
    [Dorvotro.DB_interface.Index]
    public Db_job_task_status m_Status { get; set; }
    [Dorvotro.DB_interface.Timestamp]
    public System.DateTime m_StatusModifyTime { get; set; }
    [Dorvotro.DB_interface.ForeignKey(table="TUser", column="ID")]
    public System.Nullable<int> m_StatusModifyUserID { get; set; }
    public Db_job_task_flags m_Flags { get; set; }
    [Dorvotro.DB_interface.DefaultValue(Db_job_task_issued_by.k_file)]
    public Db_job_task_issued_by m_IssuedBy { get; set; }
    public System.Nullable<System.DateTime> m_PrioBoostAt { get; set; }
    public System.Nullable<System.DateTime> m_FileUnstableBefore { get; set; }
    public System.Nullable<System.DateTime> m_TimerTimestamp { get; set; }
    [Dorvotro.DB_interface.ForeignKey(table="TApplication", column="ID")]
    public System.Nullable<int> m_ApplicationID { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_ExecutingServerName { get; set; }
    public System.Nullable<int> m_ExecutingServerPID { get; set; }
    public System.Nullable<int> m_ExecutingServerTID { get; set; }
    /// <summary>
    /// Being nullable, a missing percentage can be told apart from zero.
    /// </summary>
    public System.Nullable<sbyte> m_PercentDone { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_LastMessage { get; set; }
    public Db_job_task_severity m_Severity { get; set; }

    public Ctw_JobTask()
    {
    }
  }
};
#pragma warning restore 1591, 0168
