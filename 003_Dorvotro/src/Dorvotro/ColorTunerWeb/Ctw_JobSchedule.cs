/*
 * Describes one TJobSchedule row as a settable property bag that pairs a job with a workflow node
 * and records who last changed or created the entry, when, and a required text comment.
 */
#pragma warning disable 1591, 0168

namespace Dorvotro.ColorTunerWeb
{
  using System;
  using System.Dynamic;

  [Dorvotro.DB_interface.Table("TJobSchedule")]
  public class Ctw_JobSchedule
  {
    /// <summary>
    /// Key orders 1 and 2 form a two-column key with the job first, so there is one entry per job
    /// and node pair.
    /// </summary>
    [Dorvotro.DB_interface.Key(Order=1)]
    public int m_JobID { get; set; }
    [Dorvotro.DB_interface.Index]
    [Dorvotro.DB_interface.Key(Order=2)]
    public int m_WorkflowNodeID { get; set; }
    [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime { get; set; }
    public System.Nullable<int> m_ModifyUserID { get; set; }
    [Dorvotro.DB_interface.Timestamp]
    public System.DateTime m_CreateTime { get; set; }
    public System.Nullable<int> m_CreateUserID { get; set; }
    [Dorvotro.DB_interface.Required]
    [Dorvotro.DB_interface.Text]
    public string m_Comment { get; set; }

    public Ctw_JobSchedule()
    {
    }
  }
};
#pragma warning restore 1591, 0168
