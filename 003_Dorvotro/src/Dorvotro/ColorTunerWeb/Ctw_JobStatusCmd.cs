/*
 * Describes one TJobStatusCmd row as a settable property bag. It holds a command tied to an
 * optional workflow node and identified by program name and step, with an operation, options,
 * object kinds to trigger on and apply to, a name and value pair, a message and extra SQL text.
 * Instances carry data only, and the attributes state the column, key and index rules.
 */
#pragma warning disable 1591, 0168

namespace Dorvotro.ColorTunerWeb
{
  using System;
  using System.Dynamic;
  using System.Linq;

  [Dorvotro.DB_interface.Table("TJobStatusCmd")]
  public class Ctw_JobStatusCmd
  {
    /// <summary>
    /// Both constraint arguments are cascade. This column leads the unique StatusProgram index
    /// together with program name and step, so a node cannot hold two commands with the same
    /// program name and step.
    /// </summary>
    [Dorvotro.DB_interface.ForeignKey("TWorkflowNode1", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_cascade, table="TWorkflowNode", column="ID")]
    [Dorvotro.DB_interface.Index("StatusProgram", 1, is_unique=true)]
    public System.Nullable<int> m_WorkflowNodeID { get; set; }
    [Dorvotro.DB_interface.Index("StatusProgram", 2)]
    [Dorvotro.DB_interface.StringLength(255)]
    [Dorvotro.DB_interface.Required]
    public string m_ProgramName { get; set; }
    [Dorvotro.DB_interface.Index("StatusProgram", 3)]
    public int m_ProgramStep { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    [Dorvotro.DB_interface.Required]
    public string m_Comment { get; set; }
    [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime { get; set; }
    public System.Nullable<int> m_ModifyUserID { get; set; }
    public Db_job_status_operation m_Operation { get; set; }
    public Db_job_status_options m_Options { get; set; }
    public System.Nullable<int> m_TriggerOnObjectKind { get; set; }
    public System.Nullable<int> m_ApplyToObjectKind { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_Name { get; set; }
    [Dorvotro.DB_interface.Text]
    [Dorvotro.DB_interface.Required]
    public string m_Value { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_Message { get; set; }
    [Dorvotro.DB_interface.Required]
    [Dorvotro.DB_interface.Text]
    public string m_ExtraSQL { get; set; }

    public Ctw_JobStatusCmd()
    {
    }
  }
};
#pragma warning restore 1591, 0168
