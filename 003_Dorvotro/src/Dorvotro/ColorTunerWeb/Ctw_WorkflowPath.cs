/*
 * Describes one TWorkflowPath row as a settable property bag: a link from one workflow node to a
 * next node under a named usage. Each link has a description, an optional file name pattern, load
 * balancing and link targets, an output folder and a required output name, and option flags.
 */
#pragma warning disable 1591, 0168

namespace Dorvotro.ColorTunerWeb
{
  using System;
  using System.Dynamic;

  [Dorvotro.DB_interface.Table("TWorkflowPath")]
  public class Ctw_WorkflowPath
  {
    /// <summary>
    /// The key is node, next node and path usage in that order, so two nodes may be joined by
    /// several paths that differ in usage. Only this column references TWorkflowNode, with both
    /// constraint arguments set to cascade.
    /// </summary>
    [Dorvotro.DB_interface.Key(Order=1)]
    [Dorvotro.DB_interface.ForeignKey("TWorkflowNode2", Dorvotro.DB_interface.Fk_constraint.k_cascade, Dorvotro.DB_interface.Fk_constraint.k_cascade, table="TWorkflowNode", column="ID")]
    [Dorvotro.DB_interface.NoDefault]
    public int m_WorkflowNodeID { get; set; }
    [Dorvotro.DB_interface.Key(Order=2)]
    [Dorvotro.DB_interface.NoDefault]
    public int m_NextWorkflowNodeID { get; set; }
    [Dorvotro.DB_interface.Key(Order=3)]
    [Dorvotro.DB_interface.StringLength(255)]
    [Dorvotro.DB_interface.Required]
    public string m_PathUsage { get; set; }
    [Dorvotro.DB_interface.DefaultValue("CURRENT_TIMESTAMP")]
    public System.DateTime m_ModifyTime { get; set; }
    public System.Nullable<int> m_ModifyUserID { get; set; }
    [Dorvotro.DB_interface.Timestamp]
    public System.DateTime m_CreateTime { get; set; }
    public System.Nullable<int> m_CreateUserID { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    [Dorvotro.DB_interface.Required]
    public string m_Description { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_FileNameRegex { get; set; }
    public System.Nullable<int> m_LoadWorkflowNodeID { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_LoadBalanceFolder { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_FileOutputFolder { get; set; }
    /// <summary>
    /// Unlike the output folder, the output name is required.
    /// </summary>
    [Dorvotro.DB_interface.StringLength(255)]
    [Dorvotro.DB_interface.Required]
    public string m_FileOutputName { get; set; }
    public System.Nullable<int> m_LinkWorkflowNodeID { get; set; }
    [Dorvotro.DB_interface.StringLength(255)]
    public string m_LinkOutputFolder { get; set; }
    public Db_workflow_path_options m_Options { get; set; }

    public Ctw_WorkflowPath()
    {
    }
  }
};
#pragma warning restore 1591, 0168
