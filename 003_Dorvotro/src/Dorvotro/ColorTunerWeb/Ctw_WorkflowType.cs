/*
 * Maps a workflow type onto TWorkflowType: its unique internal and display names, the class that
 * runs it, task limits, and links to users, a user group, a start node and a timer job. Like the
 * other table classes, it holds only attribute-annotated properties whose declarations are read
 * elsewhere.
 */
using System;
using System.Data.SqlClient;

using Dorvotro.DB_interface;

namespace Dorvotro.ColorTunerWeb {
  [Table("TWorkflowType")]
  public class Ctw_WorkflowType {
    [Key]
    public Int32 m_ID { get; set; }

    /// <summary>
    /// Each of the two name columns has its own single-column unique index, so neither name may
    /// repeat across workflow types.
    /// </summary>
    [Index(is_unique = true)]
    [StringLength(255u)]
    [Required]
    public String m_InternalName { get; set; }

    [Index(is_unique = true)]
    [StringLength(255u)]
    [Required]
    public String m_Name { get; set; }

    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime m_ModifyTime { get; set; }

    /// <summary>
    /// Plain foreign keys to TUser.ID, with no constraint name or on-update and on-delete behaviour
    /// given.
    /// </summary>
    [ForeignKey(table = "TUser", column = "ID")]
    public Nullable<Int32> m_ModifyUserID { get; set; }

    [Timestamp]
    public DateTime m_CreateTime { get; set; }

    [ForeignKey(table = "TUser", column = "ID")]
    public Nullable<Int32> m_CreateUserID { get; set; }

    [ForeignKey(table="TUserGroup", column="ID")]
    public Nullable<Int32> m_AllowUserGroupID { get; set; }

    [Text]
    [Required]
    public String m_Description { get; set; }

    [StringLength(255u)]
    [Required]
    public String m_WorkflowClass { get; set; }

    public Int32 m_LoadBalanceID { get; set; }

    [StringLength(255u)]
    public String m_TaskRequireHost { get; set; }

    public Db_workflow_type_options m_Options { get; set; }

    [StringLength(255u)]
    public String m_JobTrackingDSN { get; set; }

    /// <summary>
    /// References TWorkflowNode.ID through constraint TWorkflowNode4, with k_cascade then
    /// k_set_null, matching a nullable column. Its unique index means no two workflow types may
    /// name the same start node.
    /// </summary>
    [ForeignKey("TWorkflowNode4", Fk_constraint.k_cascade, Fk_constraint.k_set_null, table = "TWorkflowNode", column = "ID")]
    [Index(is_unique = true)]
    public Nullable<Int32> m_WorkflowStartNodeID { get; set; }

    [ForeignKey(table="TJob", column="ID")]
    public Nullable<Int32> m_WorkflowTimerJobID { get; set; }

    public Nullable<Int32> m_Delete_Success_AfterSeconds { get; set; }

    public Nullable<Int32> m_Delete_Error_AfterSeconds { get; set; }

    [Timestamp]
    public Nullable<DateTime> m_LastTaskStartTime { get; set; }

    /// <summary>
    /// Defaults are written as strings, such as "8" here. The two task limits are nullable, while
    /// m_MaxServerHog is not nullable and defaults to "10".
    /// </summary>
    [DefaultValue("8")]
    public Nullable<UInt32> m_MaxTasksTotalCount { get; set; }

    [DefaultValue("3")]
    public Nullable<UInt32> m_MaxTasksPerJobCount { get; set; }

    [DefaultValue("10")]
    public UInt32 m_MaxServerHog { get; set; }
  }
}
