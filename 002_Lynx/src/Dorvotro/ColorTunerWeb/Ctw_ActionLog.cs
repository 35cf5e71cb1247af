/*
 * Maps one row of table TActionLog onto a plain class with no behaviour, so every column rule is
 * carried by the DB_interface attributes on its properties. The columns record audit stamps, the
 * acting user, customer and data source, client and server host, session and request, the job,
 * workflow node and task involved, and a message with up to five parameters. Most references are
 * nullable foreign keys, so a row can exist with no user, customer, job or task attached.
 */
using System;
using Dorvotro.DB_interface;

/// <summary>
/// Table TActionLog.
/// </summary>
namespace Dorvotro.ColorTunerWeb {
  [Table("TActionLog")]
  public class Ctw_ActionLog {
    // Acess methods for DB attributes

    [Key]
    public int     m_ID                 { get; set; }
    /// <summary>
    /// The default is the SQL expression CURRENT_TIMESTAMP passed as a string, not a C# value.
    /// </summary>
    [DefaultValue("CURRENT_TIMESTAMP")]
    public DateTime     m_ModifyTime         { get; set; }
    [ForeignKey(table="TUser", column="ID")]
    public int?         m_ModifyUserID       { get; set; }
    [Index]
    [Timestamp]
    public DateTime     m_CreateTime         { get; set; }
    [Index]
    [ForeignKey(table="TUser", column="ID")]
    public int?         m_CreateUserID       { get; set; }
    [StringLength(255)]
    [Required]
    public string       m_ActionUserName     { get; set; }
    [ForeignKey(table="TPriv", column="ID")]
    public int?         m_ActionUserPrivID   { get; set; }
    /// <summary>
    /// A plain string of at most 255 characters with no foreign key, unlike the single-ID
    /// references around it.
    /// </summary>
    [StringLength(255)]
    public string       m_ActionUserGroupIDs { get; set; }
    [Index]
    [ForeignKey(table="TCustomer", column="ID")]
    public int?         m_ActionCustomerID   { get; set; }
    [ForeignKey(table="TDataSource", column="ID")]
    public int?         m_DataSourceID       { get; set; }
    [StringLength(255)]
    [Required]
    public string       m_ClientHostName     { get; set; }
    [StringLength(255)]
    [Required]
    public string       m_ClientHostIP       { get; set; }
    [StringLength(255)]
    [Required]
    public string       m_ServerHostName     { get; set; }
    [StringLength(255)]
    [Required]
    public string       m_ServerHostIP       { get; set; }
    [StringLength(255)]
    public string       m_SessionID          { get; set; }
    [StringLength(255)]
    public string       m_RequestID          { get; set; }
    [StringLength(255)]
    public string       m_Comment            { get; set; }
    [Index]
    [ForeignKey(table="TJob", column="ID")]
    public int?         m_JobID              { get; set; }
    [Index]
    [ForeignKey(table="TWorkflowNode", column="ID")]
    public int?         m_WorkflowNodeID     { get; set; }
    /// <summary>
    /// References TJobTask by its TaskIdent column rather than by an ID, so this foreign key is a
    /// string.
    /// </summary>
    [Index]
    [StringLength(255)]
    [ForeignKey(table="TJobTask", column="TaskIdent")]
    public string       m_TaskIdent          { get; set; }
    public Db_action_log_status? m_TaskStatus { get; set; }
    /// <summary>
    /// Not nullable, unlike m_TaskStatus, so every row carries a severity.
    /// </summary>
    public Db_job_task_severity m_Severity   { get; set; }
    /// <summary>
    /// Marked Text with no StringLength, so it is not held to the 255-character limit of the other
    /// strings.
    /// </summary>
    [Text]
    [Required]
    public string       m_Message            { get; set; }
    [StringLength(255)]
    public string       m_MsgName            { get; set; }
    [StringLength(255)]
    public string       m_MsgParam1          { get; set; }
    [StringLength(255)]
    public string       m_MsgParam2          { get; set; }
    [StringLength(255)]
    public string       m_MsgParam3          { get; set; }
    [StringLength(255)]
    public string       m_MsgParam4          { get; set; }
    [StringLength(255)]
    public string       m_MsgParam5          { get; set; }
  }
}
