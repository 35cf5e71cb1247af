/*
 * Maps table TCustomParameter, a named string value that can be tied to a user, user group,
 * printer, workflow type, workflow node or job, or flagged through m_SystemWide. Seven unique
 * indexes each put m_Name at position 1 and one of those owner columns at position 2, so a name
 * cannot repeat for the same owner of one kind. Each owner link is a nullable foreign key declared
 * with k_cascade for both constraint arguments. No property carries a Key attribute.
 */
using System;
using Dorvotro.DB_interface;

/// <summary>
/// Table TCustomParameter.
/// </summary>
namespace Dorvotro.ColorTunerWeb {
  [Table("TCustomParameter")]
  public class Ctw_CustomParameter {
    // Acess methods for DB attributes

    [Required]
    [Index("Name",             1, is_unique = true)]
    [Index("Name_2",           1, is_unique = true)]
    [Index("Name_4",           1, is_unique = true)]
    [Index("Name_5",           1, is_unique = true)]
    [Index("Name_3",           1, is_unique = true)]
    [Index("Name_7",           1, is_unique = true)]
    [Index("Name_6",           1, is_unique = true)]
    [StringLength(255)]
    public string        m_Name           { get; set; }
    [StringLength(255)]
    public string        m_Value          { get; set; }
    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime      m_ModifyTime     { get; set; }
    [ForeignKey(table="TUser", column="ID")]
    public int?          m_ModifyUserID   { get; set; }
    [Timestamp]
    public DateTime      m_CreateTime     { get; set; }
    [ForeignKey(table="TUser", column="ID")]
    public int?          m_CreateUserID   { get; set; }
    /// <summary>
    /// A nullable enum, so index Name pairs m_Name with the system-wide flag rather than with an
    /// ID.
    /// </summary>
    [Index("Name",             2)]
    public Db_custom_parameter_system_wide? m_SystemWide      { get; set; }
    [Index("Name_2",           2)]
    [ForeignKey("CustomUser", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUser", column="ID")]
    public int?          m_UserID         { get; set; }
    [ForeignKey("CustomUserGroup", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TUserGroup", column="ID")]
    [Index("Name_3",           2)]
    public int?          m_UserGroupID    { get; set; }
    [Index("Name_4",           2)]
    [ForeignKey("CustomPrinter", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TPrinter", column="ID")]
    public int?          m_PrinterID      { get; set; }
    [Index("Name_5",           2)]
    [ForeignKey("CustomWorkflowType", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TWorkflowType", column="ID")]
    public int?          m_WorkflowTypeID { get; set; }
    [ForeignKey("CustomWorkflowNode", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TWorkflowNode", column="ID")]
    [Index("Name_6",           2)]
    public int?          m_WorkflowNodeID { get; set; }
    [Index("Name_7",           2)]
    [ForeignKey("CustomJob", Fk_constraint.k_cascade, Fk_constraint.k_cascade, table="TJob", column="ID")]
    public int?          m_JobID          { get; set; }
  }
}
